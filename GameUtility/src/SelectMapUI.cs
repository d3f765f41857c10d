/*
 * Drives the map selection screen. Start restores the difficulty tab, builds one MapItem per
 * regional map of the chosen world map under _DrawPoint, and picks a default selection. A tap on
 * an item goes through OnSelectMap, and a second tap on the selected item goes through
 * OnBattleMap. OnBattleMap may play a start talk before BattleMap checks action points and sends
 * the challenge request. The reply, passed to OnRecvChallengeRegionalNtf, sets the regional on
 * BattleManager and then either loads the ready scene or opens the reinforcements panel.
 * _selectMapItem is the state shared by all these steps, and m_bRepositionList defers a layout and
 * camera focus to the next Update.
 */
using UnityEngine;
using System.Collections.Generic;
using GameUtility;
using torvaro;

public class SelectMapUI : BaseUI
{
	/// <summary>
	/// Parent of the generated MapItem objects; its UITable lays them out, and LoadLevel destroys
	/// its children before rebuilding.
	/// </summary>
	public Transform _DrawPoint;
	public UILabel _vitality;

	public GameObject _objPostwarUpgrade;

	public StarReward  	 _starReward;
	public UISprite 	 _sprRewar;
	public GameObject	 _fxEffect;

	public GameObject _reinforcements;

	public UIDraggableCamera _dragViewCamera;

	public SelectMapDetailUI _selectmapDetailUI;

	/// <summary>
	/// Index 0 is the normal tab and index 1 the elite tab; Start hides index 1 when no elite world
	/// map is configured.
	/// </summary>
	public UIImageButton[] _tableButtons;

	/// <summary>
	/// Item currently selected; LoadLevel sets it to null until a new item is picked, and BattleMap
	/// and the challenge reply both read it.
	/// </summary>
	private MapItem      _selectMapItem;
	/// <summary>
	/// Set by LoadLevel so the next Update lays out the table and refocuses the camera once, after
	/// the new items exist.
	/// </summary>
	private bool m_bRepositionList = false;

	/// <summary>
	/// World map whose regional maps are listed: the current world map on the normal tab, or its
	/// elite counterpart on the elite tab; RefreshEffect also uses it for the star-chest lookup.
	/// </summary>
	private int m_iWorldMapID =0;

	private Animation ani;
	
	public int wMapID {
		get {
			return m_iWorldMapID;
		}
	}
	
	// Use this for initialization
	public override void Awake ()
	{
		base.Awake ();
		
		if (_starReward != null)
		{
			// The star reward panel starts hidden; OnClick_ShowStarReward reveals it.
			_starReward.Hide ();
		}
		
		// Registers this screen so other code can reach it through InterfaceManager.
		InterfaceManager.Instance.selectMapUI = this;
		
	}
	
