/*
 * Flip-book animation for a UISprite. Show starts a coroutine that steps once through
 * _startSprite, one frame every _playRate seconds, waits one more interval, and then cycles
 * _loopSprite without end.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class AnimationWithSprite : MonoBehaviour
{
	public UISprite			_sprite;
	public string[]			_startSprite;
	public string[]			_loopSprite;
	public float			_playRate = 0.1f;

	public void Show()
	{
		StartCoroutine(AnimationShow());
	}

	public IEnumerator AnimationShow()
	{
		foreach (string startSpr in _startSprite)
		{
			GameUtility.Util.setUISpriteImage(_sprite, startSpr);
			yield return new WaitForSeconds(_playRate);
		}

		yield return new WaitForSeconds(_playRate);

		// The loop runs only when _loopSprite has frames to show.
		while (_loopSprite.Length > 0)
		{
			foreach (string spr in _loopSprite)
			{
				GameUtility.Util.setUISpriteImage(_sprite, spr);
				yield return new WaitForSeconds(_playRate);
			}
		}
	}
}
