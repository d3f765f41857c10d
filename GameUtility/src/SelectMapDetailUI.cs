/*
 * Detail panel for one regional map level. Init reads the level's config, fills in the title,
 * description, rewards, stamina cost and up to two drop previews, then shows the normal view.
 * OnClick_Raids checks, in order, that map 1003002 is completed, that this level has at least 3
 * stars, that the raid count for the current difficulty is positive and that stamina covers the
 * cost; only then does it send a raid request. CaEnterRegionalNtf handles the reply by switching
 * to the raid view and building a reward sentence from the level's fixed rewards plus the extra
 * reward sent by the server. Refresh sets the visibility of the raid button and counter, and runs
 * again after each raid.
 */
using UnityEngine;
using System;
using GameUtility;

public class SelectMapDetailUI : MonoBehaviour {
	public UILabel			_labTitle;
	public UISprite			_sprElite;
	public UILabel			_labContent;
	public UILabel			_labExp;
	public UILabel			_labMoney;
	public UILabel			_labActionPoint;
	public UISprite			_sprMapIcon;
	public UISprite			_sprMoney;
	public UISprite			_sprMoneyText;
	public UILabel			_labBossInfo;
	public SimpleItemControl      _control;
	public SimpleItemControl      _control2;
	public UILabel				_raidsText;
	public GameObject			_objNormal;
	public GameObject			_objRaids;
	public UILabel				_labRaidsPoint;
	public UISprite				_sprRaidsButton;
	public GameObject			_raidsNumberPanel;
	public GameObject			_raidsObject;
	
	private int _levelID;
	/// <summary>
	/// Stays null until Init; Refresh returns early while it is null.
	/// </summary>
	private RegionalMapInfo _info;
		
	public void Awake () {
		InterfaceManager.Instance.selectMapDetailUI = this;
	}

	public void Init(int id) {
		
		_levelID = id;
		_info = GameConfig.Instance.GetRegionalMapInfo(_levelID);
		_labTitle.text = _info.Name;
		
		// Removes every occurrence of a configured substring from the title.
		_labTitle.text = _labTitle.text.Replace(GameConfig.Instance.GetGloableString(8068),string.Empty);
		
		if(BattleManager.Instance.getGameDifficulty() == GameDifficulty.GameDifficulty_Elite)
			_sprElite.enabled = true;
		else
			_sprElite.enabled = false;
		
		_labContent.text = _info.Des;
		_labExp.text = _info.RewardExp.ToString();
		// A positive Rewardmoney shows that amount with one icon pair at 38x36. Otherwise
		// RewardCrystal is shown with another icon pair at 30x38.
		if(_info.Rewardmoney > 0){
			Util.setUISpriteImage(_sprMoney,GameConfig.Instance.GetGloableString(8145));
			_sprMoney.gameObject.transform.localScale = new Vector3(38,36,1);
			_labMoney.text = _info.Rewardmoney.ToString();
			Util.setUISpriteImage(_sprMoneyText,GameConfig.Instance.GetGloableString(8146));
		}else{
			Util.setUISpriteImage(_sprMoney,GameConfig.Instance.GetGloableString(8070));
			_sprMoney.gameObject.transform.localScale = new Vector3(30,38,1);
			Util.setUISpriteImage(_sprMoneyText,GameConfig.Instance.GetGloableString(8147));
			_labMoney.text = _info.RewardCrystal.ToString();
		}
		
		_labActionPoint.text = GameConfig.Instance.GetGloableString(8210) + _info.CostAction.ToString();//体力消耗
		
		if(_control != null)
		{
			// A drop preview is shown only when an item config exists for its DropShow id;
			// DropShow2 follows the same rule.
			if(GameConfig.Instance.GetItemInfo(_info.DropShow1) != null)
			{
				_control.GetComponent<UIPanel>().enabled = true;
				_control.gameObject.SetActiveRecursively(true);
				_control.setItem(_info.DropShow1);
			}
			else 
			{
				_control.GetComponent<UIPanel>().enabled = false;
				_control.gameObject.SetActiveRecursively(false);
			}
		}
		
		if(_control2 != null)
		{
			if (GameConfig.Instance.GetItemInfo(_info.DropShow2) != null)
			{
				_control2.GetComponent<UIPanel>().enabled = true;
				_control2.gameObject.SetActiveRecursively(true);
				_control2.setItem(_info.DropShow2);
			}else{
				_control2.GetComponent<UIPanel>().enabled = false;
				_control2.gameObject.SetActiveRecursively(false);
			}
		}
		
		// Boss maps show the boss label and hide both drop previews, overriding the item checks
		// above.
		if(_info.isBossRegionalMap())
		{
			if(_labBossInfo != null)
			{
				_labBossInfo.enabled = true;
			}
			
			if(_control != null) _control.gameObject.SetActiveRecursively(false);
			if(_control2 != null) _control2.gameObject.SetActiveRecursively(false);
		}
		else
		{
			if(_labBossInfo != null)
			{
				_labBossInfo.enabled = false;
			}
		}
		
		// Init always starts on the normal view, even if a raid result was showing before.
		_objNormal.SetActiveRecursively(true);
		_objRaids.SetActiveRecursively(false);
		
		ShowUI();
		AudioManager.Instance.PlaySound("UI_screen_01");
	}
		