	public override void Start ()
	{
		base.Start ();
		
		Refresh ();
		
		initializeUIFX();
		
		// 左上角显示文字
		InterfaceManager.Instance.commonTopUI.Init (Dlg_Back, "zi-fuben");
		
		HidenRewardEffect ();
		
		// 难度还原
		if (BattleManager.Instance.getGameDifficulty () == GameDifficulty.GameDifficulty_Elite)
		{
			// If elite difficulty is still set while the current world map is itself elite
			// (Difficulty 1), the current ID switches back to its normal world map, but only when
			// config has that map, so the tab logic below starts from the normal ID.
			WorldMapInfo selectMapInfo = GameConfig.Instance.GetWorldMapInfo (Player.Instance.currentWorldMapID);
			if (selectMapInfo != null && selectMapInfo.Difficulty == 1)
			{
				int normalWorldMapID = GameConfig.Instance.GetNormalWorldMap (Player.Instance.currentWorldMapID);
				if (GameConfig.Instance.GetWorldMapInfo (normalWorldMapID) != null)
				{
					// 精英地图跳转到普通地图
					Player.Instance.currentWorldMapID = normalWorldMapID;
				}
			}
		}
		
		// The elite tab exists only when config pairs an elite world map with the current one.
		int eliteWorldMapID = GameConfig.Instance.GetEliteWorldMap (Player.Instance.currentWorldMapID);
		bool isHaveEliteMap = (GameConfig.Instance.GetWorldMapInfo (eliteWorldMapID) != null);
		if (!isHaveEliteMap)
		{
			_tableButtons[1].gameObject.SetActiveRecursively (false);
		}
		// 转换查看对应的地图
		if (isHaveEliteMap && BattleManager.Instance.getGameDifficulty () == GameDifficulty.GameDifficulty_Elite)
		{
			// Elite difficulty reopens the elite tab only when the normal world map is completed,
			// because OnMapElite would otherwise just show notice 4500. Every other case opens the
			// normal tab, which also resets difficulty to normal.
			if (Player.Instance.isCompletedWorldMap (Player.Instance.currentWorldMapID))
			{
				OnMapElite (_tableButtons[1].gameObject);
			}
			else
			{
				OnMapNormal (_tableButtons[0].gameObject);
			}
		}
		else
		{
			OnMapNormal (_tableButtons[0].gameObject);
		}
		
		RefreshEffect ();
		//班师回朝
		if ( BattleManager.Instance.checkShowUpgradeDialog())
		{
			// When an upgrade dialog is due, the PostwarUpgrade prefab is placed under this
			// screen's parent with an identity local transform, and the stored helper is cleared
			// without the add-friend prompt.
			GameObject objPostwarUpgrade = UnityEngine.Object.Instantiate (ResourceManager.Load ("UIPerfab/Map/PostwarUpgrade")) as GameObject;
			objPostwarUpgrade.transform.parent = transform.parent;
			objPostwarUpgrade.transform.localPosition = new Vector3 (0, 0, 0);
			objPostwarUpgrade.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			objPostwarUpgrade.transform.localScale = new Vector3 (1, 1, 1);
			FriendManager.Instance.setReinforcements (null);
			
			FirstPayDialog.CheckFirstPayShow ();
		}
		else
		{
			// A stored helper who is not yet a friend triggers an OK/Cancel add-friend prompt
			// while the friend count is under 50. FriendDlg then clears the helper and calls
			// ShowTalk, so the finish talk follows on both branches once the prompt is answered.
			Reinforcements reinforcements = FriendManager.Instance.getReinforcements ();
			if (reinforcements != null && !reinforcements.isFriend () && FriendManager.Instance.getFriendCount () < 50)
			{
				MsgBoxInfo msgBoxInfo = new MsgBoxInfo ();
				msgBoxInfo.boxType = MsgBoxType.MsgBoxType_OKCancel;
				msgBoxInfo.msg = string.Format (GameConfig.Instance.GetGloableString (8150), reinforcements.simplePlayer.Name);
				msgBoxInfo.resultDelegate = FriendDlg;
				InterfaceManager.Instance.MessageBox (msgBoxInfo);
			}
			else
			{
				FriendManager.Instance.setReinforcements (null);
				ShowTalk ();
			}
		}
	}
	

	
	public override void Update ()
	{
		base.Update ();

		if (m_bRepositionList)
		{
			// This is a one-shot flag: it is cleared before acting, so the layout and focus run
			// once per LoadLevel.
			m_bRepositionList = false;
			
			_DrawPoint.GetComponent<UITable> ().Reposition();
			
			adjustViewCameraPos();
		}
		
	}
	
	public override void FirstUpdate ()
	{
		base.FirstUpdate ();
		
		// Runs the same layout and camera focus as the deferred path in Update.
		_DrawPoint.GetComponent<UITable> ().Reposition();
		
		adjustViewCameraPos();
	}
	
	public void Dlg_Back()
	{
		// 退出地图，把地图ID归0
		Player.Instance.currentWorldMapID = 0;
		SceneManager.Instance.LoadScene (SceneDefine.Scene_Info);
	}

