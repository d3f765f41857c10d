// Replaces NGUI's tweens: UITweener and TweenPosition, TweenScale, TweenRotation, TweenColor and TweenVolume.
using UnityEngine;

// Steps in real time, whatever the time scale.
public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut
	}

	public enum Style
	{
		Once, Loop, PingPong
	}

	public Method method;
	public Style style;
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float mFactor;
	float mWait;
	int mDirection = 1;
	bool mStarted;
	float mLast;

	void OnEnable()
	{
		mLast = Time.realtimeSinceStartup;
	}

	void Update()
	{
		ForceUpdate();
	}

	public void ForceUpdate()
	{
		float delta = Time.realtimeSinceStartup - mLast;
		mLast += delta;
		Step(delta);
	}

	void Step(float delta)
	{
		if (!mStarted)
		{
			mStarted = true;
			mWait = delay;
		}
		if (mWait > 0f)
		{
			mWait -= delta;
			return;
		}
		mFactor += duration > 0f ? mDirection * delta / duration : mDirection;
		if (style == Style.Loop)
			mFactor -= Mathf.FloorToInt(mFactor);
		else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
			mDirection = -mDirection;
		}
		else if (style == Style.Once && (mDirection > 0 ? mFactor >= 1f : mFactor <= 0f))
		{
			Sample(mFactor, true);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.transform.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			return;
		}
		Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		mFactor = Mathf.Clamp(factor, 0f, 1f);
		OnUpdate(Ease(mFactor), isFinished);
	}

	float Ease(float f)
	{
		const float pi = 3.14159265f;
		switch (method)
		{
			case Method.EaseIn:
				return 1f - Mathf.Cos(f * pi / 2f);
			case Method.EaseOut:
				return Mathf.Sin(f * pi / 2f);
			case Method.EaseInOut:
				return f - Mathf.Sin(f * 2f * pi) / (2f * pi);
			case Method.BounceIn:
				return 1f - Bounce(1f - f);
			case Method.BounceOut:
				return Bounce(f);
		}
		return f;
	}

	// A fall from 0 to 1 that bounces back three times, each bounce a quarter of the one before.
	static float Bounce(float f)
	{
		const float k = 7.5625f;
		if (f < 1f / 2.75f)
			return k * f * f;
		if (f < 2f / 2.75f)
			return k * (f -= 1.5f / 2.75f) * f + 0.75f;
		if (f < 2.5f / 2.75f)
			return k * (f -= 2.25f / 2.75f) * f + 0.9375f;
		return k * (f -= 2.625f / 2.75f) * f + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		enabled = true;
	}

	public void PlayImmediate(bool forward)
	{
		mStarted = true;
		mWait = 0f;
		Play(forward);
	}

	// Back to the start of the current direction; the delay counts again.
	public void Reset()
	{
		mStarted = false;
		mFactor = mDirection > 0 ? 0f : 1f;
	}

	public void ResetTime()
	{
		mStarted = false;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(from + (to - from) * factor);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget w = GetComponent<UIWidget>();
		// Only a UIWidget is tinted; NGUI's TweenColor also tints a renderer's material or a Light
		// when no widget is found.
		if (w != null)
			w.color = NGUIMath.Lerp(from, to, factor);
	}
}

public class TweenVolume : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source != null)
			source.volume = from + (to - from) * factor;
	}
}
