using UnityEngine;

/// <summary>
/// A filled sprite whose duration is the filled part, from 0 to 1 (the manor's level-up bars).
/// </summary>
public class UIProgressSprite : UIFilledSprite
{
	public float duration
	{
		get { return fillAmount; }
		set { fillAmount = value; }
	}
}