	public void RefreshEffect ()
	{
		// Resets the badge first, then shows the reward effect when any star-chest achievement of
		// m_iWorldMapID can be completed. The loop stops at the first match, and a null list
		// leaves the badge in its reset state.
		HidenRewardEffect ();
		List<AchievementInfo> canCompleted = Player.Instance.PlayerAchievement.GetWithStarChest (m_iWorldMapID);
		if (canCompleted != null)
		{
			foreach (AchievementInfo info in canCompleted)
			{
				if (Player.Instance.PlayerAchievement.CanComplete (info))
				{
					ShowRewardEffect ();
					break;
				}
			}
		}
	}

    private void ShowRewardEffect()
    {
        // The badge sprite names come from global strings 8148 here and 8149 in HidenRewardEffect;
        // _fxEffect is optional.
        _sprRewar.spriteName = GameConfig.Instance.GetGloableString(8148);
        if (_fxEffect != null)
        {
            _fxEffect.SetActiveRecursively(true);
        }
    }

    private void HidenRewardEffect()
    {
        _sprRewar.spriteName = GameConfig.Instance.GetGloableString(8149);
        if (_fxEffect != null)
        {
            _fxEffect.SetActiveRecursively(false);
        }
    }

	public void Refresh ()
	{
		// The label shows global string 8200 followed by the player's action points; the detail
		// panel refreshes too when it is assigned.
		_vitality.text = GameConfig.Instance.GetGloableString (8200) + Player.Instance.actionPoint.ToString ();
		if (_selectmapDetailUI != null)
		{
			_selectmapDetailUI.Refresh ();
		}
	}

	public void OnClick_ShowStarReward ()
	{
		if (_starReward != null)
		{
			_starReward.Show ();
		}
	}

    // 更新按钮状态
    private void updateTableButtons(UIImageButton currentBtn)
    {
        foreach (UIImageButton btn in _tableButtons)
        {
            if (btn != currentBtn)
            {
                // Tabs other than the chosen one get their hover sprite as their normal look. The
                // chosen tab keeps its pressed sprite, which the caller copied into normalSprite.
                btn.normalSprite = btn.hoverSprite;
                btn.target.spriteName = btn.normalSprite;
            }
        }
    }

	public void OnMapNormal (GameObject sender)
	{
		UIImageButton button = sender.GetComponent<UIImageButton> ();
		// Start also calls this directly with the tab's GameObject. The tab shows as pressed, PVE
		// normal difficulty is forced, and the list is rebuilt for the current world map.
		button.normalSprite = button.pressedSprite;
		button.target.spriteName = button.normalSprite;
        updateTableButtons(button);
     	
		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
		BattleManager.Instance.setGameDifficulty(GameDifficulty.GameDifficulty_Normal);
		m_iWorldMapID = Player.Instance.currentWorldMapID;
		LoadLevel(m_iWorldMapID);
		RefreshEffect ();
        
	}

