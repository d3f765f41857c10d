/*
 * Plays one audio clip on its own GameObject and removes that object when playback ends or a
 * fade-out finishes. A static count per sound ID tracks live instances, and CheckSoundPlayTime
 * checks it before playing. PlaySound and StopSound set the state, and ApplySoundEffect then sets
 * the volume directly or starts a TweenVolume fade. That tween calls OnTweenVolumeEnd when it
 * finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sound : MonoBehaviour
{
	protected int mSoundID = 0;
	protected AudioSource m_audioSource;
	protected int m_soundType = (int)SoundResType.SoundResType_Sound;
	protected SoundState m_state = SoundState.Stop;
	protected SoundEffect m_soundEffect = SoundEffect.None;
	protected TweenVolume m_tweenVolume;
	protected float m_fDuration = 1.0f;
	protected bool m_paused = false;
	protected bool m_counted = false;

	/// <summary>
	/// Counts live instances per sound ID across every Sound. Start increments the count, and
	/// OnDestroy decrements it.
	/// </summary>
	protected static Dictionary<int, int> mSoundCount = new Dictionary<int, int>();

	public void Awake()
	{
		m_audioSource = GetComponent<AudioSource>();
		if (m_audioSource == null)
		{
			m_audioSource = gameObject.AddComponent<AudioSource>();
		}

		m_tweenVolume = GetComponent<TweenVolume>();
		if (m_tweenVolume == null)
		{
			m_tweenVolume = gameObject.AddComponent<TweenVolume>();
		}
		
		m_tweenVolume.eventReceiver = gameObject;
		m_tweenVolume.callWhenFinished = "OnTweenVolumeEnd";
		m_tweenVolume.enabled = false;
	}

	public void Init(int soundID)
	{
		mSoundID = soundID;
	}

	/// <summary>
	/// Returns false only when both arguments are positive and the ID already has at least count
	/// live instances. For example, ID 7 with two live instances and a count of 2 is refused, while
	/// a count of 0 is always allowed.
	/// </summary>
	public static bool CheckSoundPlayTime(int soundID, int count)
	{
		if (soundID > 0 && count > 0 && mSoundCount.ContainsKey(soundID) && mSoundCount[soundID] >= count)
		{
			return false;			
		}
		return true;
	}

	// Use this for initialization
	public void Start()
	{
		// Counting happens here, not in Init, so Init must be called before Start runs. IDs of
		// zero or below are never counted.
		if (mSoundID > 0)
		{
			m_counted = true;
			if (mSoundCount.ContainsKey(mSoundID))
			{
				mSoundCount[mSoundID] = mSoundCount[mSoundID] + 1;
			}
			else
			{
				mSoundCount[mSoundID] = 1;
			}
		}
	}

	// Update is called once per frame
	public void Update()
	{
		// A stopped (not paused) non-looping source destroys itself here; a looping one stays until StopSound.
		if(!m_paused && !m_audioSource.isPlaying)
		{
			PlayComplete();
		}
	}
	
	public void setSoundType(int type)
	{
		m_soundType = type;
	}
	
	public int getSoundType()
	{
		return m_soundType;
	}

	public void Play()
	{
		if(m_audioSource == null)
		{
			return;
		}

		m_paused = false;
		m_audioSource.Play();
	}

	public void Pause()
	{
		if(m_audioSource == null)
		{
			return;
		}

		m_paused = true;
		m_audioSource.Pause();
	}
	
	public void Stop()
	{
		if(m_audioSource == null)
		{
			return;
		}

		m_paused = false;
		m_audioSource.Stop();
	}

	public void setVolume(float vol)
	{
		if(m_audioSource == null)
		{
			return;
		}
		
		m_audioSource.volume = vol;
	}	
	
	public float getVolume()
	{
		if(m_audioSource == null)
		{
			return getMaxVolume(m_soundType);
		}
		
		return m_audioSource.volume;
	}

	public float getMaxVolume(int soundType)
	{
		return AudioManager.Instance.getMaxVolume(m_soundType);
	}

	public void ApplySoundEffect()
	{
		// The current volume is read before any tween starts, so a fade-out begins from wherever
		// the sound is now.
		float minVol = getVolume();
		float maxVol = getMaxVolume(m_soundType);

		if (m_state == SoundState.Play)
		{
			if (m_soundEffect == SoundEffect.None)
			{
				setVolume(maxVol);
			}	
			else if (m_soundEffect == SoundEffect.FadeIn || m_soundEffect == SoundEffect.FadeInOut)
			{
				m_tweenVolume.from = 0;
				m_tweenVolume.to = maxVol;
				m_tweenVolume.duration = m_fDuration;
				// Sampling at 0 applies the from-volume at once, so the first frame of the fade
				// does not play at the old level.
				m_tweenVolume.Sample(0, false);
				m_tweenVolume.Reset();
				m_tweenVolume.Play(true);
			}
		}
		else if (m_state == SoundState.Stop)
		{
			if (m_soundEffect == SoundEffect.None)
			{
				Destroy();
			}
			else if (m_soundEffect == SoundEffect.FadeOut || m_soundEffect == SoundEffect.FadeInOut)
			{
				m_tweenVolume.from = minVol;
				m_tweenVolume.to = 0;
				m_tweenVolume.duration = m_fDuration;
				m_tweenVolume.Sample(0, false);
				m_tweenVolume.Reset();
				m_tweenVolume.Play(true);
			}
		}
	}

	/// <summary>
	/// Runs as the tween callback set in Awake. The end of a fade-in is ignored, because the state
	/// is then Play.
	/// </summary>
	public void OnTweenVolumeEnd()
	{
		if (m_state == SoundState.Stop)
		{
			Debug.Log("Destroy Sound: " + name);
			Destroy();
		}
	}

	private void FixedUpdate()
	{
		// While the scene manager reports loading, the tween is stepped explicitly here.
		if (SceneManager.Instance.loading && m_tweenVolume.enabled)
		{
			m_tweenVolume.ForceUpdate();
		}
	}

	public bool PlaySound(AudioClip clip, bool bLoop, SoundEffect soundEffect)
	{
		if (m_audioSource == null)
		{
			return false;
		}

		m_state = SoundState.Play;
		m_soundEffect = soundEffect;
		m_audioSource.clip = clip;
		m_audioSource.loop = bLoop;
		m_paused = false;
		m_audioSource.Play();

		ApplySoundEffect();

		return true;	
	}
	
	public bool StopSound()
	{
		if (m_audioSource == null)
		{
			return false;
		}

		m_state = SoundState.Stop;

		ApplySoundEffect();

		return true;
	}

	protected void PlayComplete()
	{
		if(!m_audioSource.loop)
		{
			Destroy();
		}
	}
	
	protected void Destroy()
	{
		// Destroy is deferred by Unity, so the count is released here at once; OnDestroy then
		// finds it released.
		Destroy(gameObject);
		OnDestroy();
	}

	// Also runs when the object goes with its owner or the scene, without Destroy above.
	private void OnDestroy()
	{
		// m_counted ensures each instance decrements at most once, and Math.Max keeps the count
		// from going below zero.
		if (m_counted && mSoundID > 0 && mSoundCount.ContainsKey(mSoundID))
		{
			mSoundCount[mSoundID] = System.Math.Max(0, mSoundCount[mSoundID] - 1);
			m_counted = false;
		}
	}
}
