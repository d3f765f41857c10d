/*
 * Copies the frame-to-frame change in this object's local transform, as driven by its Animation,
 * onto _TargetObject while a clip plays. Each Update compares the current local position, Euler
 * rotation and scale with the last recorded values. It applies the differences to the target
 * through Translate, Rotate and an added scale. PlayAnim first resets this transform to identity
 * so the first difference starts from zero, and m_dir 1 mirrors the x movement.
 */
using UnityEngine;

public class FXVelocity : MonoBehaviour 
{
	public GameObject _TargetObject;

	protected Animation m_animation;
	protected bool m_bPlay = false;

	protected Vector3 m_lastPosition = Vector3.zero;
	protected Vector3 m_lastRotation = Vector3.zero;
	protected Vector3 m_lastScale = Vector3.one;

	protected uint m_dir = 1;

	// Use this for initialization
	void Awake () 
	{
		m_animation = GetComponent<Animation>() as Animation;
		if (m_animation != null)
		{
			if (m_animation.playAutomatically)
			{
				// A clip that starts on its own counts as playing from the first frame.
				m_bPlay = true;
			}
		}
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
		if (m_animation == null)
		{
			return;
		}

		updatePosition();

		if (m_bPlay)
		{
			if (!m_animation.isPlaying)
			{
				// Copying stops once the animation ends; updatePosition above has already applied
				// this frame's change.
				m_bPlay = false;
			}
		}
	}

	public bool isPlay
	{
		get { return m_bPlay; }
	}

	private void updatePosition()
	{
		if (!m_bPlay)
		{
			return;
		}

		if (_TargetObject == null)
		{
			return;
		}


		Vector3 posDiff = transform.localPosition - m_lastPosition;
		Vector3 rotDiff = transform.localRotation.eulerAngles - m_lastRotation;
		Vector3 sclaeDiff = transform.localScale - m_lastScale;


		if (m_dir == 1)
		{
			posDiff.x = -posDiff.x;
		}

		_TargetObject.transform.Translate(posDiff);
		_TargetObject.transform.Rotate(rotDiff);
		_TargetObject.transform.localScale += sclaeDiff;
		
		m_lastPosition = transform.localPosition;
		m_lastRotation = transform.localRotation.eulerAngles;
		m_lastScale = transform.localScale;
	}
	

	public void Reset()
	{
		m_bPlay = false;

		m_lastPosition = Vector3.zero;
		m_lastRotation = Vector3.zero;
		m_lastScale = Vector3.one;

		transform.localPosition = m_lastPosition;
		transform.localRotation = Quaternion.Euler(m_lastRotation);
		transform.localScale = m_lastScale;
	}

	public void setDir(uint dir)
	{
		m_dir = dir;
	}
	
	public bool PlayAnim(string name)
	{
		if (m_animation == null)
		{
			return false;
		}
		
		AnimationClip clip = m_animation.GetClip(name);
		if (clip == null)
		{
			return false;
		}

		Reset();

		m_animation.clip = clip;
		m_animation.Play();
		m_bPlay = true;

		return true;
	}

}