	public void OnMapElite (GameObject sender)
	{
		// Only a completed normal world map opens the elite tab; otherwise notice 4500 is shown
		// and nothing changes, not even the tab look.
		if (Player.Instance.isCompletedWorldMap (Player.Instance.currentWorldMapID) == false)
		{
			InterfaceManager.Instance.NoticeMessage (4500);
			return;
		}
		
		UIImageButton button = sender.GetComponent<UIImageButton> ();
		button.normalSprite = button.pressedSprite;
		button.target.spriteName = button.normalSprite;
     	updateTableButtons(button);
		
		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
		BattleManager.Instance.setGameDifficulty(GameDifficulty.GameDifficulty_Elite);
		// Lists the elite world map paired with the current one, while Player.currentWorldMapID
		// keeps the normal ID.
		m_iWorldMapID = GameConfig.Instance.GetEliteWorldMap (Player.Instance.currentWorldMapID);
		LoadLevel(m_iWorldMapID);
      	RefreshEffect ();
    }


	
	/// <summary>
	/// load regional map data
	/// </summary>
	public void LoadLevel(int wMapID)
	{
		// Any exception during the rebuild is caught and only logged.
		try
		{
			List<RegionalMapInfo> regionalMapInfoList = GameConfig.Instance.GetRegionalMapList (wMapID);
			GameObject mapItemPerfab = ResourceManager.Load ("UIPerfab/Map/Nav/mapItem") as GameObject;
			// When the config list or the prefab is missing, nothing is cleared and the old items
			// stay on screen.
			if (regionalMapInfoList != null && mapItemPerfab != null)
			{
				// reset map item list
				foreach(Transform t in _DrawPoint)
					GameObject.Destroy (t.gameObject);
				// Cleared so the fallback below can tell whether any item was picked.
				_selectMapItem = null;
				
				// create new item list and display
				int count = 0;
				// Items are numbered from 1 in list order, so the third regional map becomes
				// map_3. curMapItem ends as the last item created.
				MapItem curMapItem = null;
				foreach (RegionalMapInfo mapInfo in regionalMapInfoList)
				{
					GameObject obj = UnityEngine.Object.Instantiate (mapItemPerfab) as GameObject;
					curMapItem = obj.GetComponent<MapItem> ();
					curMapItem.Init (++count, mapInfo.ID);
					curMapItem.name = "map_" + count.ToString ();
					curMapItem.GetComponent<UIDragCamera> ().draggableCamera = _dragViewCamera;
					curMapItem.transform.parent = _DrawPoint;
					curMapItem.transform.localPosition = new Vector3 (0, 0, 0);
					curMapItem.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					curMapItem.transform.localScale = new Vector3 (1, 1, 1);
	
					curMapItem.selectMapDelegate = OnSelectMap;
					curMapItem.battleMapDelegate = OnBattleMap;
					
					// 新解锁,可进入的最前地图
					if(Player.Instance.isUnlockRegionalMap (mapInfo.ID) && 
					   !Player.Instance.isCompletedRegionialMap (mapInfo.ID))
					{
						// Each unlocked but uncompleted map calls OnSelectMap, so when several
						// qualify, the last one in list order stays selected.
						OnSelectMap (curMapItem);
					}
				}
				
				// 找不到,选择一个
				if (_selectMapItem == null && curMapItem != null)
				{
					// The fallback picks the last item. OnSelectMap still refuses it if it is
					// locked, which leaves no selection.
					OnSelectMap (curMapItem);
				}
				
				// Item positions are final only after the table lays them out, so the camera focus
				// waits for Update through this flag.
				m_bRepositionList = true;
				
				_DrawPoint.GetComponent<UITable> ().Reposition();
			}
		}
		catch
		{
			Util.Log ("Can not load map");
		}
	}
	
	public void OnSelectMap (MapItem mapItem)
	{
		if (mapItem == null)
		{
			return;
		}
		
		if (_selectMapItem == mapItem && _selectMapItem.mapID == mapItem.mapID)
		{
			// Tapping the item that is already selected acts as a battle request.
			OnBattleMap(mapItem);
			return ;
		}
		
		// 未解锁地图
		if(!Player.Instance.isUnlockRegionalMap (mapItem.mapID))
		{
			return;
		}
		
		_selectMapItem = mapItem;
		
		if (_selectmapDetailUI != null)
		{
			_selectmapDetailUI.Init (mapItem.mapID);
		}
		
		// 强行重置了选择状态，但没有刷新面板...所以Select后要手动刷一次显示
		MapItem[] mapItems = _DrawPoint.GetComponentsInChildren<MapItem> ();
		// Every previously selected item is cleared and redrawn before mapItem is marked, which
		// leaves mapItem as the only selected item.
		foreach (MapItem item in mapItems)
		{
			if (item.selected)
			{
				item.selected = false;
				item.updateInfo ();
			}
		}
		
		mapItem.selected = true;
		mapItem.updateInfo ();
		
		_DrawPoint.GetComponent<UITable> ().Reposition();
	}
	
