/*
 * Fills one row of the achievement list and handles its button. ShowAchievement reads progress and
 * claim state from the player's achievement data and picks one of four looks: finished marker,
 * claim button, go-to button or grey button. It then shows either item rewards or up to two
 * currency rewards. OnGetAwardButtonClick either sends the claim to the server and shows a waiting
 * notice, or loads the scene set on the achievement, with unlock checks for stage and challenge
 * scenes. Refresh re-runs ShowAchievement with the stored info, so it only works after a first
 * ShowAchievement call.
 */
using UnityEngine;

public class AchievementRecordUI : MonoBehaviour
{
    public UILabel        WidgetName;
    public UILabel        WidgetProgress;
    public UILabel        Widget1;
    public UILabel        Widget2;
    public UISprite       WidgetIcon1;
    public UISprite       WidgetIcon2;

	public UISprite    	  _buttonGetAward;
	public UISprite    	  _buttonSprText;
    public BoxCollider    _buttonCollider;

    public GameObject     GoldWidgets;
    public GameObject     ButtonGetAward;
    public GameObject     WidgetFinished;

    public SimpleItemControl  _control1;
    public SimpleItemControl  _control2;

    /// <summary>
    /// Set by ShowAchievement. Refresh skips a null value, but OnGetAwardButtonClick reads it
    /// unchecked, so clicks are expected only after the row has been shown.
    /// </summary>
    private AchievementInfo mAchievementInfo = null;

    // Button sprites as set up in the prefab, kept so a reused row can show them again.
    private string mAwardButtonSprite = null;
    private string mAwardTextSprite = null;

	
	/// <summary>
	/// AchievementUI matches server updates to rows by this entry's ID.
	/// </summary>
	public AchievementInfo AchievementInfo
	{
		get{ 
			return mAchievementInfo;
		}
	}
	
	
	void Start ()
    {
	}
	
	void Update ()
    {
	}

    /// <summary>
    /// The button sprite names are saved only on the first call, before any branch below overwrites
    /// them. Later calls on the same row can then restore the claim look after a go-to or grey
    /// state has replaced it.
    /// </summary>
    public void ShowAchievement(AchievementInfo info)
    {
        mAchievementInfo = info;

        if (mAwardButtonSprite == null)
        {
            mAwardButtonSprite = _buttonGetAward.spriteName;
            mAwardTextSprite = _buttonSprText.spriteName;
        }

        int n1 = 0;
        int n2 = 0;

		// If the schedule lookup fails, the row shows 0/1. Otherwise the first out value is capped
		// by the second, so 7 and 5 show as 5/5.
		bool b = Player.Instance.PlayerAchievement.AchievementSchedule(info.ID,out n1,out n2);
		if(!b){
			WidgetProgress.text = "0/1";
		}else{
			WidgetProgress.text = Mathf.Min(n1,n2) + "/" + n2;
		}
        WidgetName.text = info.Desp;


        // Both state widgets are hidden first, so that the branch taken below alone decides which
        // one is visible on a reused row.
        ButtonGetAward.SetActiveRecursively(false);
        WidgetFinished.SetActiveRecursively(false);

        // A claimed entry shows only the finished marker, and its button stays hidden.
        if(Player.Instance.PlayerAchievement.IsComplete(info))
        {
			_buttonCollider.enabled = false;
            WidgetFinished.SetActiveRecursively(true);
        }
        else
        {

			// When the entry can be claimed, the prefab sprites saved on the first call are
			// restored and clicks are enabled.
			if(Player.Instance.PlayerAchievement.CanComplete(info))
            {
                ButtonGetAward.SetActiveRecursively(true);
                _buttonGetAward.spriteName = mAwardButtonSprite;
                _buttonSprText.spriteName = mAwardTextSprite;
                _buttonCollider.enabled = true;
            }
            else
            {
                ButtonGetAward.SetActiveRecursively(true);

                // When the entry cannot be claimed yet and has a target scene, the button becomes
                // a go-to button and stays clickable. When the target is -1, the button turns grey
                // and clicks are disabled.
                if (info.SceneInterface != -1)//跳转到
				{
					_buttonGetAward.spriteName = "yellow_Button";
					_buttonSprText.spriteName = "qianwang";
					_buttonCollider.enabled = true;
				}
				else
				{
					_buttonGetAward.spriteName = "Grey_Button";
					_buttonCollider.enabled = false;
				}

            }

        }



        // Any positive Item1Count selects the item layout. Otherwise the currency layout is used,
        // even when Item2 is set.
        if (info.Item1Count > 0)
        {
            ShowItemAward(info);
        }
        else
        {
            ShowGoldAward(info);
        }

    }

