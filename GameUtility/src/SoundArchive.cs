/*
 * Plays and stops named sounds for one owner. Each sound is created as a child of a container
 * object that Init must set first; until then, every call returns false or does nothing. Play
 * loads the clip, creates a child named after the sound with a Sound component, and starts it.
 * StopSound, StopAllSound and isExistSound find those children by name.
 */
using UnityEngine;

public class SoundArchive
{
	protected GameObj m_pOwner = null;
	protected GameObject m_sound = null;
	
	public SoundArchive()
	{
		m_pOwner = null;
	}

	public SoundArchive(GameObj owner)
	{
		m_pOwner = owner;
	}

	public void Init()
	{
		if (m_pOwner != null)
		{
			// Expects the owner to have a direct child named "sound".
			m_sound = m_pOwner.transform.FindChild("sound").gameObject;
		}
	}

	public void Init(GameObject soundObj)
	{
		m_sound = soundObj;
	}

	public bool PlayMusic(int id, string name, bool bLoop)
	{
		return PlayMusic(id, name, bLoop, SoundEffect.None);
	}

	public bool PlayMusic(int id, string name, bool bLoop, SoundEffect soundEffect)
	{
		return Play(id, name, bLoop, SoundResType.SoundResType_BGM, soundEffect);
	}

	public bool PlaySound(int id, string name, bool bLoop)
	{
		return PlaySound(id, name, bLoop, SoundEffect.None);
	}

	public bool PlaySound(int id, string name, bool bLoop, SoundEffect soundEffect)
	{
		return Play(id, name, bLoop, SoundResType.SoundResType_Sound, soundEffect);
	}

	public bool Play(int id, string name, bool bLoop, SoundResType type)
	{
		return Play(id, name, bLoop, type, SoundEffect.None);
	}
	
	public bool Play(int id, string name, bool bLoop, SoundResType type, SoundEffect soundEffect)
	{
		if (m_sound == null)
		{
			return false;
		}
		
		// Types other than BGM and Sound use name unchanged as the resource path.
		string path = name;
		if (type == SoundResType.SoundResType_BGM)
		{
			path = "Audio/BGM/" + name;
		}
		else if (type == SoundResType.SoundResType_Sound)
		{
			path = "Audio/Sounds/" + name;
		}

		AudioClip audioClip = ResourceManager.Load(path, typeof(AudioClip)) as AudioClip;
		if (audioClip == null)
		{
			return false;
		}

		// The child is named after name, not path, so later lookups by name can find it.
		GameObject soundObj = new GameObject(name);
		soundObj.transform.parent = m_sound.transform;
		soundObj.transform.localPosition = Vector3.zero;
		soundObj.transform.localScale = Vector3.one;
		soundObj.transform.localRotation = Quaternion.identity;
		
		Sound sound = soundObj.gameObject.AddComponent<Sound>();
		sound.Init(id);
		sound.setSoundType((int)type);
		sound.PlaySound(audioClip, bLoop, soundEffect);

		return true;

	}

	/// <summary>
	/// Stops every child with a matching name and returns true even when none matched. Each match
	/// may fade out before it is removed.
	/// </summary>
	public bool StopSound(string name)
	{
		if (m_sound == null)
		{
			return false;
		}

		Sound [] curSoundList = m_sound.GetComponentsInChildren<Sound>();
		for (int i=0; i<curSoundList.Length; ++i)
		{
			if (curSoundList[i].name == name)
			{
				curSoundList[i].StopSound();
			}
		}

		return true;
	}

	public void StopAllSound()
	{
		if (m_sound == null)
		{
			return;
		}
		
		Sound [] curSoundList = m_sound.GetComponentsInChildren<Sound>();
		for (int i=0; i<curSoundList.Length; ++i)
		{
			curSoundList[i].StopSound();
		}
	}

	public bool isExistSound(string name)
	{
		if (m_sound == null)
		{
			return false;
		}
		
		Sound [] curSoundList = m_sound.GetComponentsInChildren<Sound>();
		for (int i=0; i<curSoundList.Length; ++i)
		{
			if (curSoundList[i].name == name)
			{
				return true;
			}
		}
		
		return false;
	}
}