	public void OnBattleMap(MapItem mapItem)
	{
		if (mapItem == null)
		{
			return;
		}
		
		// 未解锁地图
		if(!Player.Instance.isUnlockRegionalMap (mapItem.mapID))
		{
			return;
		}
		
		// 级别不够
		if (mapItem.mapInfo.RequiredLv > Player.Instance.level)
		{
			// Global string 1041 is formatted with the required level as its first argument.
			string strTip = GameConfig.Instance.GetGloableString (1041);
			InterfaceManager.Instance.NoticeMessage (string.Format (strTip, mapItem.mapInfo.RequiredLv));
			return;
		}
		
		if (!CheckManager.Instance.CheckActiveGeneral ())
		{
			return;
		}
		
		// The selection is set before any talk, so BattleMap reads this item whether it is reached
		// through the talk or called directly.
		_selectMapItem = mapItem;
		
		if (BattleManager.Instance.checkPlayNewRegionalStartTalk (mapItem.mapID))
		{
			// For a start talk, TalkUI is placed at z -220, and BattleMap is handed to
			// CTalkUI.Init so the battle follows from the talk.
			GameObject obj = InterfaceManager.Instance.LoadUI ("TalkUI",0);
			CTalkUI talk = obj.GetComponent<CTalkUI> ();
			obj.transform.localPosition = new Vector3 (0, 0, -220);
			obj.transform.localScale = new Vector3 (1, 1, 1);
			talk.Init (mapItem.mapInfo.TalkBegin, BattleMap, false);
		}
		else
		{
			BattleMap ();
		}
		
	}
	
	private void BattleMap ()
	{
		if (_selectMapItem == null)
		{
			return;
		}
		RegionalMapInfo mapInfo = _selectMapItem.mapInfo;
		if (mapInfo == null)
		{
			return;
		}
		
		// With too few action points the quick-buy dialog opens instead of the request; for
		// example, 5 points against a CostAction of 6 stop here.
		if (Player.Instance.actionPoint < mapInfo.CostAction)
		{
			InterfaceManager.Instance.QuickCommonBuy (QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint);
			return;
		}
        
		// The waiting notice covers the request; OnRecvChallengeRegionalNtf ends it.
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendChallengeRegionalRpt(_selectMapItem.mapID);
        
	}
	