    /// <summary>
    /// The claim check comes first, so a claimable entry is always sent to the server even when it
    /// also has a target scene. AchievementUI.OnAchievementUpdateNotify ends the waiting notice and
    /// refreshes this row. When the entry is not claimable and its SceneInterface is -1, a click
    /// does nothing.
    /// </summary>
    public void OnGetAwardButtonClick()
    {

        if (Player.Instance.PlayerAchievement.CanComplete(mAchievementInfo))
        {
            // 直接领取 媒体成就
            NetMsg.SendGetAchievementRewardRpt(mAchievementInfo.ID);
            InterfaceManager.Instance.NoticeWaiting(0.2f);
        }
        else//跳转
		{
			if(mAchievementInfo.SceneInterface != -1)
			{
                // For a stage target, Param1 is read as a regional map ID, and the world map it
                // belongs to must be reachable before the map selection scene loads.
                if (mAchievementInfo.SceneInterface == (int)SceneDefine.Scene_Stage)//战斗
				{
					int mapid = mAchievementInfo.Param1;
					// PVE mode and normal difficulty are set first. Once the checks pass, the
					// difficulty is overwritten with the world map's own value.
					BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
					BattleManager.Instance.setGameDifficulty(GameDifficulty.GameDifficulty_Normal);
					
					RegionalMapInfo rminfo =  GameConfig.Instance.GetRegionalMapInfo(mapid);
					// When there is no regional map entry, the newest unlocked normal world map is
					// used instead, and no unlock check runs.
					if(rminfo != null)
					{
						WorldMapInfo wminfo = GameConfig.Instance.GetWorldMapInfo(rminfo.WorldMapID);
						
						if(wminfo == null)
						{
                            InterfaceManager.Instance.NoticeMessage((int)NoticeMSGConstant.NoticeMSG8422);
							return;
						}

                        // A normal-difficulty world map is entered only if the map returned by
                        // GetNormalWorldMap for it has been completed. Any other difficulty only
                        // needs the world map itself to be unlocked. Every failure shows the same
                        // notice and loads nothing.
                        if (wminfo.Difficulty == (int)GameDifficulty.GameDifficulty_Normal)
						{
                            int normalmapid = GameConfig.Instance.GetNormalWorldMap(wminfo.ID);
                            if (!Player.Instance.isCompletedWorldMap(normalmapid))
							{
                                InterfaceManager.Instance.NoticeMessage((int)NoticeMSGConstant.NoticeMSG8422);
								return;
							}
						}
						else
						{
							if(!Player.Instance.isUnlockWorldMap(wminfo.ID))
							{
                                InterfaceManager.Instance.NoticeMessage((int)NoticeMSGConstant.NoticeMSG8422);
								return;
							}
						}
						
						
						BattleManager.Instance.setGameDifficulty((GameDifficulty)wminfo.Difficulty);
						Player.Instance.currentWorldMapID = wminfo.ID;
					}
					else
					{
                        mapid = Player.Instance.getNewUnlockWorldMapID(GameDifficulty.GameDifficulty_Normal);
						Player.Instance.currentWorldMapID = mapid;
					}
				   
					SceneManager.Instance.LoadScene(SceneDefine.Scene_SelectMap);
				}
                else if (mAchievementInfo.SceneInterface == (int)SceneDefine.Scene_Property)//属性
                {
                    // Type Ach_3 also sets the static CURR_PAGE on PropertyUI to the upgrade page
                    // before the scene loads.
                    if (mAchievementInfo.Type == (int)AchTableType.Ach_3)  //收武成就，进入司马懿升级界面
                    {
                        PropertyUI.CURR_PAGE = General_Page.General_Upgarde;
                    }                         
                    SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
                }
                else if (mAchievementInfo.SceneInterface == (int)SceneDefine.Scene_Challenge)//五军决战
                {
                    // The challenge scene is blocked with a notice until TutorialManager reports
                    // its system function as open.
                    if (!TutorialManager.Instance.isOpenSysFunction(SysFunctions.PVE_Challenge))
                    {
                        InterfaceManager.Instance.NoticeMessage((int)NoticeMSGConstant.NoticeMSG8421);
                        return;
                    }
                    SceneManager.Instance.LoadScene(SceneDefine.Scene_Challenge);
                }
				else
				{
					// Any other scene value is cast straight to SceneDefine and loaded with no
					// checks.
					SceneManager.Instance.LoadScene((SceneDefine)mAchievementInfo.SceneInterface);
				}

			}
		}
        
    }

    /// <summary>
    /// 要求所有成就重新检测条件
    /// </summary>
    public void Refresh()
    {
        // Does nothing before the first ShowAchievement call.
        if (mAchievementInfo != null)
        {
            ShowAchievement(mAchievementInfo);
        }
    }

