/*
 * Animates an NGUI experience bar and its "exp/max" label from the level and experience last shown
 * toward a newly set target. Awake indexes the child NGUIExtraControl objects by name, so
 * updateExpInfo can find the fill sprite and the label. setExpInfo makes the old target the new
 * starting point. It then either draws the target at once or picks a direction and speed, and
 * Update moves the shown value each frame, rolling over level boundaries. The m_prev fields hold
 * what is currently displayed and the m_curr fields hold the target; when the two meet,
 * updateExpImmediate copies the target into the m_prev fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class Expbar : MonoBehaviour {

    const string STR_EQUIP_EXP_BAR		= "exp_bar";
	const string STR_EQUIP_EXP_VALUE	= "labExp";
	
	Dictionary<string, NGUIExtraControl> m_controlList;
	
	int m_prevLevel			= 0;
	double m_prevExp		= 0;
	long m_prevExpMax		= 0;
	int m_currLevel			= 0;
	long m_currExp			= 0;
	long m_currExpMax		= 0;
	
	equip_info m_equip		= null;
	
	public float _rateSpeed	= 100.0f;
	float m_speed			= 100.0f;
	bool m_isup				= true;
	
	public void Awake()
	{
		m_controlList	= new Dictionary<string, NGUIExtraControl>();
		NGUIExtraControl[] list = GetComponentsInChildren<NGUIExtraControl>();
		foreach(NGUIExtraControl control in list)
		{
			// Keys are GameObject names, and updateExpInfo reads two of them through the indexer,
			// so both named children must exist or a KeyNotFoundException is thrown.
			m_controlList[control.name] = control;
		}
		
		m_speed = _rateSpeed;
	}
	
	public void Start()
	{
		// Blanks the bar only if setExpInfo has not already received an equipment before Start.
		if(m_equip == null)
		{
			reset();		
		}	
	}
	
	public void reset()
	{
		updateExpInfo(0, 0);
		// Zeroing m_prevExpMax makes the next setExpInfo draw immediately instead of animating.
		m_prevLevel = 0;
		m_prevExp = 0;
		m_prevExpMax = 0;
	}
	
	private void updateSpeed()
	{
		m_speed = _rateSpeed;
		int dis = System.Math.Abs(m_prevLevel - m_currLevel);
		// The speed rises only for gaps of two or more levels and is capped at three times the
		// rate. A gap of 3 gives 1 + 0.9 = 1.9, so 190 at a rate of 100; a gap of 10 gives 4,
		// clamped to 3.
		if (dis >  1)
		{
			m_speed *= Mathf.Min(3, 1 + dis * 0.3f);	
		}
	}
	
	public void Update()
	{
		updateExpAni();
	}
	
	public void setExpInfo(equip_info equip, bool bImmediate)
	{
		m_equip = equip;
		setExpInfo((long)equip.getLevelExp(), (long)equip.getLevelMaxExp(), equip.lv, bImmediate);
	}
	
	public void setExpInfo(long curExp, long maxExp, int lv, bool bImmediate)
	{
		m_prevLevel		= m_currLevel;
		m_prevExp		= m_currExp;
		m_prevExpMax	= m_currExpMax;
		m_currLevel		= lv;
		m_currExp		= curExp;
		m_currExpMax	= maxExp;
		
		// A zero previous max means nothing has been drawn yet, so there is no start point to
		// animate from.
		if(bImmediate || m_prevExpMax == 0)
		{
			updateExpImmediate();	
		}
		else
		{
			updateSpeed();
			// Up covers a level rise or more experience at the same level. An equal value goes to
			// the down branch, whose first check snaps to the target.
			if (m_prevLevel < m_currLevel || (m_prevExp < m_currExp && m_prevLevel == m_currLevel))
			{
				m_isup = true;
			}
			else
			{
				m_isup = false;
			}
		}
		
	}
	
	private void updateExpImmediate()
	{
		updateExpInfo(m_currExp, m_currExpMax);
		m_prevLevel = m_currLevel;
		m_prevExp = m_currExp;
		m_prevExpMax = m_currExpMax;
	}
	
	private void updateExpInfo(double exp, long expMax)
	{
		UILabel label			= null;
		UIFilledSprite sprite	= null;
		
		label = m_controlList[STR_EQUIP_EXP_VALUE].GetComponent<UILabel>();
		if(label != null)
		{
			label.text = string.Format("{0}/{1}", (long)exp, expMax);		
		}
		
		// The fill is the plain ratio; for example, 250 of 500 gives 0.5.
		float rate = (float)(exp / expMax);
		sprite = m_controlList[STR_EQUIP_EXP_BAR].GetComponent<UIFilledSprite>();
		if(sprite != null)
		{
			sprite.fillAmount = rate;	
		}
	}
	
	public void updateExpAni()
	{
		if (m_isup)
		{
			updateExpAni_up();			
		}
		else
		{
			updateExpAni_down();
		}
	}
	
	private void updateExpAni_up()
	{
		if (m_prevLevel == m_currLevel && m_prevExp >= m_currExp)
		{
			m_prevExp = m_currExp;
			updateExpImmediate();
			return ;
		}
		
		// At speed 100 the bar moves one full level per second. With a max of 500 and a 0.02 s
		// frame, experience rises by 10.
		m_prevExp += Time.deltaTime * m_speed * m_prevExpMax / 100;
		
		if(m_prevExp > m_prevExpMax)
		{
			if(m_prevLevel == m_currLevel)
			{
				m_prevExp = m_currExp;
				updateExpImmediate();
				return ;
			}
			m_prevLevel	+= 1;
			// The overshoot carries into the next level instead of being dropped.
			m_prevExp -= m_prevExpMax;
			
			if(m_equip != null)
			{
				// Each later level's max comes from the equipment. If that level has no cost
				// entry, the animation stops and jumps straight to the target.
				EquipUpExpCost cost = GameConfig.Instance.GetEquipUpExpCost(m_prevLevel, m_equip.itemInfo.nSubType);
				if (cost != null)
				{
					m_prevExpMax = m_equip.getLevelMaxExp(m_prevLevel);
				}
				else
				{
					m_prevLevel = m_currLevel;
					m_prevExpMax = m_currExpMax;
					m_prevExp = m_currExp;						
				}
			}
		}
		
		// Once the target level is reached, the bar takes the target's max, and experience may not
		// pass the target value.
		if(m_prevLevel >= m_currLevel)
		{
			m_prevLevel = m_currLevel;
			m_prevExpMax = m_currExpMax;
			if(m_prevExp > m_currExp)
			{
				m_prevExp = m_currExp;
			}
		}
		
		if (m_prevLevel == m_currLevel && m_prevExp == m_currExp)
		{
			updateExpImmediate();
		}
		else
		{
			updateExpInfo(m_prevExp, m_prevExpMax);				
		}
		
	}
	
	private void updateExpAni_down()
	{
		if (m_prevLevel == m_currLevel && m_prevExp <= m_currExp)
		{
			m_prevExp = m_currExp;
			updateExpImmediate();
			return ;
		}
		
		m_prevExp -= Time.deltaTime * m_speed * m_prevExpMax / 100;
		
		if(m_prevExp <= 0)
		{
			if(m_prevLevel == m_currLevel)
			{
				m_prevExp = m_currExp;
				updateExpImmediate();
				return ;
			}
			m_prevLevel	-= 1;
			
			
			if(m_equip != null)
			{
				EquipUpExpCost cost = GameConfig.Instance.GetEquipUpExpCost(m_prevLevel, m_equip.itemInfo.nSubType);
				if (cost != null)
				{
					m_prevExpMax = m_equip.getLevelMaxExp(m_prevLevel);
					// Adding the lower level's max to the negative remainder continues from the
					// top of that level; for example, -20 with a max of 400 gives 380.
					m_prevExp += m_prevExpMax;
				}
				else
				{
					m_prevLevel = m_currLevel;
					m_prevExpMax = m_currExpMax;
					m_prevExp = m_currExp;						
				}
			}
		}
		
		// Mirrors the upward clamp: at or below the target level, the value stops at the target
		// experience.
		if(m_prevLevel <= m_currLevel)
		{
			m_prevLevel = m_currLevel;
			m_prevExpMax = m_currExpMax;
			if(m_prevExp < m_currExp)
			{
				m_prevExp = m_currExp;
			}
		}
		
		if (m_prevLevel == m_currLevel && m_prevExp == m_currExp)
		{
			updateExpImmediate();
		}
		else
		{
			updateExpInfo(m_prevExp, m_prevExpMax);				
		}
		
	}
	
}
