/*
 * Drives the general recruitment screen, which offers three timed draw types plus a ten-draw,
 * counts down their free-draw cooldowns, and runs each draw from click to result. A click picks
 * the sprite pair to spin and calls RecruitGeneral, which checks free status or hufu cost, sets
 * _lock and sends the draw request. The reply handlers start ShowCardAnimation, which spins random
 * portraits, calls RefreshData, opens the result view and clears _lock. RefreshData rebuilds every
 * panel from IsFree and clears _loadingLock, which keeps Update inert until it first runs.
 * _evenPumping counts the draws still owed when Success is called.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameUtility;
using System;
using UnityEngine;

public class GeneralRecruitUI : BaseUI
{
    public GeneralRecruitShowUI _showUI;                // 查看将领

    public GeneralRecruitShowMultiUI _showMultiUI;      // 查看多张将领

    public UILabel _labHufu;                            // 虎符

    public UILabel _labFreeYB;                          // 氪金 - 普通
    public UILabel _labTreatYB;                         // 氪金 - 中级人才
    public UILabel _labHeavilyYB;                       // 氪金 - 高级人才

    /// ********** 普通 ********** ///

    public GameObject _freeObjFree;                     // 免费界面
    public GameObject _freeObjIngot;                    // 收费界面

    public UILabel _labFreeTime;                        // 普通 - 时间
    public UILabel _labInFree;                          // 普通 - 免费10连抽页面

    public UISprite _sprGeneralFree1;                   // 普通 - 将领头像
    public UISprite _sprGeneralFree2;

    /// <summary>
    /// Seconds left on the basic cooldown, set by RefreshData from IsFree: positive while cooling
    /// down, 0 when free, -1 when no free uses remain; Update lowers it once a second.
    /// </summary>
    private int _freeTime;                              // 剩余时间

    public UISprite _tipFree;                           // 提示

    /// ********** 中级人才 ********** ///

    public GameObject _treatObjFree;                    // 免费
    public GameObject _treatObjIngot;                   // 收费

    public UILabel _labTreatTime;                       // 中级人才 - 时间
    public UILabel _labInTreat;                         // 中级人才 - 免费10连抽页面

    public UISprite _sprGeneralTreat1;                  // 中级人才 - 将领头像
    public UISprite _sprGeneralTreat2;

    /// <summary>
    /// Same meaning as _freeTime, for the middle tier.
    /// </summary>
    private int _treatTime;                             // 剩余时间

    public UISprite _tipTreat;                          // 提示

    public UISprite _firstTip2;                     // 首次提示，只显示一次

    /// ********** 高级人才 ********** ///

    public GameObject _heavilyObjFree;                  // 免费
    public GameObject _heavilyObjIngot;                 // 收费

    public UILabel _labHeavilyTime;                     // 高级人才 - 时间
    public UILabel _labInHeavily;                       // 高级人才 - 免费10连抽页面

    public UISprite _sprGeneralHeavily1;                // 高级人才 - 将领头像
    public UISprite _sprGeneralHeavily2;

    /// <summary>
    /// Same meaning as _freeTime, for the highest tier.
    /// </summary>
    private int _heavilyTime;                           // 剩余时间

    public UISprite _tipHeavily;                        // 提示

    public UISprite _firstTip3;                     // 首次提示，只显示一次

    // 10抽
    public GameObject _tenObjFree;                    // 免费
    public GameObject _tenObjIngot;                   // 收费

    public UILabel _labTenTime;                       // 时间
    public UILabel _labInTen;                         // 免费10连抽页面

    public UISprite _sprGeneralTen1;                  // 将领头像
    public UISprite _sprGeneralTen2;

    public UISprite _tipTen;                          // 提示


    public UISprite _firstTip4;                     // 首次提示，只显示一次

    /// <summary>
    /// The sprite pair that ShowCardAnimation spins; the click handler of the chosen draw type
    /// assigns it before RecruitGeneral runs, so it must be set before any draw reply arrives.
    /// </summary>
    private UISprite _cusGeneral1;                      // 当前在滚动的图
    private UISprite _cusGeneral2;


    public UIAtlas _atlas;                              // 将领图集
    public UIAtlas _atlasShadow;                        // 背景图集

    public Camera _camera;                              // 模型摄像机
    public UICamera _uiCamera;                          // UI摄像机

    /// <summary>
    /// Set once a draw request is sent and cleared at the end of ShowCardAnimation or on an error
    /// reply; while it is set, the click handlers ignore input so a second draw cannot start
    /// mid-animation.
    /// </summary>
    private bool _lock = false;                         // 锁定

    /// <summary>
    /// Count of single draws still to issue. RecruitGeneral decrements it for non-ten draws,
    /// Success re-issues a draw without animation while it stays above zero, and a failed cost
    /// check or an error reply resets it to 0.
    /// </summary>
    private int _evenPumping = 0;
    public int EvenPumping
    {
        get { return _evenPumping; }
        set { _evenPumping = value; }
    }

    /// <summary>
    /// Draw type reused by Success and BuyCostCompleted for a follow-up draw.
    /// </summary>
    private RecruitTypes _cusType = RecruitTypes.Free;  // 当前抽卡的类型
    /// <summary>
    /// Copied from RecruitGeneral's showAnimation argument and passed on by the reply handlers, so
    /// the choice made at request time decides whether the reply spins.
    /// </summary>
    private bool _isNeedAnimation = true;               // 是否显示动画

    /// <summary>
    /// Raised in Awake and lowered only at the end of RefreshData; while it is raised, Update skips
    /// camera handling and the countdowns.
    /// </summary>
    public bool _loadingLock = false;                   // loading加载完成之前禁止操作

    /// <summary>
    /// Accumulates frame time so the countdowns tick once per elapsed second.
    /// </summary>
    private float _time;                                // 计时器

	public override void Awake()
	{
		base.Awake();

        InterfaceManager.Instance.generalRecruitUI = this;

        // The UI camera stays off until RefreshData enables it, so no clicks reach the panels
        // before the first data load.
        _uiCamera.enabled = false;

        _loadingLock = true;
	}

	public override void Start()
	{
        base.Start();

		updatePlayerStatus();

        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "wujiangchouka");
        
        if (_labFreeYB != null)
        {
            // Each draw type's cash cost comes from its config row; any label left unassigned is
            // skipped.
            _labFreeYB.text = GameConfig.Instance.GetRecruitInfo(RecruitTypes.Free).CostCash.ToString();
        }
        if (_labTreatYB != null)
        {
            _labTreatYB.text = GameConfig.Instance.GetRecruitInfo(RecruitTypes.Treat).CostCash.ToString();
        }
        if (_labHeavilyYB != null)
        {
            _labHeavilyYB.text = GameConfig.Instance.GetRecruitInfo(RecruitTypes.Heavily).CostCash.ToString();
        }

        if (_firstTip2 != null)
        {
            // The first-time tips start hidden; RefreshData shows them again according to player
            // flags.
            _firstTip2.gameObject.SetActiveRecursively(false);
        }
        if (_firstTip3 != null)
        {
            _firstTip3.gameObject.SetActiveRecursively(false);
        }

        Vector3 localPosition = Vector3.zero;
        localPosition.x = 0;
        localPosition.z = 0;
        // The second portrait sits one sprite height above the first (the sprite's scale is its
        // pixel size), so each pair forms a vertical strip that ShowCardAnimation scrolls
        // downward.
        localPosition.y = _sprGeneralFree1.transform.localScale.y;

        _sprGeneralFree1.transform.localPosition = Vector3.zero;
        _sprGeneralFree2.transform.localPosition = localPosition;

        _sprGeneralTreat1.transform.localPosition = Vector3.zero;
        _sprGeneralTreat2.transform.localPosition = localPosition;

        _sprGeneralHeavily1.transform.localPosition = Vector3.zero;
        _sprGeneralHeavily2.transform.localPosition = localPosition;

        _sprGeneralTen1.transform.localPosition = Vector3.zero;
        _sprGeneralTen2.transform.localPosition = localPosition;

        //隐藏 ， 由数据刷新接口按状态显示正确图片
        _freeObjFree.SetActiveRecursively( false );
        _freeObjIngot.SetActiveRecursively( false );

        _treatObjFree.SetActiveRecursively( false );
        _treatObjIngot.SetActiveRecursively( false );

        _heavilyObjFree.SetActiveRecursively( false );
        _heavilyObjIngot.SetActiveRecursively( false );

        _tenObjFree.SetActiveRecursively( false );
        _tenObjIngot.SetActiveRecursively( false );

        // 请求抽卡信息
        NetMsg.SendDrawCardInfoRpt();
    }
	
	public void Dlg_Back()
	{
        const bool isON = true;
        // Back is ignored while the single-result view is open.
        if (_showUI != null && _showUI.gameObject.active == isON)
        {
            return;
        }
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
	}

    public void updatePlayerStatus()
    {
        // Refreshes the shared top bar, then the hufu balance label if one is assigned.
        InterfaceManager.Instance.commonTopUI.Refresh();

        if (_labHufu != null)
        {
            _labHufu.text = Player.Instance.formatHufu;
        }
    }

    // 刷新数据
    public void RefreshNetData()
    {
        RefreshData();
    }

    public override void Update()
	{
        // Nothing below runs until RefreshData has completed at least once.
        if (_loadingLock)
            return;

        if (InterfaceManager.Instance.commonTopUI != null)
        {
            // While either result view is visible, the top bar and both cameras are turned off;
            // otherwise they are turned back on, and this check repeats every frame.
            if (_showUI != null && _showUI.gameObject.active || _showMultiUI != null && _showMultiUI.gameObject.active)
            {
                if (InterfaceManager.Instance.commonTopUI.gameObject.active)
                {
                    InterfaceManager.Instance.commonTopUI.gameObject.SetActiveRecursively(false);
                }

                CloseCamera();
            }
            else
            {
                if (InterfaceManager.Instance.commonTopUI.gameObject.active == false)
                {
                    InterfaceManager.Instance.commonTopUI.gameObject.SetActiveRecursively(true);
                }

                OpenCamera();

                // The UI camera is kept off while a help system object exists, which blocks panel
                // clicks during that time.
                if ( InterfaceManager.Instance.helpSystem != null )
                {
                    _uiCamera.enabled = false;
                }
                else
                {
                    _uiCamera.enabled = true;
                }
            }
        }
        
        _time += Time.deltaTime;                                // 每秒-1

        // Subtracting one instead of zeroing keeps the overshoot, so the countdown stays in step
        // with real time; at 1.03 the timer resumes from 0.03.
        if (_time >= 1)                                         // 1秒更新一次时间
        {
            // The suffix text is looked up once per tick and shared by all three labels.
            string format = GameConfig.Instance.GetGloableString(8050);
            // Each counter drops by one per tick. While it is positive, its label shows the
            // formatted time; only the tick that goes from 1 to exactly 0 calls RefreshData.
            // Counters already at 0 or below go further negative and trigger nothing.
            if ((_freeTime -= 1) > 0)                           // 数字递减 
            {
                _labFreeTime.text = CExpand.FormatToTime((double)_freeTime, true, true, CExpand.MaxTimeUnit.Hour) + format; // 进行时间切换
            }
            else if (_freeTime == 0)
            {
                RefreshData();
            }

            if ((_treatTime -= 1) > 0)
            {
                _labTreatTime.text = CExpand.FormatToTime((double)_treatTime, true, true, CExpand.MaxTimeUnit.Hour) + format;
            }
            else if (_treatTime == 0)
            {
                RefreshData();
            }

            if ((_heavilyTime -= 1) > 0)
            {
                _labHeavilyTime.text = CExpand.FormatToTime((double)_heavilyTime, true, true, CExpand.MaxTimeUnit.Hour) + format;
            }
            else if (_heavilyTime == 0)
            {
                RefreshData();
            }

            _time--;                                              // 更新计时器
        }
	}

    // 刷新招募信息
    public void RefreshData()
    {
        //隐藏 ， 由数据刷新接口按状态显示正确图片
        _freeObjFree.SetActiveRecursively( false );
        _freeObjIngot.SetActiveRecursively( false );

        _treatObjFree.SetActiveRecursively( false );
        _treatObjIngot.SetActiveRecursively( false );

        _heavilyObjFree.SetActiveRecursively( false );
        _heavilyObjIngot.SetActiveRecursively( false );

        _tenObjFree.SetActiveRecursively( false );
        _tenObjIngot.SetActiveRecursively( false );;

        //普通
        string format = GameConfig.Instance.GetGloableString(8050);

        // IsFree's three outcomes choose the panel: positive seconds show the paid panel with a
        // countdown, 0 shows the free panel, and -1 shows the paid panel with fixed text. For
        // example, a return of 3600 is stored for Update to count down.
        if ((_freeTime = IsFree(RecruitTypes.Free)) > 0)
        {
            _freeObjFree.SetActiveRecursively( false );
            _freeObjIngot.SetActiveRecursively( true );  
            _labFreeTime.text = CExpand.FormatToTime((double)_freeTime, true, true, CExpand.MaxTimeUnit.Hour) + format;
        }
        else if (_freeTime == 0)
        {
            _freeObjFree.SetActiveRecursively( true );
            _freeObjIngot.SetActiveRecursively( false );
                
            // The free-count label is filled only when the type has a positive limit; for
            // unlimited types the label keeps its previous text.
            if (GameConfig.Instance.GetRecruitInfo( RecruitTypes.Free ).LimitCount > 0)
            {
                _labInFree.text = string.Format(GameConfig.Instance.GetGloableString(8051), Player.Instance.getFreeRecruitCount(RecruitTypes.Free), GameConfig.Instance.GetRecruitInfo(RecruitTypes.Free).LimitCount);
            }
        }
        else
        {
            _freeObjFree.SetActiveRecursively( false );
            _freeObjIngot.SetActiveRecursively( true );

            _labFreeTime.text = GameConfig.Instance.GetGloableString(8052);
        }  

        // 中级人才
        if ((_treatTime = IsFree(RecruitTypes.Treat)) > 0)
        {
            _treatObjFree.SetActiveRecursively( false );
            _treatObjIngot.SetActiveRecursively( true ); 
            _labTreatTime.text = CExpand.FormatToTime((double)_treatTime, true, true, CExpand.MaxTimeUnit.Hour) + format;
        }
        else if (_treatTime == 0)
        {
            _treatObjFree.SetActiveRecursively( true );
            _treatObjIngot.SetActiveRecursively( false ); 

            if(GameConfig.Instance.GetRecruitInfo(RecruitTypes.Treat).LimitCount > 0)
            {
                _labInTreat.text = string.Format(GameConfig.Instance.GetGloableString(8051), Player.Instance.getFreeRecruitCount(RecruitTypes.Treat), GameConfig.Instance.GetRecruitInfo(RecruitTypes.Treat).LimitCount);
            }
        }
        else
        {
            _treatObjFree.SetActiveRecursively( false );
            _treatObjIngot.SetActiveRecursively( true ); 
            _labTreatTime.text = GameConfig.Instance.GetGloableString(8052);
        }

        //高级人才
        if ((_heavilyTime = IsFree(RecruitTypes.Heavily)) > 0)
        {
            _heavilyObjFree.SetActiveRecursively( false );
            _heavilyObjIngot.SetActiveRecursively( true ); 
            _labHeavilyTime.text = CExpand.FormatToTime((double)_heavilyTime, true, true, CExpand.MaxTimeUnit.Hour) + format;
        }
        else if (_heavilyTime == 0)
        {
            _heavilyObjFree.SetActiveRecursively( true );
            _heavilyObjIngot.SetActiveRecursively( false ); 

            if (GameConfig.Instance.GetRecruitInfo(RecruitTypes.Heavily).LimitCount > 0 )
            {
                _labInHeavily.text = string.Format(GameConfig.Instance.GetGloableString(8051), Player.Instance.getFreeRecruitCount(RecruitTypes.Heavily), GameConfig.Instance.GetRecruitInfo(RecruitTypes.Heavily).LimitCount);
            }
        }
        else
        {
            _heavilyObjFree.SetActiveRecursively( false );
            _heavilyObjIngot.SetActiveRecursively( true ); 
            _labHeavilyTime.text = GameConfig.Instance.GetGloableString(8052);
        }

        //10抽
        _tenObjFree.SetActiveRecursively(false );
        _tenObjIngot.SetActiveRecursively(true);
        _labTenTime.text = string.Empty;
        

        if ( _firstTip2 != null )
        { 
            // A zero flag shows the middle tier's one-time tip; ShowCardAnimation hides it again
            // after a draw of that tier.
            if ( Player.Instance.getFlag(138) == 0)
            {
                 _firstTip2.gameObject.SetActiveRecursively( true );
            }
            else
            {
                _firstTip2.gameObject.SetActiveRecursively( false );
            }
        
        }

        if (_firstTip3 != null )
        { 
            if ( Player.Instance.getFlag(139) == 0)
            {
                _firstTip3.gameObject.SetActiveRecursively( true );
            }
            else
            {
                _firstTip3.gameObject.SetActiveRecursively( false );
            }
        }

        // Re-enabling the UI camera and lowering _loadingLock here is what lets clicks and Update
        // run after the first load.
        _uiCamera.enabled = true;

        _loadingLock = false;
    }

    public void OnReturn()
	{
		SceneManager.Instance.LoadScene( SceneDefine.Scene_Info );
	}

    public void ShopOnClick()
    {
        SceneManager.Instance.LoadScene( SceneDefine.Scene_CashShop );
    }

    /// <summary>
    /// 普通抽卡 - 选择免费 
    /// </summary>
    public void FreeRecruitOnClick()
    {
        // Each single-draw handler arms one draw and points the spinning sprites at its own panel;
        // clicks are dropped while _lock is set.
        if (!_lock)
        {
            _cusGeneral1 = _sprGeneralFree1;
            _cusGeneral2 = _sprGeneralFree2;
            _evenPumping = 1;
            _cusType = RecruitTypes.Free;
            RecruitGeneral(RecruitTypes.Free);
        }
    }

    /// <summary>
    /// 中级人才 - 选择免费 
    /// </summary>
    public void TreatRecruitOnClick()
    {
        if (!_lock)
        {
            _cusGeneral1 = _sprGeneralTreat1;
            _cusGeneral2 = _sprGeneralTreat2;
            _evenPumping = 1;
            _cusType = RecruitTypes.Treat;
            RecruitGeneral(RecruitTypes.Treat);
        }
    }

    /// <summary>
    /// 高级人才 - 选择免费 
    /// </summary>
    public void HeavilyRecruitOnClick()
    {
        if (!_lock)
        {
            _cusGeneral1 = _sprGeneralHeavily1;
            _cusGeneral2 = _sprGeneralHeavily2;
            _evenPumping = 1;
            _cusType = RecruitTypes.Heavily;
            RecruitGeneral(RecruitTypes.Heavily);
        }
    }

    /// <summary>
    /// 10抽 - 选择免费 
    /// </summary>
    public void TenRecruitOnClick()
    {
        if (!_lock)
        {
            _cusGeneral1 = _sprGeneralTen1;
            _cusGeneral2 = _sprGeneralTen2;
            // RecruitGeneral zeroes this for the ten-draw and requests all ten cards in one
            // message.
            _evenPumping = 10;
            _cusType = RecruitTypes.Ten;
            RecruitGeneral(RecruitTypes.Ten);
        }
    }

    #region 抽卡名将
    /// <summary>
    /// 判断是否免费（免费返回0，冷却中返回剩余时间，无免费次数返回-1）
    /// </summary>
    public int IsFree(RecruitTypes type)
    {
        // Worked cases: count 0 with limit 5 gives -1; count 2 with cooldown 0 gives 0; count 2
        // with cooldown 120 gives 120. A limit of 0 or less skips the count check, so such a type
        // depends only on its cooldown.
        if (Player.Instance.getFreeRecruitCount(type) <= 0 && GameConfig.Instance.GetRecruitInfo(type).LimitCount > 0)
        {
            return -1;
        }

        else if (Player.Instance.getFreeRecruitTime(type) <= 0)
        {
            return 0;
        }

        return Player.Instance.getFreeRecruitTime(type);
    }

    /// <summary>
    /// 扣费检查（虎符不足时弹出快速购买）
    /// </summary>
    public bool UseCost( RecruitTypes type )
    {
        // Only checks that the hufu balance covers the configured cost; nothing is deducted here.
        // When the balance is short, the quick-buy dialog opens with BuyCostCompleted as its
        // continuation and the caller aborts.
        int cost = GameConfig.Instance.GetRecruitInfo( type ).CostCash;
        if ( cost > Player.Instance.hufu )
        {
            //虎符不足
            InterfaceManager.Instance.QuickHufuBuy( cost, type, BuyCostCompleted );
            return false;
        }
        
        InterfaceManager.Instance.commonTopUI.Refresh();
        return true;
    }

    /// <summary>
    /// 购买虎符成功回调
    /// </summary>
    /// <param name="type"></param>
    public void BuyCostCompleted( RecruitTypes type )
    {
        // Restarts a single draw of the bought type after a quick purchase; it passes through
        // RecruitGeneral's checks again, so the cost is re-tested against the new balance.
        _evenPumping = 1;
        _cusType = type;
        RecruitGeneral( type );
    }

    /// <summary>
    /// 招募成功
    /// </summary>
    public void Success()
    {
        // Re-enables the hint sprites that ShowCardAnimation may have hidden, then issues the next
        // owed draw without animation.
        _tipHeavily.enabled = true;
        _tipFree.enabled = true;
        _tipTreat.enabled = true;
        _tipTen.enabled = true;

        if (_evenPumping > 0)          // 连续抽卡
        {
            RecruitGeneral(_cusType, false);      
        }
    }

    /// <summary>
    /// 抽卡逻辑
    /// </summary>
    /// <param name="type"></param>
    private void RecruitGeneral(RecruitTypes type, bool showAnimation = true)
    {
        // For single draws, a draw is free only when free uses remain (or the type is unlimited)
        // and the cooldown has run out; every other case must pass UseCost. A failed check cancels
        // any remaining chain and hides both result views.
        if (type != RecruitTypes.Ten)
        {
            if (Player.Instance.getFreeRecruitCount(type) > 0 || GameConfig.Instance.GetRecruitInfo(type).LimitCount <= 0)
            {
                if (Player.Instance.getFreeRecruitTime(type) <= 0)
                {
                    Util.Log("免费招募, 招募类型:" + type);
                }
                else
                {
                    Util.Log("收费招募, 招募类型:" + type);
                    if (!UseCost(type))
                    {
                        _evenPumping = 0;
                        _showUI.gameObject.SetActiveRecursively(false);
                        _showMultiUI.gameObject.SetActiveRecursively(false);
                        return;
                    }
                }
            }
            else
            {
                Util.Log("收费招募, 招募类型:" + type);
                if (!UseCost(type))
                {
                    _evenPumping = 0;
                    _showUI.gameObject.SetActiveRecursively(false);
                    _showMultiUI.gameObject.SetActiveRecursively(false);
                    return;
                }
            }

            // One owed draw is used up before the request goes out, so Success repeats only while
            // the count is still positive.
            _evenPumping--;

        }
        else//10连抽
        {
            // Ten-draws are always paid and never chained.
            _evenPumping = 0;
            if (!UseCost(type))
            {
                _showUI.gameObject.SetActiveRecursively(false);
                _showMultiUI.gameObject.SetActiveRecursively(false);
                return;
            }
        }

        // The lock and the animation choice are set only once the request is certain to be sent; a
        // failed cost check returns earlier and leaves the screen unlocked.
        _lock = true;
        _isNeedAnimation = showAnimation;

        InterfaceManager.Instance.NoticeWaiting(0.2f);

        // The ten-draw uses its own message, answered through OnRecvDrawMultiCardsNtf; single
        // draws send the type as an int and are answered through OnRecvDrawCardNtf.
        if (type == RecruitTypes.Ten)
        {
            UnityEngine.Debug.Log("连抽10张!");
            NetMsg.SendDrawMultiCardsRpt(10);
            return;
        }

        NetMsg.SendDrawCardRpt((int)type);
    }

    /// <summary>
    /// 获取名将动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowCardAnimation(int type, uint generalUID, bool showAnimation = true, int[] uidlist = null)
    {
        // 将领卡下移距离
        const float movePx = 35;
        // With 0.02-second steps over 0.5 seconds, the loop runs about 25 times, so each sprite
        // travels roughly 875 units in total.
        const float animationTime = 0.5f;
        float time = 0;

        Vector3 localPosition = Vector3.zero;
        localPosition.x = 0;
        localPosition.z = 0;
        // Same one-height offset as in Start, so the strip is restored before spinning.
        localPosition.y = _cusGeneral2.transform.localScale.y;

        // 将领随机卡的英雄品质
        GeneralRank tmpGeneralRank;

        // 根据不同类型抽卡, 选择不同品质的将领
        // 普通  -----  绿
        if (type == (int)RecruitTypes.Free)
        {
            tmpGeneralRank = GeneralRank.GeneralRank_green;
            _tipFree.enabled = false;
        }
        // 高级  -----  橙
        else if (type == (int)RecruitTypes.Heavily)
        {
            tmpGeneralRank = GeneralRank.GeneralRank_orange;
            _tipHeavily.enabled = false;
            // 特殊处理，免费次数还是显示，所以在此判断
            if (_firstTip3 != null)
                _firstTip3.gameObject.SetActiveRecursively(false);
        }
            // 中级  -----  紫
        else if (type == (int)RecruitTypes.Treat)
        {
            tmpGeneralRank = GeneralRank.GeneralRank_purple;
            _tipTreat.enabled = false;
            // 特殊处理，免费次数还是显示，所以在此判断
            if (_firstTip2 != null)
                _firstTip2.gameObject.SetActiveRecursively(false);
        }
        else
        {
            tmpGeneralRank = GeneralRank.GeneralRank_orange;
            _tipTreat.enabled = false;
            // 特殊处理，免费次数还是显示，所以在此判断
            if (_firstTip4 != null)
                _firstTip4.gameObject.SetActiveRecursively(false);
        }

        _cusGeneral1.transform.localPosition = Vector3.zero;
        _cusGeneral2.transform.localPosition = localPosition;

        // The sprites switch to the general atlas for the spin and go back to the shadow atlas
        // afterwards.
        _cusGeneral1.atlas = _atlas;
        _cusGeneral2.atlas = _atlas;

        GameUtility.Util.setUISpriteImage(_cusGeneral1, GetRandGeneral(tmpGeneralRank));
        GameUtility.Util.setUISpriteImage(_cusGeneral2, GetRandGeneral(tmpGeneralRank));

        // When showAnimation is false, as for chained draws from Success, the spin is skipped and
        // the result opens at once.
        if (showAnimation)
        {
            // 闪卡效果
            while (time < animationTime)
            {
                // 选中图片的Y坐标
                Vector3 pos = _cusGeneral1.transform.localPosition;
                // 下移35px
                pos.y -= movePx;
                // 如果图片的Y坐标下移后距离图片本身高度, 切换图片
                if (pos.y < -_cusGeneral1.transform.localScale.y)
                {
                    // Once a sprite has scrolled more than one height below the origin, it jumps
                    // to one height above and gets a new random portrait; with height 100, a
                    // sprite at -80 moves to -115 and wraps to 100.
                    GameUtility.Util.setUISpriteImage(_cusGeneral1, GetRandGeneral(tmpGeneralRank));
                    pos.y = _cusGeneral1.transform.localScale.y;
                }
                // 赋值, 赋值或先赋值再使用, 都必须要赋值
                _cusGeneral1.transform.localPosition = pos;

                // 下面的同理
                pos = _cusGeneral2.transform.localPosition;
                pos.y -= movePx;
                if (pos.y < -_cusGeneral1.transform.localScale.y)
                {
                    GameUtility.Util.setUISpriteImage(_cusGeneral2, GetRandGeneral(tmpGeneralRank));
                    pos.y = _cusGeneral2.transform.localScale.y;
                }
                _cusGeneral2.transform.localPosition = pos;

                // Time advances by the fixed step rather than by real time, so frame hitches
                // lengthen the spin but do not change its step count.
                time += 0.02f;
                yield return new WaitForSeconds(0.02f);         // 0.02秒一次
            }
        }

        // RefreshData runs before the result view opens, so the panels already reflect the draw
        // just made.
        RefreshData();

        // Single draws show the one returned UID; the ten-draw shows the UID list from the
        // multi-card reply.
        if (type != (int)RecruitTypes.Ten)
        {
            _showUI.Show(generalUID);
        }
        else
        {
            _showMultiUI.Show(uidlist);
        }

        _cusGeneral1.transform.localPosition = Vector3.zero;
        _cusGeneral2.transform.localPosition = localPosition;

        // The strip returns to the shadow atlas with a per-type frame: "1" for basic, "2" for the
        // highest tier, and "3" for the rest, including the ten-draw.
        _cusGeneral1.atlas = _atlasShadow;
        _cusGeneral2.atlas = _atlasShadow;

        if (type == (int)RecruitTypes.Free)
        {
            _cusGeneral1.spriteName = "1";
            _cusGeneral2.spriteName = "1";
        }
        else if (type == (int)RecruitTypes.Heavily)
        {
            _cusGeneral1.spriteName = "2";
            _cusGeneral2.spriteName = "2";
        }
        else
        {
            _cusGeneral1.spriteName = "3";
            _cusGeneral2.spriteName = "3";
        }

        // Each sprite is resized to its new frame's pixel size, which also sets the height that
        // the next spin and Start use for the strip offset.
        _cusGeneral1.gameObject.transform.localScale = new Vector3(_cusGeneral1.sprite.outer.width, _cusGeneral1.sprite.outer.height, 1);
        _cusGeneral2.gameObject.transform.localScale = new Vector3(_cusGeneral2.sprite.outer.width, _cusGeneral2.sprite.outer.height, 1);

        // Another draw click is accepted only after the result has been shown.
        _lock = false;
    }

    /// <summary>
    /// Picks the body icon of a random general of the given rank for display only; returns 0 when
    /// the config has none of that rank.
    /// </summary>
    private int GetRandGeneral( GeneralRank rank )
    {
        List<GeneralInfo> allGeneral = new List<GeneralInfo>();
        GameConfig.Instance.GetPlayerGeneralList( ref allGeneral, rank);
        if ( allGeneral.Count > 0 )
        {
            return allGeneral[ UnityEngine.Random.Range( 0, allGeneral.Count ) ].BodyIcon;
        }
        return 0;
    }

    /// <summary>
    /// 根据抽卡类型抽取指定品质的将领
    /// </summary>
    /// <param name="recruitInfo"></param>
    /// <returns></returns>
    public static PlayerGeneral RecruitNewGeneral(RecruitInfo recruitInfo)
    {
        // Rolls a rank and a star count from the config weight strings, then picks a uniformly
        // random general of that rank. Returns null for null input or when no general of the
        // rolled rank exists.
        if (recruitInfo == null)
        {
            return null;
        }

        GeneralRank tmpGeneralRank = GetGeneralRank(recruitInfo.Ranksection);

        int tmpGeneralStar = GetGeneralStar(recruitInfo.Starsection);

        List<GeneralInfo> allGeneral = new List<GeneralInfo>();

        int count = GameConfig.Instance.GetPlayerGeneralList(ref allGeneral, tmpGeneralRank);

        if (count > 0)
        {
            GeneralInfo tmpGI = null;

            PlayerGeneral general = new PlayerGeneral();
            tmpGI = allGeneral[UnityEngine.Random.Range(0, allGeneral.Count)];
            // The new general is built from config and given the rolled star; it is not added to
            // the player here.
            general.Init(tmpGI.ID);
            general.star = tmpGeneralStar;
            
            return general;
        }
        return null;
    }

    /// <summary>
    /// 根据配置概率得到将领品质
    /// </summary>
    /// <param name="probability"></param>
    /// <returns></returns>
    private static GeneralRank GetGeneralRank(string probability)
    {
        // The weights are underscore-separated integers in rank order, white through red, and
        // int.Parse throws on any non-numeric part. The roll in [0, total) is matched against
        // running sums: with 50_30_10_5_4_1 (total 100), a roll of 85 passes 50 and 80 and falls
        // under 90, giving blue.
        string[] ranks = probability.Split('_');
        int[] rankse = new int[ranks.Length];
        int j = 0;
        int totalRankValue = 0;

        foreach (string i in ranks)
        {
            rankse[j] = int.Parse(i);
            totalRankValue += rankse[j++];
        }

        int randvalue = UnityEngine.Random.Range( 0 , totalRankValue );

        int upLimit = 0;
        // With a positive total, fewer than six weights still work because the roll is caught
        // before any missing index. Weights beyond the sixth enlarge the total, and a roll landing
        // in them falls through to white.
        if (randvalue < (upLimit += rankse[0]))
        {
            return GeneralRank.GeneralRank_white;
        }
        else if (randvalue < (upLimit += rankse[1]))
        {
            return GeneralRank.GeneralRank_green;
        }
        else if (randvalue < (upLimit += rankse[2]))
        {
            return GeneralRank.GeneralRank_blue;
        }
        else if (randvalue < (upLimit += rankse[3]))
        {
            return GeneralRank.GeneralRank_purple;
        }
        else if (randvalue < (upLimit += rankse[4]))
        {
            return GeneralRank.GeneralRank_orange;
        }
        else if (randvalue < (upLimit += rankse[5]))
        {
            return GeneralRank.GeneralRank_red;
        }

        return GeneralRank.GeneralRank_white;
    }

    private static int GetGeneralStar(string probability)
    {
        // Same weighted roll, but the result is the 1-based position of the chosen weight: with
        // 60_30_10, a roll of 75 passes 60, falls under 90 and returns 2. Any number of weights is
        // read, and 1 is returned if nothing matches.
        string[] ranks = probability.Split('_');
        int[] rankse = new int[ranks.Length];
        int j = 0;
        int totalRankValue = 0;

        foreach (string i in ranks)
        {
            rankse[j] = int.Parse(i);
            totalRankValue += rankse[j++];
        }

        int randvalue = UnityEngine.Random.Range(0, totalRankValue);

        int upLimit = 0;
        int start = 1;
        foreach ( int i in rankse )
        {
            if ( randvalue < (upLimit += i) )
            {
                return start;
            }

            start++;
        }

        return 1;
    }

    public void OnRecvDrawCardNtf(int Errcode , int type, uint generalUID )
    {
        // The waiting notice ends on every reply. On an error, the chain is cancelled, the
        // single-result view is hidden and the lock is released so the player can try again.
        InterfaceManager.Instance.EndNoticeWaiting();

        if ( Errcode != 0 )
        {
            _evenPumping = 0;
            _showUI.gameObject.SetActiveRecursively(false);
            _lock = false;
            InterfaceManager.Instance.NoticeErrcode( Errcode );
            return;
        }

        // Reuses the animation choice recorded when the request was sent.
        StartCoroutine(ShowCardAnimation(type, generalUID, _isNeedAnimation, null));
    }

    public void OnRecvDrawMultiCardsNtf(int Errcode , int[] general_uuid )
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        if ( Errcode != 0 )
        {
            _evenPumping = 0;
            _showUI.gameObject.SetActiveRecursively(false);
            _lock = false;
            InterfaceManager.Instance.NoticeErrcode( Errcode );
            return;
        }

        // The multi-card reply has no single UID, so 0 is passed and the UID array carries the
        // results.
        StartCoroutine( ShowCardAnimation( (int)RecruitTypes.Ten , 0 , _isNeedAnimation , general_uuid ) );
    }
    #endregion

    public void CloseCamera()
    {
        // Both cameras are toggled together; Update calls these every frame depending on whether a
        // result view is open.
        _camera.enabled = false;
        _uiCamera.enabled = false;
    }

    public void OpenCamera()
    {
        _camera.enabled = true;
        _uiCamera.enabled = true;
    }
}
