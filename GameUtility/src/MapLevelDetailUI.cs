/*
 * Runs the detail panel for one regional level. Init fills in the title, description, rewards,
 * action cost, boss image and drop previews, then may play a start talk; after that, ShowUI tweens
 * the panel in from the level's map point. From the panel the player can go back, which reverses
 * the tweens and destroys the panel. Go sends a challenge, and OnRecvChallengeRegionalNtf turns
 * the reply into a scene load or a reinforcements dialog. Raid sends an enter request, and
 * CaEnterRegionalNtf switches to the raid view and writes a reward summary.
 */
using UnityEngine;
using System.Collections.Generic;
using GameUtility;
using torvaro;
using System.Collections;

public class MapLevelDetailUI : MonoBehaviour {
	public UILabel _labTitle;
	public UILabel _labContent;
	public UILabel _labExp;
	public UILabel _labMoney;
	public UILabel _labActionPoint;
	public UISprite _sprBossIcon;
	public UISprite _sprMoney;
	public UISprite _sprMoneyText;
	/// <summary>
	/// These objects are hidden while the talk UI plays and shown again by ShowUI.
	/// </summary>
	public GameObject[] _hidenInTalk;
	public Transform _obj;

	public SimpleItemControl _control;
	public SimpleItemControl _control2;

	public GameObject _reinforcements;

	public UILabel _raidsText;
	public GameObject _objNormal;
	public GameObject _objRaids;

	public UILabel _labRaidsPoint;
	public GameObject _raidsButton;

	// 初始化信息
	public void Init(int id) {
		_levelID = id;
		_info = GameConfig.Instance.GetRegionalMapInfo(_levelID);

		_labTitle.text = _info.Name;
		// The suffix text is stripped before it is optionally re-added, so an elite title carries
		// it exactly once, in red NGUI colour markup.
		_labTitle.text = _labTitle.text.Replace(GameConfig.Instance.GetGloableString(8068), string.Empty);
		if (BattleManager.Instance.getGameDifficulty() == GameDifficulty.GameDifficulty_Elite) {
			// 追加精英字样
			_labTitle.text += "[FF0000]" + GameConfig.Instance.GetGloableString(8068) + "[-]";
		}
		_labContent.text = _info.Des;
		_labExp.text = _info.RewardExp.ToString();
		// A level with a money reward shows the money icons and amount. Otherwise the crystal
		// icons and RewardCrystal are shown, with a different icon scale.
		if (_info.Rewardmoney > 0) {
			GameUtility.Util.setUISpriteImage(this._sprMoney, GameConfig.Instance.GetGloableString(8145));
			_sprMoney.gameObject.transform.localScale = new Vector3(38.0f, 36.0f, 1.0f);
			_labMoney.text = _info.Rewardmoney.ToString();
			GameUtility.Util.setUISpriteImage(this._sprMoneyText, GameConfig.Instance.GetGloableString(8146));
		}
		else {
			Util.setUISpriteImage(this._sprMoney, GameConfig.Instance.GetGloableString(8070));
			_sprMoney.gameObject.transform.localScale = new Vector3(30.0f, 38.0f, 1.0f);
			Util.setUISpriteImage(this._sprMoneyText, GameConfig.Instance.GetGloableString(8147));
			_labMoney.text = _info.RewardCrystal.ToString();
		}
		_labActionPoint.text = _info.CostAction.ToString();
		GameUtility.Util.setUISpriteImage(this._sprBossIcon, _info.BossImage);

		if (_control != null) {
			// A drop preview appears only when its item id resolves in GameConfig. Otherwise its
			// panel is disabled and the control is hidden.
			if (GameConfig.Instance.GetItemInfo(_info.DropShow1) != null) {
				_control.GetComponent<UIPanel>().enabled = true;
				_control.setItem(_info.DropShow1);
			}
			else {
				_control.GetComponent<UIPanel>().enabled = false;
				_control.gameObject.SetActiveRecursively(false);
			}
		}

		if (_control2 != null) {
			if (GameConfig.Instance.GetItemInfo(_info.DropShow2) != null) {
				_control2.GetComponent<UIPanel>().enabled = true;
				_control2.setItem(_info.DropShow2);
			}
			else {
				_control2.GetComponent<UIPanel>().enabled = false;
				_control2.gameObject.SetActiveRecursively(false);
			}
		}

		// The panel starts in the normal view. The raid view replaces it only after a successful
		// raid reply.
		_objNormal.SetActiveRecursively(true);
		_objRaids.SetActiveRecursively(false);
		// 检查是否播放对话
		if (BattleManager.Instance.checkPlayNewRegionalStartTalk(_info.ID)) {
			GameObject objTalkUI = InterfaceManager.Instance.LoadUI("TalkUI",0.0f);
			CTalkUI talkUI = objTalkUI.GetComponent<CTalkUI>();
			objTalkUI.transform.parent = this.transform.parent.parent.parent.parent;
			objTalkUI.transform.localPosition = new Vector3(0.0f, 0.0f, -220.0f);
			objTalkUI.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			foreach (GameObject obj in _hidenInTalk) {
				obj.SetActiveRecursively (false);
			}
			talkUI.Init(_info.TalkBegin, new CTalkUI.CallBack(ShowUI), false);
		}
		else {	
			ShowUI();
		}
		InterfaceManager.Instance.mapLevelDetailUI = this;
		AudioManager.Instance.PlaySound("UI_screen_01");
	}

