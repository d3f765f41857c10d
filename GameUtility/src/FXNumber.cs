/*
 * Shows an integer as a row of tk2d digit sprites taken from the child objects. Awake puts
 * children named num_1 to num_10 into slots, reads a font number from the first sprite's name, and
 * measures digit spacing from the first two sprites. setNumber fills slots from the last one
 * backwards and hides unused leading slots. It then calls updatePosition to lay out the visible
 * digits left-aligned, right-aligned or centered on a reference position.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FXNumber : MonoBehaviour
{
	/// <summary>
	/// Upper bound on digit slots; a child whose index is above this is ignored.
	/// </summary>
	protected const int Max_Num_Len = 10;

	protected tk2dSprite[] arrNumberSprite;

	protected int numLen = 0;
	
	protected int nFont = 0;
	
	public enum Pivot
	{
		Left,
		Center,
		Right,
	};

	public Pivot mPivot = Pivot.Center;

	public string NumElementName = "num";

	/// <summary>
	/// setNumber clamps its input to this value, so a larger number shows as MaxNumber.
	/// </summary>
	public int MaxNumber = 999;

	protected float mInterval = 0.1f;
	protected Vector3 mReferencePos = Vector3.zero;

	// Use this for initialization
	void Awake()
	{
		arrNumberSprite = new tk2dSprite[Max_Num_Len];
		tk2dSprite[] comps = this.GetComponentsInChildren<tk2dSprite>();
		if (comps.Length >= 1)
		{
			tk2dSpriteDefinition curSprDef = comps[0].GetCurrentSpriteDef();
			
			string sprName = comps[0].spriteName;
			string[] sprInfo = sprName.Split('_');
			if (sprInfo.Length == 2)
			{
				// A sprite name such as 2_7 gives font 2; int.Parse throws if the part before the
				// underscore is not numeric.
				nFont = int.Parse(sprInfo[0]);
			}
			else
			{
				nFont = 0;
			}
			
			if (mPivot == Pivot.Left)
			{
				mReferencePos = comps[0].transform.localPosition;
			}
			else if (mPivot == Pivot.Right)
			{
				mReferencePos = comps[comps.Length-1].transform.localPosition;
			}
			else
			{
				mReferencePos = Vector3.zero;
			}
			if (comps.Length >= 2)
			{
				// Spacing is the x gap between the first two child sprites, e.g. positions 0 and
				// 0.25 give 0.25; with a single sprite the default 0.1 stays.
				mInterval = comps[1].transform.localPosition.x - comps[0].transform.localPosition.x;
			}
		}
		
		for (int i = 0; i < comps.Length; i++)
		{
			string sprName = comps[i].name;
			string[] sprInfo = sprName.Split('_');
			if (sprInfo.Length == 2)
			{
				if (sprInfo[0] == NumElementName)
				{
					uint nIndex = uint.Parse(sprInfo[1]);
					if (nIndex > 0 && nIndex <= Max_Num_Len)
					{
						arrNumberSprite[nIndex-1] = comps[i];
						// numLen takes the index of the last matching child in traversal order.
						numLen = (int)nIndex;
					}
				}
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		updatePosition();
	}
	
	public void setFont(int font)
	{
		nFont = font;
	}
	
	public void setNumber(int number)
	{
		number = Math.Min(number, MaxNumber);
		string sNum = string.Format("{0:d}", number);
		//数字从后往前摆放
		for (int i = 0; i < numLen; ++i)
		{
			// Slot i counts back from the rightmost slot, so the ones digit lands in the last
			// slot; e.g. 42 with numLen 3 puts 2 in slot 3 and 4 in slot 2, and hides slot 1.
			tk2dSprite spr = arrNumberSprite[numLen - i - 1];
			if (spr == null)
			{
				continue;
			}
			
			if (i < sNum.Length)
			{
				char dig = sNum[sNum.Length - i - 1];
				// A minus sign is skipped, and that slot keeps its previous sprite and visibility.
				if ((dig < '0') || (dig > '9'))
				{
					continue;
				}
				string sSprName = string.Format("{0}", dig);
				// Font 0 uses plain digit sprite names; any other font uses the font_digit form.
				if (nFont > 0)
				{
					sSprName = string.Format("{0}_{1}", nFont, dig);
				}
				spr.SetSprite(sSprName);
				spr.gameObject.active = true;
			}
			else
			{
				spr.SetSprite("0");
				spr.gameObject.active = false;
			}
		}
		updatePosition();
	}
	
	//左对齐： 第一个数字，挑位置。
	//右对齐： 最后一个数字，挑位置．
	//居中：   中间位置，挑位置．　一定不能有空的且要连续．
	private void updatePosition()
	{
		tk2dSprite curSpr = null;
		List<tk2dSprite> listSpr = new List<tk2dSprite>();
		//去掉空的
		for (int i = 0; i < numLen; ++i)
		{
			curSpr = arrNumberSprite[i];
			// Only active, non-null slots take part in layout, so hidden leading slots leave no
			// gap.
			if (curSpr == null || !curSpr.gameObject.active)
			{
				continue;
			}
			listSpr.Add(curSpr);
		}
		
		int ListNum = listSpr.Count;
		for (int i = 0; i < ListNum; ++i)
		{
			if (mPivot == Pivot.Left)
			{
				// left
				curSpr = listSpr[i];
				curSpr.transform.localPosition = mReferencePos + new Vector3(i * mInterval, 0, 0);
			}
			else if (mPivot == Pivot.Right)
			{
				// right
				curSpr = listSpr[ListNum - i - 1];
				curSpr.transform.localPosition = mReferencePos - new Vector3(i * mInterval, 0, 0);
			}
			else
			{
				// center
				curSpr = listSpr[i];
				float offset = 0.0f;
				if (ListNum % 2 == 0)
				{
					offset = mInterval/2;
				}
				// Centered example: 3 digits at interval 1 give StartX -1 and x = -1, 0, 1; 4
				// digits give -2 + 0.5 = -1.5 and x = -1.5 to 1.5.
				float StartX = (ListNum / 2) * -mInterval + offset;
				curSpr.transform.localPosition = mReferencePos + new Vector3(StartX + i * mInterval, 0, 0);
			}
		}
	}
}
