/*
 * Keeps game audio on one host GameObject and applies the player's on/off switches to it. Init
 * creates the SoundArchive and loads both switches from PlayerPrefs. InitAudioSource creates the
 * host once and pushes volumes to every Sound under it. Play and stop calls look the id up in
 * GameConfig and pass the resource name to the archive. OpenVolume saves a switch, recomputes
 * volumes and restarts sounds of the switched type.
 */
using UnityEngine;

public class AudioManager
{
    private const string AUDIO_SOURCE_NAME = "Audio_Source";

    // 声音开关
    private const string SOUND_IS_OPEN = "Sound_IsOpen";
    private const string BGM_IS_OPEN = "BGM_IsOpen";
    #region  mumber
    // 保存声音的节点
    protected GameObject m_soundObj = null;
    // 声音资源
    protected SoundArchive m_soundArchive = null;
    // 背景音乐和声音是否开启
    protected bool mbSoundOpen = true;
    protected bool mbBGMOpen = true;

    #endregion mumber
    private AudioManager()
    { }

    private static AudioManager instance = null;

    /// <summary>
    /// Created lazily on first access. Until Init runs, the archive is null and every play method
    /// returns false.
    /// </summary>
    public static AudioManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AudioManager();
            }
            return instance;
        }
    }

    public void Init()
    {
        m_soundObj = null;
        m_soundArchive = new SoundArchive();
        // 读取声音开关
        mbBGMOpen = IsOpenVolume((int)SoundResType.SoundResType_BGM);
        mbSoundOpen = IsOpenVolume((int)SoundResType.SoundResType_Sound);
    }

    /// <summary>
    /// The host is created once and parented to the static main object, else to the main camera,
    /// else left at the root. Its local transform is reset so it sits at the parent's origin.
    /// UpdateVolume runs on every call.
    /// </summary>
    public void InitAudioSource()
    {
        if (m_soundObj == null)
        {
            m_soundObj = new GameObject(AUDIO_SOURCE_NAME);
            if (GameUtility.Util.gameMain.mainStaticObject != null)
            {
                m_soundObj.transform.parent = GameUtility.Util.gameMain.mainStaticObject.transform;
            }
            else if (Camera.mainCamera != null)
            {
                m_soundObj.transform.parent = Camera.mainCamera.transform;
            }
            m_soundObj.transform.localPosition = Vector3.zero;
            m_soundObj.transform.localScale = Vector3.one;
            m_soundObj.transform.localRotation = Quaternion.identity;

            m_soundArchive.Init(m_soundObj);
        }
		UpdateVolume();
    }

    /// <summary>
    /// 开启/关闭声音
    /// </summary>
    /// <param name="soundType">声音类型 1：表示背景音乐 2：表示音效</param>
    /// <param name="bopen">true：开启 false：关闭</param>
    public void OpenVolume(int soundType, int bopen)
    {
        // The BGM switch is saved under SOUND_IS_OPEN and the effects switch under BGM_IS_OPEN.
        // IsOpenVolume reads the same keys, so values round-trip. Any bopen above 0 counts as on.
        if (soundType == (int)SoundResType.SoundResType_BGM)
        {
            PlayerPrefs.SetInt(SOUND_IS_OPEN, bopen);
            mbBGMOpen = bopen > 0 ? true : false;
        }
        else if (soundType == (int)SoundResType.SoundResType_Sound)
        {
            PlayerPrefs.SetInt(BGM_IS_OPEN, bopen);
            mbSoundOpen = bopen > 0 ? true : false;
        }

        UpdateVolume();

        // After volumes are reset, only sounds of the switched type are restarted, and only if
        // that switch is now on. Switching a type off leaves its sounds playing at volume 0.
        if (m_soundObj != null)
        {
            Sound[] sounds = (Sound[])m_soundObj.GetComponentsInChildren<Sound>();
            if (sounds != null)
            {
                foreach (Sound musicObj in sounds)
                {
                    if (musicObj.getSoundType() == (int)SoundResType.SoundResType_BGM)
                    {
                        if (soundType == (int)SoundResType.SoundResType_BGM && mbBGMOpen == true)
                        {
                            musicObj.Play();
                        }
                    }
                    else if (musicObj.getSoundType() == (int)SoundResType.SoundResType_Sound)
                    {
                        if (soundType == (int)SoundResType.SoundResType_Sound && mbSoundOpen == true)
                        {
                            musicObj.Play();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 检测声音是否开启
    /// </summary>
    /// <param name="soundType">声音类型 1：表示背景音乐 2：表示音效</param>
    /// <returns>true  开启  false  关闭</returns>
    public bool IsOpenVolume(int soundType)
    {
        // Missing keys default to 1, so both switches start on. An unknown type reports true.
        if (soundType == (int)SoundResType.SoundResType_BGM)
        {
            return PlayerPrefs.GetInt(SOUND_IS_OPEN, 1) > 0 ? true : false;
        }
        else if (soundType == (int)SoundResType.SoundResType_Sound)
        {
            return PlayerPrefs.GetInt(BGM_IS_OPEN, 1) > 0 ? true : false;
        }

        return true;
    }

    /// <summary>
    /// 重新设置音量
    /// </summary>
    public void UpdateVolume()
    {
        if (m_soundObj != null)
        {
            Sound[] sounds = (Sound[])m_soundObj.GetComponentsInChildren<Sound>();
            if (sounds != null)
            {
                foreach (Sound musicObj in sounds)
                {
                    if (musicObj.getSoundType() == (int)SoundResType.SoundResType_BGM)
                    {
						// getMaxVolume already returns 0 for a switched-off type, so both sides
						// agree. Sounds of any other type keep their current volume.
						musicObj.setVolume( mbBGMOpen ? getMaxVolume( (int)SoundResType.SoundResType_BGM ) : 0 );
                    }
                    else if( musicObj.getSoundType() == (int)SoundResType.SoundResType_Sound )
                    {
						musicObj.setVolume( mbSoundOpen ? getMaxVolume( (int)SoundResType.SoundResType_Sound ) : 0 );
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// BGM peaks at 0.75 and effects at 1.0, and either is 0 when switched off. Any other type gets
	/// 1.0.
	/// </summary>
	public float getMaxVolume( int soundType )
	{
		float result = 1.0f;
        if (soundType == (int)SoundResType.SoundResType_BGM)
        {	
			result = 0.75f;
			if( !mbBGMOpen )
				result = 0.0f;
        }
        else if( soundType == (int)SoundResType.SoundResType_Sound )
        {
			result = 1.0f;
			if( !mbSoundOpen )
				result = 0.0f;
        }
		return result;
	}

    /// <summary>
    /// 播放声音(音效)
    /// </summary>
    /// <param name="sound">声音位置</param>
    /// <returns></returns>
    public bool PlaySound(string sound)
    {
        if (m_soundArchive == null)
        {
            return false;
        }
        // Plays the path directly with id 0 and no looping, without the ResType check that the id
        // overloads apply.
        return m_soundArchive.PlaySound(0, sound, false);
    }

    /// <summary>
    /// 播放声音(音效)
    /// </summary>
    /// <param name="soundID">声音ID</param>
    /// <returns></returns>
    public bool PlaySound(int soundID)
    {
        return PlaySound(soundID, false);
    }

    /// <summary>
    /// 播放声音(音效)
    /// </summary>
    /// <param name="soundID">声音ID</param>
    /// <param name="bLoop">是否循环播放</param>
    /// <returns></returns>
    public bool PlaySound(int soundID, bool bLoop)
    {
        if (m_soundArchive == null)
        {
            return false;
        }
        SoundInfo soundInfo = GameConfig.Instance.GetSoundInfo(soundID);
        if (soundInfo == null)
        {
            return false;
        }
        // Only ResType 2 entries play here, so a background-music id returns false.
        if (soundInfo.ResType == 2)     // 2：表示音效
            return m_soundArchive.PlaySound(soundID, soundInfo.ResName, bLoop);

        return false;   // 路径不是音效
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="soundID">背景音乐ID</param>
    /// <param name="bLoop">是否循环播放</param>
    /// <returns></returns>
    public bool PlayMusic(int soundID, bool bLoop)
    {
        if (m_soundArchive == null)
        {
            return false;
        }
        SoundInfo soundInfo = GameConfig.Instance.GetSoundInfo(soundID);
        if (soundInfo == null)
        {
            return false;
        }

        // Only ResType 1 entries play here, always with FadeInOut.
        if (soundInfo.ResType == 1)     // 1：表示背景音乐
            return m_soundArchive.PlayMusic(soundID, soundInfo.ResName, bLoop, SoundEffect.FadeInOut );
        return false;   // 路径不是背景音乐
    }

    /// <summary>
    /// 关闭声音
    /// </summary>
    /// <param name="soundID">声音ID</param>
    /// <returns>true:成功  false:失败</returns>
    public bool StopMusic(int soundID)
    {
        if (m_soundArchive == null)
        {
            return false;
        }
        SoundInfo soundInfo = GameConfig.Instance.GetSoundInfo(soundID);
        if (soundInfo == null)
        {
            return false;
        }
        // Stops by resource name without checking ResType, so effect ids are accepted too.
        return m_soundArchive.StopSound(soundInfo.ResName);
    }
	
	/// <summary>
	/// Looks the name up in the archive and returns false before Init.
	/// </summary>
	public bool isExistMusic( string name )
	{
		if (m_soundArchive == null)
        {
            return false;
        }
		return m_soundArchive.isExistSound( name );
	}
}