	private void setPos(int id)
	{
		// Looks up PointList two levels up and starts the position tween at the level's point. The
		// id needs at least seven digits: digits six and seven minus one name the point, so id
		// 1010203 gives "03" and point "2". A missing point starts the tween at zero, and a
		// missing PointList leaves from unchanged.
		Transform mapNode = transform.parent.parent.FindChild ("PointList");
		if (mapNode != null) 
		{
			int wCount = System.Convert.ToInt32(id.ToString().Substring(5, 2)) - 1;
			if(mapNode.FindChild(wCount.ToString()) != null)
			{
				posIcon = mapNode.FindChild(wCount.ToString()).localPosition;
				tweenPos.from = new Vector3(posIcon.x, posIcon.y, -35.0f);
			}
			else
				tweenPos.from = Vector3.zero;
		}
	}
	
	private void show()
	{
		tweenPos.Play(true);
		tweenScale.Play(true);
	}
	
	/// <summary>
	/// Reverses both tweens and destroys the panel after 0.3 s so the shrink can play out.
	/// </summary>
	private IEnumerator hide()
	{
		tweenPos.Play(false);
		tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		Object.Destroy(gameObject);
	}

	public void ShowUI() {
		_obj.localPosition = new Vector3(99999.0f, 99999.0f, 99999.0f);
		_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		foreach (GameObject obj in _hidenInTalk) {
			obj.SetActiveRecursively (true);
		}

		// The order matters: initializeUIFX fetches the tweens that setPos and show then use.
		initializeUIFX ();
		setPos (_levelID);
		show ();
		Refresh();
	}

	private bool _isClose;

	public void BtnBackOnClick() {
        // Level selection is re-enabled at once, before the hide tween has finished.
        MapSelectLevelUI.canClick = true;
		// _isClose stops repeated taps from starting the hide coroutine twice.
		if (!_isClose) {
			_isClose = true;
			StartCoroutine(hide());
		}
	}

	private void Close() {
		if (_isClose) {
			Object.Destroy(gameObject);
		}
        MapSelectLevelUI.canClick = true;
	}