    /// <summary>
    /// 显示道具奖励
    /// </summary>
    /// <param name="info"></param>
    private void ShowItemAward(AchievementInfo info)
    {
        // The two item slots are set independently, and an ID of 0 hides its slot.
        GoldWidgets.SetActiveRecursively(false);
       
        if (info.Item1ID != 0)
        {
            _control1.gameObject.SetActiveRecursively(true);
            _control1.setItem(info.Item1ID, info.Item1Level, info.Item1Count);
        }
        else
        {
            _control1.gameObject.SetActiveRecursively(false);
        }

        if (info.Item2ID != 0)
        {
            _control2.gameObject.SetActiveRecursively(true);
            _control2.setItem(info.Item2ID, info.Item2Level, info.Item2Count);
        }
        else
        {
            _control2.gameObject.SetActiveRecursively(false);
        }

       
    }

    
    /// <summary>
    /// 显示金币奖励
    /// </summary>
    /// <param name="info"></param>
    private void ShowGoldAward(AchievementInfo info)
    {
        // All four currency widgets are switched on first. The ones left unused are hidden at the
        // end, depending on which slots were filled.
        _control1.gameObject.SetActiveRecursively(false);
        _control2.gameObject.SetActiveRecursively(false);
        GoldWidgets.SetActiveRecursively(true);
        WidgetIcon1.gameObject.SetActiveRecursively(true);
        Widget1.gameObject.SetActiveRecursively(true);
        WidgetIcon2.gameObject.SetActiveRecursively(true);
        Widget2.gameObject.SetActiveRecursively(true);


        // The two flags record which display slots are taken. Currencies are tried in a fixed
        // order (gold, ingot, action point, crystal), and each positive amount goes to the first
        // free slot; a third or fourth positive amount is not shown. Example: Ingot 50 and Crystal
        // 10 with no gold put ingot in slot one and crystal in slot two.
        bool n1 = false;
        bool n2 = false;

        if (info.Gold > 0)
        {
            // Gold is checked first, so when it is positive it always takes slot one.
            if (n1==false)
            {
                n1 = true;
                // Slot one formats amounts with ToFormatMoney, except action points. Slot two
                // always shows the plain number.
                Widget1.text = GameUtility.Util.ToFormatMoney(info.Gold);
                GameUtility.Util.setUISpriteImage(WidgetIcon1, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconGold));
				
				// The icon scale is set for each currency every time, so a reused widget never
				// keeps the size of the previous icon.
				WidgetIcon1.gameObject.transform.localScale = new Vector3(25,28,1);
            }
            else if (n2==false)
            {
                n2 = true;
                Widget2.text = info.Gold.ToString();
                GameUtility.Util.setUISpriteImage(WidgetIcon2, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconGold));
				
				WidgetIcon2.gameObject.transform.localScale = new Vector3(25,28,1);
            }
        }

        if (info.Ingot > 0)
        {
            if (n1 == false)
            {
                n1 = true;
                Widget1.text = GameUtility.Util.ToFormatMoney(info.Ingot);
                GameUtility.Util.setUISpriteImage(WidgetIcon1, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconSilver));
				
				WidgetIcon1.gameObject.transform.localScale = new Vector3(30,22,1);
            }
            else if (n2 == false)
            {
                n2 = true;
                Widget2.text = info.Ingot.ToString();
                GameUtility.Util.setUISpriteImage(WidgetIcon2, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconSilver));
				
				WidgetIcon2.gameObject.transform.localScale = new Vector3(30,22,1);
            }
        }

        if (info.ActionPoint > 0)
        {
            if (n1 == false)
            {
                n1 = true;
                Widget1.text = info.ActionPoint.ToString();
                GameUtility.Util.setUISpriteImage(WidgetIcon1, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconActionPoint));
				WidgetIcon1.gameObject.transform.localScale = new Vector3(34,39,1);
            }
            else if (n2 == false)
            {
                n2 = true;
                Widget2.text = info.ActionPoint.ToString();
                GameUtility.Util.setUISpriteImage(WidgetIcon2, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconActionPoint));
				WidgetIcon2.gameObject.transform.localScale = new Vector3(34,39,1);
            }
        }

        if (info.Crystal > 0)
        {
            if (n1 == false)
            {
                n1 = true;
                Widget1.text = GameUtility.Util.ToFormatMoney(info.Crystal);
                GameUtility.Util.setUISpriteImage(WidgetIcon1, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconCrystal));
				WidgetIcon1.gameObject.transform.localScale = new Vector3(22,28,1);
            }
            else if (n2 == false)
            {
                n2 = true;
                Widget2.text = info.Crystal.ToString();
                GameUtility.Util.setUISpriteImage(WidgetIcon2, GameConfig.Instance.GetGloableString((int)GloableInfoConstant.IconCrystal));
				WidgetIcon2.gameObject.transform.localScale = new Vector3(22,28,1);
            }
        }

        // Empty slots are hidden. With no positive currency at all, both slots are hidden and the
        // row shows no reward.
        if (n1 == false)
        {
            WidgetIcon1.gameObject.SetActiveRecursively(false);
            Widget1.gameObject.SetActiveRecursively(false);
        }
        if (n2 == false)
        {
            WidgetIcon2.gameObject.SetActiveRecursively(false);
            Widget2.gameObject.SetActiveRecursively(false);
        }
    }

	
	
}
