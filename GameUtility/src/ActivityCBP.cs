/*
 * Drives one activity panel from ActivityManager.cbpInfo. The panel shows either a battle button
 * with a countdown or, when a reward is pending, a claim button, plus two reward slots.
 * updateActivity picks the active button group from the pending crystal and item rewards, then
 * fills the slots and the timer. Update keeps the timer current only while the panel is shown.
 * Claiming sends a reward request; on success OnActivityZhaoyunRewardNtf clears the stored reward
 * and redraws the panel. Methods that read cbpInfo skip their work while it is null.
 */
using UnityEngine;
using GameUtility;

public class ActivityCBP : BaseUI
{
	public GameObject _buttonsBattle;
	public GameObject _buttonsGetReward;
	
	public SimpleItemControl _item1;
	public SimpleItemControl _item2;
	
	public UIAtlas _iconAtlas;
	public UILabel _labTime;
	
	public string _iconQuestion = string.Empty;
	
	public override void Awake ()
	{
		base.Awake ();
		InterfaceManager.Instance.activityCBP = this;
	}

	public override void Start()
	{
		base.Start();
		updateActivity();
	}
	
	public override void FirstUpdate()
	{
		base.FirstUpdate();
		// The panel is filled both in Start and in FirstUpdate, so it is refreshed again on the
		// first frame.
		updateActivity();
	}
	
	public override void Update()
	{
		// The visibility check comes before base.Update, so a hidden panel skips the base update
		// as well as the timer.
		if(!isShow())
		{
			return;
		}
		
		base.Update();
		
		updateTime();
	}
	
	public void updateActivity()
	{
		Activity_CBPInfo cbpInfo = ActivityManager.Instance.cbpInfo;
		if(cbpInfo == null)
		{
			return;
		}
	    // A pending reward of either kind (crystal or item above zero) switches to the claim
	    // buttons; otherwise the battle buttons are shown.
	    if(cbpInfo.reward_crystal > 0 || cbpInfo.reward_item > 0)
	    {
	        _buttonsBattle.SetActiveRecursively(false);
	        _buttonsGetReward.SetActiveRecursively(true);
	    }
	    else
	    {
	        _buttonsBattle.SetActiveRecursively(true);
	        _buttonsGetReward.SetActiveRecursively(false);
	    }
	    
		updateRewardInfo();
		
		updateTime();
	}
	
	private void updateRewardInfo()
	{
		Activity_CBPInfo cbpInfo = ActivityManager.Instance.cbpInfo;
		if(cbpInfo == null)
		{
			return;
		}
			
		if(_item1 != null)
		{
			NGUITools.SetActive(_item1._itemIcon.gameObject, true);
			NGUITools.SetActive(_item1._itemName.gameObject, true);
			// With no crystal reward, slot one shows placeholder text; otherwise it shows a label
			// followed by the amount.
			if(cbpInfo.reward_crystal <= 0)
			{
				_item1._itemName.text = GameConfig.Instance.GetGloableString(2008);
			}
			else
			{
				_item1._itemName.text = GameConfig.Instance.GetGloableString(2003) + cbpInfo.reward_crystal;	
			}
		}
		
		if(_item2 != null)
		{
			NGUITools.SetActive(_item2._itemIcon.gameObject, true);
			NGUITools.SetActive(_item2._itemName.gameObject, true);
			// With no item reward, slot two shows the _iconQuestion sprite on a purple background
			// with placeholder text; otherwise setItem fills the slot from the item id.
			if(cbpInfo.reward_item <= 0)
			{
				Util.setUISpriteImage(_item2._itemIcon, _iconAtlas, _iconQuestion);
				
				Util.setUISpriteImage(_item2._itemBackground, "ICON_Purple");
				_item2._itemName.text = GameConfig.Instance.GetGloableString(2009);
			}
			else
			{
				_item2.setItem(cbpInfo.reward_item);
			}
		}

	}
	
	private void updateTime()
	{
		Activity_CBPInfo cbpInfo = ActivityManager.Instance.cbpInfo;
		if(cbpInfo != null)
		{
			if(_labTime != null)
			{
				// cdTime is rounded up, so 0.2 seconds left still shows as 1 second; the largest
				// unit shown is hours.
				_labTime.text = (Mathf.CeilToInt(cbpInfo.cdTime)).FormatToTime(true, false, CExpand.MaxTimeUnit.Hour);
			}
			
			// The timer's parent object is hidden once the countdown has run out, and also while
			// the claim buttons are showing.
			if(cbpInfo.cdTime <= 0.0f || _buttonsGetReward.active)
			{
				_labTime.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else
			{
				_labTime.transform.parent.gameObject.SetActiveRecursively(true);
			}
		}
	}
			
	private bool SendActivityZhaoyunRewardRpt()
	{
		NetMsg.SendActivityZhaoyunRewardRpt ();
		InterfaceManager.Instance.NoticeWaiting (0.2f);	
	
		return true;
	}
	
	public void OnActivityZhaoyunRewardNtf(int errcode)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		if(errcode > 0)
		{
			InterfaceManager.Instance.NoticeErrcode(errcode);
			return;
		}
		
		Activity_CBPInfo info = ActivityManager.Instance.cbpInfo;
		if(info != null)
		{
			info.clearReward();
		}
		updateActivity();
	}

	void on_Battle_clicked (GameObject sender)
	{
		Activity_CBPInfo cbpInfo = ActivityManager.Instance.cbpInfo;
		if(cbpInfo == null)
		{
			return;
		}
		// Starting a battle is refused with a message while cdTime is still above zero.
		if(cbpInfo.cdTime > 0.0f)
		{
			InterfaceManager.Instance.NoticeMessage(4300);
			return;
		}	
		ActivityManager.Instance.Activity_CBP();
	}

	void on_GetReward_clicked (GameObject sender)
	{
		Activity_CBPInfo cbpInfo = ActivityManager.Instance.cbpInfo;
		if(cbpInfo == null)
		{
			return;
		}
		// The claim button does nothing unless at least one reward is pending.
		if( cbpInfo.reward_crystal <= 0 && cbpInfo.reward_item <= 0 )
		{
			return;
		}
		SendActivityZhaoyunRewardRpt();
	}
}