	public void OnRecvChallengeRegionalNtf(torvaro.CaChallengeRegionalNtf data)
	{
		// The notice ends first, so it also closes on error replies.
		InterfaceManager.Instance.EndNoticeWaiting ();
		
		if (data.errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode (data.errcode);
			return ;
		}
		
		if (_selectMapItem == null)
		{
			return;
		}
		
		BattleManager.Instance.setRegional(data.regional_id);

		RegionalMapInfo mapInfo = _selectMapItem.mapInfo;
		// A map whose Record guide is not yet finished either hands over to the tutorial when the
		// guide type is 7, returning before any scene load, or marks the guide finished and sends
		// SendSaveCustomDataRpt with 1 and the guide ID.
		if (mapInfo != null && mapInfo.Record > 0 && !TutorialManager.Instance.isFinishGuide (mapInfo.Record))
		{
			GuideInfo guideInfo = GameConfig.Instance.GetGuideInfo (mapInfo.Record);
			if (guideInfo != null && guideInfo.GuideType == 7)
			{
				TutorialManager.CutsceneToBattle = true;
				TutorialManager.Instance.StartGuide (mapInfo.Record);
				return;
			}
			else
			{
				TutorialManager.Instance.finishGuideID = mapInfo.Record;
				NetMsg.SendSaveCustomDataRpt(1, mapInfo.Record);
			}
		}
		

		// The ready scene loads directly, after the reinforcements are removed, when CheckManager
		// reports no reinforcement UI for this regional or the battle mode is PVP.
		if (!CheckManager.Instance.checkShowReinUI(data.regional_id)||BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP)
		{
			//清理援军
			FriendManager.Instance.removeReinforcements();
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready);
		}
		else
		{
			// An entry counts as present when its name is non-null; when none of the three is
			// present, the same direct path is taken.
			if (data.reinforcements1.name == null && data.reinforcements2.name == null && data.reinforcements3.name == null)
			{
				FriendManager.Instance.removeReinforcements();
				SceneManager.Instance.LoadScene (SceneDefine.Scene_Ready);
			}
			else
			{
				//检查引导
				TutorialManager.Instance.checkReinGuide(_selectMapItem.mapID);
				// The reinforcements prefab is placed under this screen's parent at z -60. Its
				// list is cleared and then filled with up to three converted entries.
				Transform trans =   (UnityEngine.Object.Instantiate (_reinforcements) as GameObject).transform;
				trans.parent = base.transform.parent;
				trans.localPosition = new Vector3(0,0,-60);
				trans.localScale = new Vector3 (1, 1, 1);
				ReinforcementsUIModels get = trans.GetComponentInChildren<ReinforcementsUIModels>();
				if(get!=null)
				{
					get.clearReinforcements();
					if(data.reinforcements1.name!=null)
						get.addReinforcements(Util.ConvertReinforcements(data.reinforcements1));
					
					if(data.reinforcements2.name!=null)
						get.addReinforcements(Util.ConvertReinforcements(data.reinforcements2));
					
					if(data.reinforcements3.name!=null)
						get.addReinforcements(Util.ConvertReinforcements(data.reinforcements3));
				}
			}
		}
	}

	public void FriendDlg(MsgBoxResult result)
	{
		// Only OK sends the friend request. Either answer clears the stored helper and then shows
		// the finish talk.
		if(result==MsgBoxResult.MsgBoxResult_OK)
		{
			Reinforcements reinforcements = FriendManager.Instance.getReinforcements ();
			NetMsg.SendAddFriendRpt (reinforcements.simplePlayer.Name);
		}
		FriendManager.Instance.setReinforcements (null);
		ShowTalk ();
	}

	public void ShowTalk ()
	{
		// checkPlayNewRegionalFinishTalk supplies a regional map ID. When config resolves it,
		// TalkUI plays that map's TalkEnd with no callback.
		RegionalMapInfo regionalMapInfo = GameConfig.Instance.GetRegionalMapInfo (BattleManager.Instance.checkPlayNewRegionalFinishTalk ());
		
		if (regionalMapInfo != null)
		{
			GameObject obj = InterfaceManager.Instance.LoadUI ("TalkUI",0);
			CTalkUI talk = obj.GetComponent<CTalkUI> ();
			obj.transform.localPosition = new Vector3 (0, 0, -220);
			obj.transform.localScale = new Vector3 (1, 1, 1);
			talk.Init (regionalMapInfo.TalkEnd, null, true);
		}
	}
	
	private void adjustViewCameraPos ()
	{
		// 聚焦处理
		if (_dragViewCamera != null && _selectMapItem != null)
		{
			Vector3 posSelectMap = _selectMapItem.transform.position;
			Vector3 posViewCamera = _dragViewCamera.transform.position;
			
			UIViewport viewport = _dragViewCamera.GetComponent<UIViewport> ();
			// Viewport width in world units, measured from topLeft to bottomRight.
			float horizontal = viewport.bottomRight.transform.position.x - viewport.topLeft.transform.position.x;
			
			// The camera recenters on the selection only when the selection lies more than half a
			// width away on x. With a width of 4, an offset of 3 recenters the camera and an
			// offset of 1.5 does not.
			if (Mathf.Abs (posViewCamera.x - posSelectMap.x) > horizontal/2)
			{
				posViewCamera.x = posSelectMap.x;
				_dragViewCamera.transform.position = posViewCamera;
				
				_dragViewCamera.Reset ();
				_dragViewCamera.Scroll (0.001f);
			}
		}
	}
	
	public void OnClick_Vitality ()
	{
		
	}
	
	private void initializeUIFX()
	{
		if (_vitality != null)
		{
			// The animation lives on the vitality label's parent. stopVitalityAni switches its
			// wrap mode to Once instead of stopping the clip.
			ani = _vitality.transform.parent.GetComponent<Animation>();
		}
	}
	
	private void playVitalityAni()
	{
		if (ani != null)
		{
			ani.wrapMode = UnityEngine.WrapMode.Loop;
			ani.Play("vitality_notice");
		}
	}
	
	private void stopVitalityAni()
	{
		if (ani != null)
		{
			ani.wrapMode = UnityEngine.WrapMode.Once;
		}
	}
 
}
