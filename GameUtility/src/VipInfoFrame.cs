/*
 * Shows a single VIP benefit line, whose text Init sets.
 */
using UnityEngine;
using GameUtility;

public class VipInfoFrame : BaseUI 
{
	public UILabel _labText;
	
	public void Init(string text)
	{
		_labText.text = text;
	}
}
