/*
 * Tracks one manor building: its config id, its ManorInfo, and money that accrues with time since
 * the last restart, up to a configured maximum. ReStart sets the start time, update recomputes the
 * yield at most once per minute, and LevelUp switches to the next level's config entry.
 */
using System;
using UnityEngine;
using GameUtility;
public class Manor
{
	protected int m_id;
	protected ManorInfo m_manorInfo;

	protected int m_iYieldMoney;
	protected int m_iStartTime;
	protected int m_iPrveYieldTime;

	public Manor()
	{

	}
	
	public Manor(int _id)
	{
		id = _id;
	}
	
	public int StartTime{
		get{return m_iStartTime;}
	}

	public int id
	{
		get
		{
			return m_id;
		}
		// Setting id reloads the config entry. An id of 0 or below leaves manorInfo null, and lv
		// then cannot be read.
		set
		{
			m_id = value;
			m_manorInfo = null;
			if(m_id > 0)
			{
				m_manorInfo = GameConfig.Instance.GetManorInfo(m_id);
			}
		}
	}

	public int lv
	{
		get
		{
			return m_manorInfo.Lv;
		}
	}

	/// <summary>
	/// Looks up the config for the current id at level + 1. On success, id becomes that entry's
	/// BuildID and the new level is returned; otherwise it returns 0 and nothing changes.
	/// </summary>
	public int LevelUp()
	{
		int level = lv + 1;
		ManorInfo info = GameConfig.Instance.GetManorInfo(m_id , level);
		if(info != null)
		{
			m_id = info.BuildID;
			m_manorInfo = info;
			return level;
		}

		return 0;
	}

	public ManorInfo manorInfo
	{
		get
		{
			return m_manorInfo;
		}
	}

	public bool isSameManor(int id)
	{
		return GameConfig.Instance.isSameManor(m_id , id);
	}

	public bool isNull()
	{
		if(id==0)
			return true;
		 else
			 return false;
	}
	
	public int money{
		get{return m_iYieldMoney;}
		set{m_iYieldMoney = value;}
	}
	public void updateYieldMoney(){

		if (manorInfo==null) {
			return;
		}

		DateTime curTime = DateTime.Now;
		int curTimeStamp = Util.ConvertDateTimeStamp(curTime);

		// Timestamps are divided by 60 into whole minutes, so the cap constant counts hours. If
		// the cap were 8, anything over 480 minutes would yield the maximum.
		int intervalTime = (curTimeStamp - m_iStartTime)/60;
		if(intervalTime > AttrDefine.MAX_MANOR_YIELD_TIME*60)
		{
			m_iYieldMoney = getMaxYieldMoney();
			return ;
		}
		
		m_iYieldMoney = AttrCalculate.getManorYieldMoney(manorInfo, manorInfo.Lv, intervalTime);
	}

	public int getMaxYieldMoney(){
		if (manorInfo==null) {
			return 0;
		}
		return AttrCalculate.getManorMaxYieldMoney(manorInfo, manorInfo.Lv);
	}

	public void ReStart()
	{
		DateTime curTime = DateTime.Now;
		int curTimeStamp = Util.ConvertDateTimeStamp(curTime);
		ReStart(curTimeStamp);
	}

	/// <summary>
	/// Clears the accrued money and resets both the yield start time and the last update time to
	/// startTime.
	/// </summary>
	public void ReStart(int startTime) {
		m_iYieldMoney = 0;
		m_iStartTime = startTime;
		m_iPrveYieldTime = startTime;
	}

	public void update() {
		DateTime curTime = DateTime.Now;
		int curTimeStamp = Util.ConvertDateTimeStamp(curTime);
		// Example: with the last update at 1000 and now at 1090, the interval is 1 minute, so the
		// yield is recomputed and the last update time moves to 1090. At 1050 the interval is 0
		// and nothing happens.
		int intervalTime = (curTimeStamp - m_iPrveYieldTime)/60;
		if (intervalTime >= 1) {
			updateYieldMoney();
			m_iPrveYieldTime = curTimeStamp;
		}
	}
}
