/*
 * Holds the player's manors, the generals assigned to them, and a protection-time countdown.
 * update runs on Unity frame time, counting protectTime down to zero and letting each Manor
 * refresh its yield. Server data arrives through updateManorInfo, which adds the manor if needed
 * and restarts it from the last reap time, and through the array overload of setManorGenerals. The
 * uid overload edits the general list one general at a time, and GeneralFilter reads that list to
 * exclude manor generals.
 */
using torvaro;
using UnityEngine;
using System.Collections.Generic;

public class PlayerManor
{
	protected List<Manor> m_Manors;
	protected List<PlayerGeneral> m_ManorGeneralList;
	protected float m_fProtectTime;
	protected bool m_isShowTip = false;

	/// <summary>
	/// Becomes true once any manor started more than 28800 seconds (8 hours) ago. The getter never
	/// clears it, so it stays true until the setter assigns false.
	/// </summary>
	public bool IsShowTip{
		get{
			foreach(Manor manor in m_Manors) {
				if(int.Parse(GameMain.GetTimeStamp()) - manor.StartTime > 28800)
				{
					m_isShowTip = true;
				}
			}
			return m_isShowTip;
		}
		set{
			m_isShowTip = value;
		}
	}

	public PlayerManor()
	{
		m_Manors = new List<Manor>();
		m_ManorGeneralList = new List<PlayerGeneral>();
	}

	public bool Init()
	{
		return true;
	}

	public float protectTime
	{
		get
		{
			return m_fProtectTime;
		}
		
		set
		{
			m_fProtectTime = value;
		}
	}

	public void resetProtectTime()
	{
		// Eight hours in seconds, counted down by update.
		protectTime = (float)(8*3600);
	}

	public void clearProtectTime()
	{
		protectTime = 0;
	}

	public void update()
	{
		if(protectTime > 0)
		{
			// Time.deltaTime is the seconds since the last frame, so this expects one call per
			// frame. The value is clamped so it never goes below zero.
			protectTime -= Time.deltaTime;
			if(protectTime < 0)
			{
				protectTime = 0;
			}
		}
		
		// manor
		for(int i = 0; i < m_Manors.Count; i++)
		{
			m_Manors[i].update();
		}
	}

	public void updateManorInfo(int manorID , int last_reap_time)
	{
		Manor manor = getManor(manorID);
		if(manor==null)
		{	
			manor = addManor(manorID);
		}
		
		if(manor==null)
		{
			return;
		}

		// The server's reap time is converted to local time before it becomes the manor's start
		// time, so yield is measured from the last harvest.
		int time = NetworkManager.Instance.ToLocalTime(last_reap_time);
		manor.ReStart(time);
	}

	/// <summary>
	/// Returns null when the id has no config entry.
	/// </summary>
	public Manor addManor(int buildID)
	{
		ManorInfo info = GameConfig.Instance.GetManorInfo(buildID);
		if(info == null)
			return null;

		return addManor(new Manor(buildID));
	}

	public Manor addManor(Manor manor)
	{
		if(manor==null || manor.manorInfo==null)
		{
			return null;
		}

		// An existing entry that GameConfig counts as the same manor is replaced in place, so the
		// list holds one entry per manor.
		for(int i = 0; i < m_Manors.Count; i++)
		{
			if(m_Manors[i].isSameManor(manor.id))
			{
				m_Manors[i] = manor;
				return m_Manors[i];
			}
		}

		m_Manors.Add(manor);
		return manor;
	}

	/// <summary>
	/// Matches through GameConfig.isSameManor, whereas getManor needs the exact id.
	/// </summary>
	public Manor getCurrentManor(int id)
	{
		for(int i = 0; i < m_Manors.Count; i++)
		{
			if(m_Manors[i].isSameManor(id))
			{
				return m_Manors[i];
			}
		}
		
		return null;
	}

	public Manor getManor(int id)
	{
		for(int i = 0; i < m_Manors.Count; i++)
		{
			if(m_Manors[i].id == id)
			{
				return m_Manors[i];
			}
		}
		
		return null;
	}

	public List<Manor> getManorList()
	{
		return m_Manors;
	}

	public void clearManor()
	{
		m_Manors.Clear();
	}

	// manor general
	public void clearManorGeneral()
	{
		m_ManorGeneralList.Clear();
	}

	/// <summary>
	/// Sets the manor generals. Receive from sever
	/// </summary>
	/// <returns><c>true</c>, if manor generals was set, <c>false</c> otherwise.</returns>
	/// <param name="general">General.</param>
	public bool setManorGenerals(PlayerGeneral[] general)
	{
		m_ManorGeneralList.Clear();
		if(general != null)
		{
			// Only the first three entries are kept, and null entries are stored as they are.
			for(int i = 0; i < general.Length && i < 3; i++)
			{
				m_ManorGeneralList.Add(general[i]);
			}
		}
		return true;
	}

	/// <summary>
	/// Sets the manor generals. Select general can click
	/// </summary>
	/// <returns><c>true</c>, if manor generals was set, <c>false</c> otherwise.</returns>
	/// <param name="uid">Uid.</param>
	/// <param name="bSelect">If set to <c>true</c> b select.</param>
	public bool setManorGenerals(uint uid , bool bSelect)
	{
		PlayerGeneral general = Player.Instance.getGeneral(uid);
		if(general == null)
		{
			return false;
		}
		// Selecting adds the general only if it is absent, and deselecting removes it. An unknown
		// uid returns false and changes nothing.
		if(bSelect)
		{
			if(m_ManorGeneralList.Contains(general))
			{
				return true;
			}
			m_ManorGeneralList.Add(general);
		}
		else
		{
			m_ManorGeneralList.Remove(general);
		}
		
		return true;
	}

	public int getManorGeneralCount()
	{
		return m_ManorGeneralList.Count;
	}
	
	public List<PlayerGeneral> getManorGeneralList()
	{
		return m_ManorGeneralList;
	}

	public bool isManorGeneral(PlayerGeneral general)
	{
		foreach(PlayerGeneral item in m_ManorGeneralList)
		{
			// Compares references, so a null argument never matches.
			if(item != null && item == general)
			{
				return true;
			}
		}

		return false;
	}
}
