/*
 * Counts live effect instances per ID in a static table shared by all instances: Start increments
 * the count and OnDestroy decrements it, never below zero. Init must run before Start for an
 * instance to be counted. CheckFXPlayTime returns false once an ID reaches the given limit, and
 * returns true whenever the ID or the limit is not positive.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FXObject : MonoBehaviour
{
	// 场景中特效个数
	protected static Dictionary<int, int> mFXCount = new Dictionary<int, int>();

	// 该特效的ID
	protected int mFXID = 0;

	public void Init(int fxID)
	{
		mFXID = fxID;
	}

	public static bool CheckFXPlayTime(int fxID, int count)
	{
		if (fxID > 0 && count > 0)
		{
			if (mFXCount.ContainsKey(fxID) && mFXCount[fxID] >= count)
			{
				return false;
			}
		}

		return true;
	}

	public void Start()
	{
		if (mFXID > 0)
		{
			if (mFXCount.ContainsKey(mFXID))
			{
				mFXCount[mFXID] = mFXCount[mFXID] + 1;
			}
			else
			{
				mFXCount[mFXID] = 1;
			}
		}
	}

	private void OnDestroy()
	{
		if (mFXID > 0)
		{
			if (mFXCount.ContainsKey(mFXID))
			{
				mFXCount[mFXID] = Math.Max(0, mFXCount[mFXID] - 1);
			}
		}
	}
}
