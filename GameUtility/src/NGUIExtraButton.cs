/*
 * Inspector references for a button's background, label, frame and mask sprites.
 */
using UnityEngine;

public class NGUIExtraButton : NGUIExtraControl
{
	public UISlicedSprite Background;
	public UILabel Label;
	public UISlicedSprite Frame;
	public UISprite mask;

	public NGUIExtraButton()
	{
	}
}
