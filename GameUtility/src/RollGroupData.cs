/*
 * Plain mutable state for one rolling group: position index, completion and stopping flags, and
 * timings.
 */
using UnityEngine;
using System.Security.Cryptography;

/// <summary>
/// 循环转组数据
/// </summary>
public class RollGroupData
{
    public int iCurrPosIndex;

    public bool bRollCompleted = true;
	
	public bool bRollStoping = true;

	public float fRollDurationTime;

    public float fRollPassTime;

    public float fDelayTime;
}