	public void BtnGoOnClick() {
        MapSelectLevelUI.canClick = true;
		if (!_isClose) {
			RegionalMapInfo info =  GameConfig.Instance.GetRegionalMapInfo(_levelID);
			if (info == null) {
				return;
			}
			// Too few action points opens the quick-buy dialog instead of sending the challenge.
			if (Player.Instance.actionPoint < info.CostAction) {
				// 购买体力
				InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint,null);
				return;

			}
			// OnRecvChallengeRegionalNtf ends this waiting notice when the reply arrives.
			InterfaceManager.Instance.NoticeWaiting(0.2f);
			NetMsg.SendChallengeRegionalRpt(_levelID);
		}
	}

	public void OnRecvChallengeRegionalNtf(CaChallengeRegionalNtf data) {
		InterfaceManager.Instance.EndNoticeWaiting();
		// On success the panel is destroyed; Unity defers this to the end of the frame, so the
		// rest still runs. If checkShowReinUI is false, or none of the three reinforcements has a
		// name, reinforcements are cleared and the Ready scene loads. Otherwise a reinforcements
		// dialog is created three levels up and filled with each named reinforcement.
		if (data.errcode == 0) {
			Object.Destroy(gameObject);
			BattleManager.Instance.setRegional(data.regional_id);
			if (!CheckManager.Instance.checkShowReinUI(data.regional_id)) {
                FriendManager.Instance.removeReinforcements();
                SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready);
                return;
            }
			
			if (data.reinforcements1.name == null &&
			    data.reinforcements2.name == null &&
			    data.reinforcements3.name == null)
			{
                FriendManager.Instance.removeReinforcements();
				SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready);
			}
			else
			{
				// 新引导
				TutorialManager.Instance.checkReinGuide(_levelID);
				
				GameObject reinforcementsDlg = Object.Instantiate(_reinforcements) as GameObject;
				reinforcementsDlg.transform.parent = this.transform.parent.parent.parent;
				reinforcementsDlg.transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
				reinforcementsDlg.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				ReinforcementsUIModels dialog = reinforcementsDlg.GetComponentInChildren<ReinforcementsUIModels>();
				if (dialog != null) {
					dialog.clearReinforcements();
					if (data.reinforcements1.name != null) {
						dialog.addReinforcements(GameUtility.Util.ConvertReinforcements(data.reinforcements1));
					}
                    if (data.reinforcements2.name != null) {
                        dialog.addReinforcements(GameUtility.Util.ConvertReinforcements(data.reinforcements2));
                    }
                    if (data.reinforcements3.name != null)
                    {
                        dialog.addReinforcements(GameUtility.Util.ConvertReinforcements(data.reinforcements3));
                    }
				}
			}		
		}
		else {
			InterfaceManager.Instance.NoticeErrcode(data.errcode);
		}
	}

	/// <summary>
	/// A raid needs a remaining raid count for the current difficulty (the hard count on elite) and
	/// enough action points. Either shortfall stops before any request is sent.
	/// </summary>
	public void OnClick_Raids() {
		if (BattleManager.Instance.getGameDifficulty() == GameDifficulty.GameDifficulty_Elite) {
			if (Player.Instance.vip.getRadisHardPoint () <= 0) {
				InterfaceManager.Instance.NoticeMessage(8300);
				return;
			}
		} else {
			if (Player.Instance.vip.getRadisPoint () <= 0) {
				InterfaceManager.Instance.NoticeMessage(8300);
				return;
			}
		}
		if (Player.Instance.actionPoint < _info.CostAction) {
			// 消耗体力
			InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint,null);
			return;
		}
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendEnterRegionalRpt (_info.ID, true,3,true); 
	}

	public void CaEnterRegionalNtf(int Errcode, int reward_type, int reward_id, int reward_count, int reward_level) {
		InterfaceManager.Instance.EndNoticeWaiting();
		// On success the raid view replaces the normal one. Template 8303 is then filled: {0}, {1}
		// and {2} become amount, unit and " ," for exp, crystal and money, or are blanked when
		// that reward is zero.
		if (Errcode == 0) {
			string str = string.Empty;
			_objNormal.SetActiveRecursively(false);
			_objRaids.SetActiveRecursively(true);

			str = GameConfig.Instance.GetGloableString(8303);

			string exp = GameConfig.Instance.GetGloableString(4701);

			string money1 = GameConfig.Instance.GetGloableString(4702);
			string money2 = GameConfig.Instance.GetGloableString(4703);
			string money3 = GameConfig.Instance.GetGloableString(4704);

            string general = GameConfig.Instance.GetGloableString(4710);
            string item = GameConfig.Instance.GetGloableString(4711);
			
			if (_info.RewardExp > 0) {
				str = str.Replace("{0}", _info.RewardExp + " " + exp + " ,");
			}
			else {
				str = str.Replace("{0}", string.Empty);
			}
			if (_info.RewardCrystal > 0) {
				str = str.Replace("{1}", _info.RewardCrystal + " " + money1 + " ,");
			}
			else {
				str = str.Replace("{1}", string.Empty);
			}
			if (_info.Rewardmoney > 0) {
				str = str.Replace("{2}", _info.Rewardmoney + " " + money2 + " ,");
			}
			else {
				str = str.Replace("{2}", string.Empty);
			}
			// The trims only act on the ends of the whole string. For example, a string ending
			// "120 <unit> ," loses the comma and then the space, leaving "120 <unit>".
			str = str.Trim();
			str = str.Trim();
			str = str.Trim(new char[]{','});
			str = str.Trim(new char[]{' '});
			str = str + GameConfig.Instance.GetGloableString(8305);
			// reward_type picks how the extra reward is written. Types 2, 3 and 5 append the count
			// with a currency unit, and 4 appends the name of the general built from reward_id.
			// Type 1 and any unlisted value append the item name for reward_id.
			switch(reward_type) {
            case 3:
                    str += reward_count + " " + money3;
				break;
			case 2:
                    str += reward_count + " " + money2;
				break;
			case 5:
                    str += reward_count + " " + money1;
				break;
			case 4:
                    str = str + general + " " + PlayerGeneral.newGeneral(reward_id).generalInfo.Name;
				break;
			case 1:
			default:
                    str = str + item + " " + GameConfig.Instance.GetItemInfo(reward_id).Name;
				break;
			}
			_raidsText.text = str;

			// 刷新按钮
			Refresh ();
		}
		else {
			InterfaceManager.Instance.NoticeErrcode(Errcode);
		}
	}

	/// <summary>
	/// The raid button appears only on a level with 3 or more stars. The label shows the remaining
	/// raid count for the current difficulty.
	/// </summary>
	public void Refresh() {
		// 刷新按钮上信息
		if (Player.Instance.getRegionialMapStar (_levelID) >= 3) {
			_raidsButton.SetActiveRecursively(true);
		}
		else {
			_raidsButton.SetActiveRecursively(false);
		}
		if (BattleManager.Instance.getGameDifficulty () == GameDifficulty.GameDifficulty_Elite) {
			_labRaidsPoint.text = GameConfig.Instance.GetGloableString(8304) + Player.Instance.vip.getRadisHardPoint ();
		} else {
			_labRaidsPoint.text = GameConfig.Instance.GetGloableString(8304) + Player.Instance.vip.getRadisPoint ();
		}

	}
	private int _levelID;
	private RegionalMapInfo _info;
	//获得tweenPosition,TweenScale组件
	private TweenPosition tweenPos;
	private TweenScale tweenScale;
	private Vector3 posIcon;
	
	private void initializeUIFX()
	{
		// Takes the first tweens found on this object or its children. show and hide play them
		// forward and back.
		tweenPos = GetComponentInChildren<TweenPosition> ();
		tweenScale = GetComponentInChildren<TweenScale> ();
	}
}