	public void ShowUI()
	{
		Refresh();
	}
	
	private void setRaidsText(string text, bool ani = true)
	{
		_raidsText.text = text;
		
		if(ani)
		{
			Color color = _raidsText.color;
			// The text fades from alpha 0 to 1 over 0.2 seconds while its parent scales from 0.7
			// to (1.125, 1, 1).
			_raidsText.alpha = 0;
			color.a = 1;
			iTween.ColorTo(_raidsText.gameObject, iTween.Hash("color", color, "time", 0.2f, "includechildren", false, "easetype", iTween.EaseType.linear));

			_raidsText.transform.parent.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
			iTween.ScaleTo(_raidsText.transform.parent.gameObject, iTween.Hash("scale", new Vector3(1.125f, 1, 1), "time", 0.2f, "isLocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	public void OnClick_Raids()		// 扫荡
	{
		// Each failed check shows its own message and returns, so only the first failing condition
		// is reported. For example, a 2-star level with no raids left gets the star message, not
		// the recharge box.
		if(!Player.Instance.isCompletedRegionialMap(1003002))
		{
			string errMsg = GameConfig.Instance.GetGloableString(8311);
			RegionalMapInfo preInfo = GameConfig.Instance.GetRegionalMapInfo(1003002);
			// If the required map's config is missing, the message is shown by id without the map
			// name.
			if(preInfo != null)
				InterfaceManager.Instance.NoticeMessage(string.Format(errMsg, preInfo.Name));
			else 
				InterfaceManager.Instance.NoticeMessage(8311);
			return;
		}

		
		if(Player.Instance.getRegionialMapStar(_levelID) < 3)	// 三星后才开启。
		{
			InterfaceManager.Instance.NoticeMessage(8310);
			return;
		}
		
		int maxCount = 0;
		// Elite difficulty draws on the hard raid count, and any other difficulty uses the normal
		// count.
		if(BattleManager.Instance.getGameDifficulty() == GameDifficulty.GameDifficulty_Elite)
		{
			maxCount = Player.Instance.vip.getRadisHardPoint();
		}
		else
		{
			maxCount = Player.Instance.vip.getRadisPoint();
		}
		
		if(maxCount <= 0)
		{
			InterfaceManager.Instance.MessageBox(4105, MsgBoxType.MsgBoxType_RechargeCancel);
			return;
		}
		
		if(Player.Instance.actionPoint < _info.CostAction)	// 体力不够。
		{
			InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint);
			return;
		}
		
		setRaidsText(GameConfig.Instance.GetGloableString(8301), true);			// 等待信息
		
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		// The waiting notice started here is ended in CaEnterRegionalNtf.
		NetMsg.SendEnterRegionalRpt(_info.ID, true, 3, true);
	}
	
	public void CaEnterRegionalNtf(int Errcode, int reward_type, int reward_id, int reward_count, int reward_level)	// 扫荡返回
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		// On error the raid text shows a failure string and the panel stays on the normal view.
		if(Errcode != 0) 
		{
			setRaidsText(GameConfig.Instance.GetGloableString(8302), true);
			
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			
			return ;
		}
		
		string msg = string.Empty;
		_objNormal.SetActiveRecursively(false);
		_objRaids.SetActiveRecursively(true);
		msg = GameConfig.Instance.GetGloableString(8303);		// 获得奖品
		
		string exptext = GameConfig.Instance.GetGloableString(4701);
		string crystaltext = GameConfig.Instance.GetGloableString(4702);
		string moneytext = GameConfig.Instance.GetGloableString(4703);
		string cardtext = GameConfig.Instance.GetGloableString(4704);
		
		string wujiang = GameConfig.Instance.GetGloableString(4710);
		string daoju = GameConfig.Instance.GetGloableString(4711);
		
		// Each placeholder becomes "amount text ," or is removed when the amount is 0. For
		// example, exp 120, crystal 0 and money 50 give "120 <exptext> ," for {0}, nothing for {1}
		// and "50 <moneytext> ," for {2}.
		if(_info.RewardExp > 0)
		{
			msg = msg.Replace("{0}", _info.RewardExp + " " + exptext + " ,");
		}
		else
		{
			msg = msg.Replace("{0}", string.Empty);
		}
		
		if(_info.RewardCrystal > 0)
		{
			msg = msg.Replace("{1}", _info.RewardCrystal + " " + crystaltext + " ,");
		}
		else
		{
			msg = msg.Replace("{1}", string.Empty);
		}
		
		if(_info.Rewardmoney > 0)
		{
			msg = msg.Replace("{2}", _info.Rewardmoney + " " + moneytext + " ,");
		}
		else
		{
			msg = msg.Replace("{2}", string.Empty);
		}
		
		// Trimming works only at the ends: whitespace first, then commas, then spaces. For
		// example, a string ending "50 <moneytext> ," ends "50 <moneytext>" after trimming.
		msg = msg.Trim();
		msg = msg.Trim();
		msg = msg.Trim(new char[]{','});
		msg = msg.Trim(new char[]{' '});
		
		msg += GameConfig.Instance.GetGloableString(8305);	// 以及
		// Types 3, 2 and 5 append the count with the card, money or crystal text. Type 4 appends
		// the general's name for reward_id, and type 1 or any other type appends the item's name
		// for reward_id.
		switch(reward_type)
		{
			case 3: msg += reward_count + " " + cardtext; break;
			case 2: msg += reward_count + " " + moneytext; break;
			case 5: msg += reward_count + " " + crystaltext; break;
			case 4: msg += wujiang;
				msg += " " + PlayerGeneral.newGeneral(reward_id).generalInfo.Name;
				break;
			case 1: default:
				msg += daoju + " " + GameConfig.Instance.GetItemInfo(reward_id).Name;
				break;
		}

		setRaidsText(msg, true);
		
		// API adjust for LevelUP.
		Refresh();
		LevelUPBoxUI.Show_LevelUPBoxUI();		// NGUI item will be update impact each frame.
	}
	
	public void Refresh()
	{
		if(_info == null)
			return ;
		
		// The raid area is hidden for boss maps and until map 1003002 is completed. Otherwise it
		// is shown, with the active sprite at 3 stars or more and a gray sprite below that.
		if(_info.isBossRegionalMap())
		{
			_raidsObject.SetActiveRecursively(false);
		}
		else if(!Player.Instance.isCompletedRegionialMap(1003002))
		{
			_raidsObject.SetActiveRecursively(false);
		}
		else 
		{
			_raidsObject.SetActiveRecursively(true);
			if(Player.Instance.getRegionialMapStar(_levelID) >= 3)
			{
				_sprRaidsButton.spriteName = "saodang_button";
			}
			else
			{
				_sprRaidsButton.spriteName = "button_gray_1";
			}
		}

		if(_raidsNumberPanel != null)
		{
			// The counter panel follows the raid area's visibility only when the player's VIP
			// level reaches the required raid VIP level; otherwise it is hidden.
			if(Player.Instance.vipLevel >= Player.Instance.vip.getRadisVipLevel())
			{
				_raidsNumberPanel.SetActiveRecursively(_raidsObject.active);
			}
			else
			{
				_raidsNumberPanel.SetActiveRecursively(false);
			}
		}
		
		// Shows the same elite or normal raid count that OnClick_Raids checks.
		if(BattleManager.Instance.getGameDifficulty() == GameDifficulty.GameDifficulty_Elite)
		{
			_labRaidsPoint.text = GameConfig.Instance.GetGloableString(8304) + Player.Instance.vip.getRadisHardPoint();
		}
		else
		{
			_labRaidsPoint.text = GameConfig.Instance.GetGloableString(8304) + Player.Instance.vip.getRadisPoint();
		}
	}	
}
