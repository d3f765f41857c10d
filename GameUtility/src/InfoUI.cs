/*
 * Drives the main hub screen. On Awake it indexes every child NGUIExtraControl by GameObject name
 * into m_controlList, registers itself with InterfaceManager and sets PVE normal as the battle
 * mode. On Start it fills the resource labels from Player and shows or hides feature buttons
 * according to TutorialManager. Each frame, Update toggles the tip sprites on the manor, activity
 * and recruit buttons. Click handlers mostly just load a scene; the expedition and social ones
 * first pass isBtnResponseClick, which blocks clicks while the button panels are folded away or
 * animating, with m_bSwithOpen recording the fold state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class InfoUI : BaseUI
{
    #region 界面元素
        
    //NGUIExtraControl
    private const string STR_BTN_GENERALS      = "BtnGenerals";           //武将列表
    private const string STR_BTN_GENERAL_UPGRADE       = "BtnGeneralUpgrade";       //武将升级
    private const string STR_BTN_GENERAL_STAR       = "BtnGeneralStar";       //武将升星
    private const string STR_BTN_GENERAL_SELL       = "BtnGeneralSell";       //武将出售
    private const string STR_BTN_CHALLENGE     = "BtnChallenge";      //挑战
    private const string STR_BTN_EXPEDITION_ELITE = "BtnExpedition_Elite"; //出征
    private const string STR_BTN_EXPEDITION    = "BtnExpedition";     //出征
    private const string STR_BTN_ARENA         = "BtnArena";          //比武场
    private const string STR_BTN_MAJESTIC      = "BtnMajestic";       //群英会
    private const string STR_BTN_MANOR         = "BtnManor";        //藏宝阁
    private const string STR_BTN_FRIEND        = "BtnFriend";        //好友
    private const string STR_BTN_RECRUIT       = "BtnRecruit";        //武将招募
    private const string STR_BTN_ACTIVITY	   = "BtnActivity"; 	   //活动
    private const string STR_BTN_SHOP	       = "BtnShop"; 	   //商店
    private const string STR_BTN_ACHIEVEMENT	   = "BtnAchievement"; 	   //成就
    private const string STR_BTN_RECHARGE	   = "BtnFirstRecharge"; 	   //首冲
    //UILabel
    public  UILabel            _labGenerals;          //武将数量
    public  UILabel            _labMoney;             //银币数量
    public  UILabel            _labIngot;             //元宝数量
    public  UILabel            _labVitality;          //体力数量
    public  UILabel            _labExploit;           //功勋
    public  UILabel            _labCrystal;           //水晶数量
    
    public  UILabel            _labName;              //主公名字
    public  UILabel            _labVIP;              //VIP信息
    /// <summary>
    /// fillAmount is the fraction of the current level's experience gained, e.g. 30 of 120 gives
    /// 0.25.
    /// </summary>
    public  UIFilledSprite     _sprExp;               //主公经験值提示
    public  GameObject         _vipUI;                //VIP UI预设
    //动画
    public TweenRotation    _btnSwitch;     //两组功能按钮的开关
    public TweenPosition    _leftButtons;   //左侧功能按钮（出征，游戏退出等）
    public TweenPosition    _topButtons;    //上方的功能按钮（武将列表，武将招募等）
    //开始
    public Transform _tranWorld;
    
    
    
    //控件列表
    private Dictionary<string, NGUIExtraControl> m_controlList;   //NGUI上所有组件列表
    /// <summary>
    /// True while the panels are unfolded; only BtnSwtichOnClick flips it.
    /// </summary>
    private bool m_bSwithOpen = true;   //是否打开了游戏功能按钮
    #endregion
    
    #region Unity Callback

    public override void Awake()
    {
        base.Awake();
        
        //初始化控件列表
		m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] ctrls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl c in ctrls)
        {
            // Keyed by GameObject name, so when two controls share a name only the one found last
            // stays in the dictionary.
            m_controlList[c.name] = c;
        }
        
        // Publishes this instance on the InterfaceManager singleton so code outside this class can
        // reach the hub screen, for example to call the public updatePlayerStatus.
        InterfaceManager.Instance.infoUI = this;
        
        //缺省boss出征方案
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
        BattleManager.Instance.setGameDifficulty(GameDifficulty.GameDifficulty_Normal);
    }
    
    public override void Start()
    {
        base.Start();
        
        updatePlayerStatus();   //根据当前角色信息更新各个界面信息
        
        if(_btnSwitch != null)
        {
            // Sample(0, false) snaps each tween to its starting pose, and disabling it stops it
            // playing on its own, so the panels start unfolded to match m_bSwithOpen being true.
            _btnSwitch.Sample(0, false);
            _btnSwitch.enabled = false;
        }
        
        if(_leftButtons != null)
        {
            _leftButtons.Sample(0, false);
            _leftButtons.enabled = false;
        }
        
        if(_topButtons != null)
        {
            _topButtons.Sample(0, false);
            _topButtons.enabled = false;
        }
        
        // Must run after Awake has filled m_controlList, because getFunctionObject reads from it.
        updateSysFunction();
        
        UpdateAchievementTip();
          
        GameUtility.Util.Log("进入大厅界面.");
    }
    
    public override void SecondUpdate()
    {
        base.SecondUpdate();
    }
    
    public void OnClick_VIP()
    {
        GameUtility.Util.Log("打开VIP界面.");

        // The prefab copy is parented to this screen's parent rather than to this screen, with
        // unit scale and a local z of -100.
        Transform tran = ((GameObject)Object.Instantiate(_vipUI, Vector3.zero, Quaternion.identity)).transform;
        tran.parent = transform.parent;
        tran.localScale = Vector3.one;
        tran.localPosition = new Vector3(0, 0, -100);
    }
    
    public void OnClick_AddIngot()
    {
        // Loads the same scene as BtnRechargeOnClick.
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }
    
    /// <summary>
    /// Reads every value from Player.Instance on each call, so it can be called again whenever
    /// those values change; any label not assigned in the inspector is skipped.
    /// </summary>
    public void updatePlayerStatus()
    {
        if (_labVitality != null)
        {
            _labVitality.text = Player.Instance.actionPoint.ToString();
        }

        if (_labMoney != null)
        {
            _labMoney.text = Player.Instance.formatMoney;
        }
        if (_labGenerals != null)
        {
            _labGenerals.text = "Lv"+Player.Instance.level.ToString();
        }

        if (_labIngot != null)
        {
            _labIngot.text = Player.Instance.formatCash;
        }

        if (_labExploit != null)
        {
            _labExploit.text =  Player.Instance.exploit.ToString();
        }

        if (_labCrystal != null)
        {
            _labCrystal.text = Player.Instance.formatCrystal;
        }

        if (_labName != null)
        {
            _labName.text = Player.Instance.name;
        }

        if (_sprExp != null)
        {
            _sprExp.fillAmount = (float)Player.Instance.getLevelExp() / (float)Player.Instance.getLevelMaxExp();
        }
        
        if (_labVIP != null)
        {
            _labVIP.text = "VIP" + Player.Instance.vipLevel;
        }
    }
    
    public UISprite GetTipSpr(Transform tran)
    {
        // Returns the first sprite whose GameObject is named TipSpr anywhere under tran, including
        // tran itself, or null when there is none.
        UISprite[] sprArr = tran.GetComponentsInChildren<UISprite>();
        foreach(UISprite item in sprArr)
        {
            if(item.transform.name == "TipSpr")
            {
                return item;
            }
        }
        return null;
    }
    
    public override void Update()
    {
        // The hierarchy of each button is searched for its tip sprite again on every frame, so
        // each tip follows its manager's state with at most one frame of delay.
        base.Update();
        
        //判断藏经阁奖励领取情况
       
        if(Player.Instance.playerManor.IsShowTip)
        {
            UISprite tipSpr = GetTipSpr(getFunctionObject(SysFunctions.ManorMap).transform);
            if(tipSpr != null)
            {
                tipSpr.enabled = true;
            }
        }
        else
        {
            UISprite tipSpr = GetTipSpr(getFunctionObject(SysFunctions.ManorMap).transform);
            if(tipSpr != null)
            {
                tipSpr.enabled = false;
            }
        }
        
        //判断活动状态
        if(ActivityManager.Instance.CheckActivityOpen())
        {
            // Throws if no child named BtnActivity was indexed in Awake.
            UISprite tipSpr = GetTipSpr(m_controlList[STR_BTN_ACTIVITY].transform);
            if(tipSpr != null)
            {
                tipSpr.enabled = true;
            }
        }
        else
        {
            UISprite tipSpr = GetTipSpr(m_controlList[STR_BTN_ACTIVITY].transform);
            if(tipSpr != null)
            {
                tipSpr.enabled = false;
            }
        }
        
        //判断招募情况
        if(IsFree(RecruitTypes.Free) == 0||IsFree(RecruitTypes.Heavily) == 0||IsFree(RecruitTypes.Treat) == 0)
        {
            // The recruit tip is shown only when at least one of the three recruit types is free
            // right now and this regional map is completed; in every other case it is hidden.
            if(Player.Instance.isCompletedRegionialMap(1001006))
            {
                UISprite tipSpr = GetTipSpr(getFunctionObject(SysFunctions.General_Recruit).transform); 
                if(tipSpr != null)
                {
                    tipSpr.enabled = true;
                }
            }
            else
            {
                UISprite tipSpr = GetTipSpr(getFunctionObject(SysFunctions.General_Recruit).transform);
                 if(tipSpr != null)
                {
                    tipSpr.enabled = false;
                }
            }
        }
        else
        {
            UISprite tipSpr = GetTipSpr(getFunctionObject(SysFunctions.General_Recruit).transform);
            if(tipSpr != null)
            {
                tipSpr.enabled = false;
            }
        }
    }
    
    //判断免费招募在哪一个时间显示slot
    public int IsFree(RecruitTypes type)
    {
        // Worked cases: a free count of 2 with timer 0 returns 0 (free now); a free count of 2
        // with timer 300 returns 300 (still waiting); a free count of 0 with LimitCount 5 returns
        // -1 (none left). A LimitCount of zero or less lets the timer alone decide.
        if (Player.Instance.getFreeRecruitCount(type) > 0 || GameConfig.Instance.GetRecruitInfo(type).LimitCount <= 0)
        {
            if (Player.Instance.getFreeRecruitTime(type) <= 0)
            {
                return 0;
            }
            return Player.Instance.getFreeRecruitTime(type);
        }
        else return -1;
    }
    
    public void UpdateAchievementTip()
    {
        // Called only from Start, not from Update, so the achievement tip changes only when this
        // method is called again.
        if(Player.Instance.PlayerAchievement.IsShowTip)
        {
            UISprite tipSpr = GetTipSpr(m_controlList[STR_BTN_ACHIEVEMENT].transform);
            if(tipSpr != null)
            {
                tipSpr.enabled = true;
            }
        }
        else
        {
            UISprite tipSpr = GetTipSpr(m_controlList[STR_BTN_ACHIEVEMENT].transform);
            if(tipSpr != null)
            {
                tipSpr.enabled = false;
            }
        }
    }

    #endregion
    
    
    //判断按钮响应条件
    private bool isBtnResponseClick()
    {
        // Clicks are ignored while the panels are folded away.
        if (m_bSwithOpen == false)
        {
            return false;
        }

        // Play enables the left tween, so while it is still enabled the fold or unfold animation
        // is treated as running and clicks are rejected too.
        if (_leftButtons != null && _leftButtons.enabled)
        {
            return false;
        }

        return true;
    }
    
    //成就
    public void OnClick_Achievement()
    {
        GameUtility.Util.Log("打开成就界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Achievement);
    }
    
    //充值
    public void BtnRechargeOnClick()
    {
        GameUtility.Util.Log("打开充值界面.");
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }
    
    public void BtnActivityOnClick(GameObject sender)
    {
        GameUtility.Util.Log("打开活动界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity);
    }
    
    //打开帮助面板
    public void BtnOpenHelper()
    {
        // The network user id is appended as the last query parameter of the help page address.
        string strUser = NetworkManager.Instance.userid;
        Application.OpenURL("http://help.example/default.aspx?gm=YOUR_GAME_ID&source=040002&user="+strUser);
    }
    
    //武将招募响应
    public void BtnRecruitOnClick()
    {
        GameUtility.Util.Log("打开英雄招募界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralRecruit);
    }
    
    //武将出售响应
    public void BtnGeneralSellOnClick()
    {
        GameUtility.Util.Log("打开武将出售界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralSell);
    }
    
    //武将升级响应
    public void BtnGeneralUpgradeOnClick()
    {
        GameUtility.Util.Log("打开武将升级界面.");
        // PropertyUI reads this static page when its scene opens; BtnGeneralsOnClick loads the
        // same scene without setting it, so that scene opens on whatever page was set last.
        PropertyUI.CURR_PAGE = General_Page.General_Upgarde;
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
    }
    
    //武将升星响应
    public void BtnGeneralStarOnClick()
    {
        GameUtility.Util.Log("打开武将升星界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralStar);
    }
    
    //同一武将响应
    public void BtnGeneralsOnClick()
    {
        GameUtility.Util.Log("打开点将台界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
    }
    
    public void BtnExpeditionOnClick()          //PVE Normal模式出征
    {
        // The expedition and social handlers are gated by isBtnResponseClick; the general,
        // recruit, activity and achievement handlers are not.
        if ( !isBtnResponseClick()) return;
            
        GameUtility.Util.Log("PVE普通模式出征.");
        
        // Leaves the hub unchanged when CheckManager rejects the active general.
        if (!CheckManager.Instance.CheckActiveGeneral())
        {
            return;
        }
        
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
        BattleManager.Instance.setGameDifficulty(GameDifficulty.GameDifficulty_Normal);
        
        ShowLeaveAnimation();
    }
    
    public void ShowLeaveAnimation()
    {
        // The map id is reset to zero just before the test, so the branch taken loads the big map
        // scene with a 0.65 black fade.
        Player.Instance.currentWorldMapID = 0;
        if(Player.Instance.currentWorldMapID != 0)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_SelectMap, SceneEffect.SceneEffect_FadeInOut_Black, 0.65f);
        }else
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_BigMap, SceneEffect.SceneEffect_FadeInOut_Black, 0.65f);
        }
        // While the scene fades out, _tranWorld is scaled up to 8 times over 0.8 seconds; on
        // completion iTween calls AnimationOk on this GameObject, which does nothing.
        Hashtable hash = new Hashtable();
            hash.Add("scale", new Vector3(8,8,0.01f));
            hash.Add("time", 0.8f);
            hash.Add("islocal", true);
            hash.Add("oncomplete", "AnimationOk");
            hash.Add("oncompletetarget", this.gameObject);
            hash.Add("easytype",iTween.EaseType.easeInOutSine);
            iTween.ScaleTo(_tranWorld.gameObject,hash);
    }
    
    public void AnimationOk()
    {
    }
    
    public void BtnExpeditionEliteOnClickClear()//欲从PVE精英模式出征直接进入有通过副本地图
    {
        // BtnExpeditionEliteOnClick also zeroes the map id, so this path and a plain elite click
        // end on the same scene.
        Player.Instance.currentWorldMapID = 0;
        BtnExpeditionEliteOnClick();
    }
    
    public void BtnExpeditionEliteOnClick()    //PVE Elite模式出征
    {
        if ( !isBtnResponseClick()) return;
        
        GameUtility.Util.Log("PVE模式模式出征.");
        
        if (!CheckManager.Instance.CheckActiveGeneral())
        {
            return;
        }
        
        // Unlike the normal expedition, the elite path loads its scene with no fade effect and no
        // scale animation.
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
        BattleManager.Instance.setGameDifficulty(GameDifficulty.GameDifficulty_Elite);
        
        Player.Instance.currentWorldMapID = 0;
        if(Player.Instance.currentWorldMapID != 0)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_SelectMap);
        }else
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_BigMap);
        }
    }
    
    public void BtnFriendOnClick()       //Friend按钮响应
    {
        if ( !isBtnResponseClick()) return;
        
        GameUtility.Util.Log("打开好友界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Friend);
    }
    
    public void BtnManorOnClick()       //Manor（藏宝阁）按钮响应
    {
        if ( !isBtnResponseClick()) return;
        
        GameUtility.Util.Log("打开封地界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Manor);
    }
    
    public void BtnMajesticOnClick(GameObject sender)   //群英会按钮响应
    {
        if ( !isBtnResponseClick()) return;
        
        GameUtility.Util.Log("打开群英会界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Ladder);
    }
    
    public void BtnArenaOnClick()   //藏书阁按钮响应
    {
        if ( !isBtnResponseClick()) return;
        
        GameUtility.Util.Log("打开藏书阁界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Compose);   
    }
    
    public void BtnShopOnClick()    //商店按钮响应
    {
        if ( !isBtnResponseClick()) return;
        
        GameUtility.Util.Log("打开商城界面.");
        
        SceneManager.Instance.LoadScene(SceneDefine.Scene_CashShop);   
    }
    
    public void BtnChallengeOnClick(GameObject sender)  //挑战按钮响应
    {
        if ( !isBtnResponseClick()) return;
        
        GameUtility.Util.Log("打开挑战界面.");

        SceneManager.Instance.LoadScene(SceneDefine.Scene_Challenge);
    }
    
    public void BtnSwtichOnClick()  //功能按钮响应
    {
        // The flag is flipped before playing: when folding it becomes false and the tweens play
        // forward; when unfolding they play in reverse, back to the pose set in Start.
        m_bSwithOpen = !m_bSwithOpen;

        if (_btnSwitch != null)
        {
            _btnSwitch.Play(!m_bSwithOpen);
        }
        if (_leftButtons != null)
        {
            _leftButtons.Play(!m_bSwithOpen);
        }
        if (_topButtons != null)
        {
            _topButtons.Play(!m_bSwithOpen);
        }
    }
    
    public void BtnExitOnClick()    //退出游戏按钮响应
    {
        Application.Quit();
    }
    
    //显示按钮GameObject
    public GameObject getFunctionObject(SysFunctions fun)
    {
        // Maps a feature to its button; PVE_Normal, PVE_Elite and any value not listed return
        // null, which makes updateSysFunction skip them.
        GameObject obj = null;
        switch(fun)
        {
            case SysFunctions.PVE_Normal:
            obj = null;
            break;
            
            case SysFunctions.PVE_Elite:
            obj = null;
            break;
            
            case SysFunctions.PVE_Challenge:
            obj = m_controlList[STR_BTN_CHALLENGE].gameObject;
            break;
            
            case SysFunctions.PVP_Mode:
            obj = m_controlList[STR_BTN_MAJESTIC].gameObject;
            break;
            
            case SysFunctions.MiliBook_Compose:
            obj = m_controlList[STR_BTN_ARENA].gameObject;
            break;
            
            case SysFunctions.ManorMap:
            obj = m_controlList[STR_BTN_MANOR].gameObject;
            break;
            
            case SysFunctions.Friend:
            obj = m_controlList[STR_BTN_FRIEND].gameObject;
            break;
            
            case SysFunctions.Activity:
            obj = m_controlList[STR_BTN_ACTIVITY].gameObject;
            break;
            
            case SysFunctions.Activity_FirstCharge:
            obj = m_controlList[STR_BTN_RECHARGE].gameObject;
            break;
            
            case SysFunctions.Achievement:
            obj = m_controlList[STR_BTN_ACHIEVEMENT].gameObject;
            break;
            
            case SysFunctions.General_Info:
            obj = m_controlList[STR_BTN_GENERALS].gameObject;
            break;
            
            case SysFunctions.General_Upgrade:
            obj = m_controlList[STR_BTN_GENERAL_UPGRADE].gameObject;
            break;
            
            case SysFunctions.General_Star:
            obj = m_controlList[STR_BTN_GENERAL_STAR].gameObject;
            break;
            
            case SysFunctions.General_Sell:
            obj = m_controlList[STR_BTN_GENERAL_SELL].gameObject;
            break;
            
            case SysFunctions.General_Recruit:
            obj = m_controlList[STR_BTN_RECRUIT].gameObject;
            break;
            
            default:
            obj = null;
            break;
        } 
        return obj;
    }
    
    //更新系统功能开闭
    public void updateSysFunction()
    {
        // Iterates every SysFunctions value in declaration order, so when two features drive the
        // same button, the one processed later decides its final visibility.
        foreach(SysFunctions fun in System.Enum.GetValues(typeof(SysFunctions)))
        {
            GameObject obj = getFunctionObject(fun);
            if(obj != null)
            {
                bool state = TutorialManager.Instance.isOpenSysFunction(fun);
                
                NGUITools.SetActive(obj, state);
                
                // The activity feature also shows or hides the friend and shop buttons, which have
                // no feature mapped to them here.
                if(obj == m_controlList[STR_BTN_ACTIVITY].gameObject)
                {
                    NGUITools.SetActive(m_controlList[STR_BTN_FRIEND].gameObject, state);
                    NGUITools.SetActive(m_controlList[STR_BTN_SHOP].gameObject, state);
                }
                
                // The recharge button is set both here from Achievement and through its own
                // Activity_FirstCharge mapping; whichever of the two comes later in the enum wins.
                if(obj == m_controlList[STR_BTN_ACHIEVEMENT].gameObject)
                {
                    NGUITools.SetActive(m_controlList[STR_BTN_RECHARGE].gameObject, state);
                }
                
                if(fun == SysFunctions.Activity_FirstCharge)
                {
                    // A first-charge count of zero selects the first-recharge background sprite;
                    // any other count selects the ordinary recharge sprite.
                    bool isFirst = ActivityManager.Instance.GetFirstChargeCount() == 0;
                    
                    Transform background = m_controlList[STR_BTN_RECHARGE].transform.FindChild("BackgroundText");
                    
                    if(background != null)
                    {
                        if(isFirst)
                        {
                            GameUtility.Util.setUISpriteImage(background.GetComponent<UISprite>(), "shouchongzi");
                        }else
                        {
                            GameUtility.Util.setUISpriteImage(background.GetComponent<UISprite>(), "chongzhi");
                        }
                    }
                }
                
            }
        }
        
        // The switch button is shown only when at least one direct child of the left or top panel
        // is still active after the loop above; if every such child was turned off, it is hidden.
        if(_btnSwitch != null)
        {
            bool state = false;
            
            if(_leftButtons != null)
            {
                foreach (Transform t in _leftButtons.transform)
                {
                    if (t.gameObject.active)
                    {
                        state = true;
                        break;
                    }
                } 
            }
            
            if(_topButtons != null)
            {
                foreach (Transform t in _topButtons.transform)
                {
                    if (t.gameObject.active)
                    {
                        state = true;
                        break;
                    }
                } 
            }
            
            // SetActiveRecursively applies the same state to every child of the switch button as
            // well.
            _btnSwitch.gameObject.SetActiveRecursively(state);
        }
    }
    
    public void OnClick_AddMoney()  //加号银币
    {
        // CashShopUI reads this static tab when its scene opens, so it must be set before
        // LoadScene.
        CashShopUI.mTable = ShopTableType.Money;
        SceneManager.Instance.LoadScene(SceneDefine.Scene_CashShop);
    }
    
    public void OnClick_AddAction()
    {
        // Opens the quick-buy dialog for action points with no callback and no extra arguments,
        // without leaving this screen.
        InterfaceManager.Instance.QuickCommonBuy(global::QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint, null, new string[0]);
    }
    
    public void OnClick_AddCry()    //加晶石
    {
        CashShopUI.mTable = ShopTableType.Crystal;
        SceneManager.Instance.LoadScene(SceneDefine.Scene_CashShop);
    }
    
  
}
