/*
 * Drives the new-player tutorial and step-by-step guides, and the bit flags that mark which game
 * systems are unlocked. A guide starts through StartGuide or the map checks. When its scene is not
 * yet loaded, it is parked in m_iNextGuideID until checkGuide runs after loading. CompletedGuide
 * records the finished ID, reports it, then follows NextGuide into the next guide, so guides run
 * as a chain. Unlock flags live in memory and in per-account PlayerPrefs, and
 * checkGuideSystemFunction reconciles the two. The VIP class in the same file prices purchases by
 * walking the VIP table up to the player's level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TutorialManager
{
    /// <summary>
    /// Prefixes for PlayerPrefs keys. The getters append "_" plus the account, so each account on a
    /// device keeps separate values.
    /// </summary>
    public static string STR_SYSFUNCTION_KEYNAME = "Key_SysFunction";
    public static string STR_GAMESPEED_KEYNAME = "Key_GameSpeed";

    private static TutorialManager instance;
    /// <summary>
    /// Lazily created on first access. Every caller, including this class's own methods, shares the
    /// one instance.
    /// </summary>
    public static TutorialManager Instance
    {
        get 
        {
            if (instance == null)
            {
                instance = new TutorialManager();
            }
            return TutorialManager.instance;
        }
    }

    public static bool CutsceneToBattle = false;
    protected bool m_bFirstLogin = false;
    protected TutorialSteps m_eTutorial = TutorialSteps.start; 
    /// <summary>
    /// Bit n set means the SysFunctions value n is unlocked, as tested by isOpenSysFunction.
    /// </summary>
    protected UInt32 m_uiOpenFunction = 0;                      //系统功能开启标识
    /// <summary>
    /// isFinishGuide treats every ID at or below this value as done.
    /// </summary>
    protected int m_iFinishGuideID = 0;                        //最近完成的引导ID
    protected GuideInfo m_currGuideInfo = null;                //当前的引导信息
    protected float m_currGuideTime = 0;                       //当前停留时间
    protected int m_iNextGuideID = 0;                          //等待场景加载后再引导的ID
    protected int m_iStartGuideID = 0;                         //记录当前引导步骤ID
    protected bool m_bSendPlayerGameStep = false;               //是否发送上报玩家完成新手点 
    /// <summary>
    /// 教学管理器初始化
    /// </summary>
    /// <returns></returns>
    public bool Init()
    {
        // Leaves m_iFinishGuideID and m_bSendPlayerGameStep untouched, so completed-guide progress
        // and the report switch survive a re-init.
        m_bFirstLogin = true;
        m_eTutorial = TutorialSteps.start;
        m_uiOpenFunction = 0;
        m_currGuideInfo = null;
        m_currGuideTime = 0;
        m_iNextGuideID = 0;
        m_iStartGuideID = 0;
        return true;
    }

    /// <summary>
    /// Drops the active and pending guide and the wait timer, but keeps the finished ID and
    /// startGuideID.
    /// </summary>
    public void clearGuide()
    {
        m_currGuideInfo = null;
        m_iNextGuideID = 0;
        m_currGuideTime = 0;
    }

    public void startTutorial()
    {
        //上报服务器-玩家开始新手剧情
        Instance.SendAccountState(PlayerGameStep.GameStep_Story_Begin);

        SceneManager.Instance.LoadScene(SceneDefine.Scene_Tutorial, SceneEffect.SceneEffect_FadeInOut_Black);
    }

    public void endTutorial()
    {
        //上报服务器-玩家完成新手剧情
        Instance.SendAccountState(PlayerGameStep.GameStep_Story_End);

        // The step is set before the stage scene loads, so code that runs on arrival already sees
        // story1_end.
        Instance.tutorialStep = TutorialSteps.story1_end;

        //设置服务器回复的本市默认武将
        Player.Instance.setDefaultGeneral(new int[,] { 
                                                      { 10001, 1, 1 } 
                                                      });

        // Prepares the tutorial battle before the Stage scene load is requested.
        BattleManager.Instance.setRegional(1000001);
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Tutorial);

        SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);

        //上报服务器-玩家开始新手引导
        Instance.SendAccountState(PlayerGameStep.GameStep_Guide_Stage_Begin);
    }

    public void endTutorialBattle()
    {
        //上报服务器-玩家完成新手出战
        Instance.SendAccountState(PlayerGameStep.GameStep_Guide_Stage_End);

        Instance.tutorialStep = TutorialSteps.end;
        //回到Lobby场景
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Lobby, SceneEffect.SceneEffect_FadeInOut_Black);
    }

    public bool firstLogin
    {
        get { return m_bFirstLogin; }
        set { m_bFirstLogin = value; }
    }
    
    //当前教学步骤
    public TutorialSteps tutorialStep
    {
        get { return m_eTutorial; }
        set { m_eTutorial = value; }
    }
    
    //当前引导信息
    public GuideInfo currGuideInfo
    {
        get { return m_currGuideInfo; }
    }

    //最近完成的指引ID
    public int finishGuideID
    {
        get { return m_iFinishGuideID; }
        set 
        { 
            m_iFinishGuideID = value;
        }
    }

    public int startGuideID
    {
        get { return m_iStartGuideID; }
        set { m_iStartGuideID = value; }
    }

    /// <summary>
    /// 引导实时更新
    /// </summary>
    public void Update()
    {
        // Only waitTime guides advance here. TypeID holds milliseconds truncated to whole seconds.
        // For example, TypeID 2500 gives 2500/1000 = 2, so the guide completes once at least 2
        // seconds have accumulated.
        if (m_currGuideInfo != null && m_currGuideInfo.GuideType == (int)GuideTypes.waitTime)
        {
            m_currGuideTime += Time.deltaTime;
            if (m_currGuideTime >= (int)(m_currGuideInfo.TypeID / 1000))
            {
                CompletedGuide();
            }
        }
    }

    string getSysFunctionKeyName()
    {
        // For example, accounts "abc" gives "Key_SysFunction_abc".
        return STR_SYSFUNCTION_KEYNAME + "_" + NetworkManager.Instance.accounts;
    }

    string getGameSpeedKeyName()
    {
        return STR_GAMESPEED_KEYNAME + "_" + NetworkManager.Instance.accounts;
    }

    /// <summary>
    /// 所有本地key数据清除
    /// </summary>
    public void clearAllKeyData()
    {
        clearGameSpeedValue();
        clearGuideSystemFunction();
    }

    /// <summary>
    /// 重置系统功能开启数据
    /// </summary>
    public void clearGuideSystemFunction()
    {
        // Writes 0, so after clearing, every system reads as locked at the next reconcile unless
        // the in-memory value is higher.
        PlayerPrefs.SetInt(getSysFunctionKeyName(), 0);
    }

    public void clearGameSpeedValue()
    {
        PlayerPrefs.SetInt(getGameSpeedKeyName(), 0);
    }
    public int getGameSpeedValue()
    {
        return PlayerPrefs.GetInt(getGameSpeedKeyName());
    }

    public void setGameSpeedValue(int value)
    {
        PlayerPrefs.SetInt(getGameSpeedKeyName(), value);
    }

    /// <summary>
    /// 玩家上报当前玩家游戏新手步骤
    /// </summary>
    /// <param name="step"></param>
    public void SendAccountState(PlayerGameStep step)
    {
        if (sendPlayerGameStep)
            NetMsg.SendAccountStateRpt((int)step);
    }

    /// <summary>
    /// 是否发送上报玩家完成新手步骤
    /// </summary>
    public bool sendPlayerGameStep
    {
        get { return m_bSendPlayerGameStep; }
        set { m_bSendPlayerGameStep = value; }
    }
    

    /// <summary>
    /// 系统功能--兼容旧数据处理
    /// </summary>
    public void checkGuideSystemFunction()
    {        
        // Compares stored and in-memory flags as plain numbers, not bit by bit. For example,
        // memory 5 and stored 7 adopts 7 and reports it to the server. Memory 7 and stored 5
        // overwrites the stored value with 7. A missing key reads as 0 through PlayerPrefs'
        // default.
        uint flags = (uint)UnityEngine.PlayerPrefs.GetInt(getSysFunctionKeyName());
        if (sysFunctionValue < flags)
        {
            sysFunctionValue = flags;
            NetMsg.SendSaveCustomDataRpt(3, (int)sysFunctionValue);
        }
        else if (sysFunctionValue != flags)
        {
            UnityEngine.PlayerPrefs.SetInt(getSysFunctionKeyName(), (int)sysFunctionValue);
        }
    }


    /// <summary>
    /// 检查副本关键引导节点
    /// </summary>
    /// <returns></returns>
    public bool checkBattleGuide()
    {
        RegionalMapInfo regionalInfo = BattleManager.Instance.RegionalInfo;
        if (regionalInfo == null)
            return false;

        // Each row pairs a regional map ID with the guide to start there. Only the row matching
        // the current map is considered.
        int[,] guideKeys = new int[,]{
            {1001001,10106},    //武器装备引导组
            {1001002,10206},    //整合引导
            {1002004,10710},    //大军引导&兵装概要
            {1002005,10730},    //机甲引导
        };
        for (int i = 0; i < guideKeys.GetLongLength(0); ++i)
        {
            int regionalID = guideKeys[i,0];
            int gudieID = guideKeys[i, 1];
            if (regionalID != regionalInfo.ID)
                continue;

            // The guide fires only on a first, uncleared attempt at the map.
            if (Player.Instance.isCompletedRegionialMap(regionalID))
                continue;

            // Only the first inning of the battle can trigger the guide.
            if (BattleManager.Instance.getBattleInningIndex() > 1)
                continue;
            // StartGuide discards any pending guide before starting this one.
            return StartGuide(gudieID);
        }
   
        return false;
    }
    /// <summary>
    /// 检查打开副本，继电触发对话的引导
    /// </summary>
    /// <param name="regionalID"></param>
    /// <returns></returns>
    public bool checkReinGuide(int regionalID)
    {
        // The guide is skipped if any guide with an equal or higher ID has already finished.
        if (regionalID == 1002002 && !Instance.isFinishGuide(10529))
        {
            return Instance.StartGuide(10529);
        }
        return false;
    }
    /// <summary>
    /// 兵装概要引导
    /// </summary>
    /// <returns></returns>
    public bool checkSoldierFormationGuide()
    {
        if (CheckManager.Instance.checkShowSoldierFormationAttr() && !Instance.isFinishGuide(11411))
        {
            return Instance.StartGuide(11411);
        }
        return false;
    }

    /// <summary>
    /// 检查是否有引导要开始
    /// </summary>
    public bool checkGuide()
    {
        //场景未加载成功
        if (SceneManager.Instance.loading || SceneManager.Instance.isLoadingScene())
            return false;

        // A pending ID exists only when _startGuide deferred a guide because its scene was not
        // active. This retries it once loading has settled.
        if (m_iNextGuideID <= 0)
            return false;

        if (m_iNextGuideID > 0)
        {
            return _startGuide(m_iNextGuideID);
        }

        return false;
    }

    /// <summary>
    /// 创建战役场景
    /// </summary>
    /// <param name="guideInfo"></param>
    public bool isLoadStage(GuideInfo guideInfo)
    {
        if (guideInfo == null)
            return false;

        // Loading is only allowed for the guide whose ID was recorded in startGuideID, and only if
        // its Stage is one of the scenes listed below.
        if (startGuideID != guideInfo.GuideID)
            return false;

        if (guideInfo.Stage == (int)SceneDefine.Scene_Lobby || guideInfo.Stage == (int)SceneDefine.Scene_Stage
            || guideInfo.Stage == (int)SceneDefine.Scene_Team_creator || guideInfo.Stage == (int)SceneDefine.Scene_Gamble
            || guideInfo.Stage == (int)SceneDefine.Scene_Build_All || guideInfo.Stage == (int)SceneDefine.Scene_Build_Attack
            || guideInfo.Stage == (int)SceneDefine.Scene_Build_Defense || guideInfo.Stage == (int)SceneDefine.Scene_Build_Support
            || guideInfo.Stage == (int)SceneDefine.Scene_Build_Job || guideInfo.Stage == (int)SceneDefine.Scene_Build_IS 
            || guideInfo.Stage == (int)SceneDefine.Scene_Build_Equip || guideInfo.Stage == (int)SceneDefine.Scene_Stage
            || guideInfo.Stage == (int)SceneDefine.Scene_Android_Creator || guideInfo.Stage == (int)SceneDefine.Scene_Android_Information 
            || guideInfo.Stage == (int)SceneDefine.Scene_Android_InterSystem || guideInfo.Stage == (int)SceneDefine.Scene_Lair
            || guideInfo.Stage == (int)SceneDefine.Scene_Lair_Boss || guideInfo.Stage == (int)SceneDefine.Scene_Lair_Cave
            || guideInfo.Stage == (int)SceneDefine.Scene_Lair_Nian)
        {
            return true;
        }
        return false;
    }


    public string cutsceneName
    {
        get
        {
            // Empty unless the active guide is a cutscene.
            if (m_currGuideInfo == null || m_currGuideInfo.GuideType != (int)GuideTypes.cutscene)
                return string.Empty;

            string num = m_currGuideInfo.TypeID.ToString();
            // Pads the ID to at least three digits. For example, TypeID 7 gives "Cutscene007", and
            // 1234 stays "Cutscene1234".
            num = string.Format("Cutscene{0}", num.PadLeft(3, '0'));

            return num;
        }
    }

    /// <summary>
    /// 开始引导
    /// </summary>
    /// <param name="guideID"></param>
    public bool StartGuide(int guideID)
    {
        // Clears pending state first so an earlier deferred guide cannot resume later in place of
        // this one.
        clearGuide();
        return _startGuide(guideID);
    }
    bool _startGuide(int guideID)
    {
       
        // Guide 10507 always opens General_Info. With three or more active generals it loads its
        // own guide info and calls CompletedGuide at once, which records it and chains onward.
        if (guideID == 10507)
        {
            if (!isOpenSysFunction(SysFunctions.General_Info))
                OpenSysFunction(SysFunctions.General_Info);
            if (Player.Instance.getActiveGeneralCount() >= 3)
            {
                m_currGuideInfo = GameConfig.Instance.GetGuideInfo(guideID);
                CompletedGuide();
                return true;
            }
        }

        // Unknown IDs return false, leaving m_currGuideInfo null.
        m_currGuideInfo = GameConfig.Instance.GetGuideInfo(guideID);

        if (m_currGuideInfo == null)
            return false;

        // Reports the guide now being started. CompletedGuide later resets this slot to 0.
        NetMsg.SendSaveCustomDataRpt(2, guideID);

        // A Null-type guide is only a link in the chain and completes at once, which moves
        // straight to its NextGuide.
        if (m_currGuideInfo.GuideType == (int)GuideTypes.Null)
        {
            CompletedGuide();//直接完成
            return true;
        }

        // If the guide's scene is not active, it is remembered for checkGuide, and its stage is
        // loaded only when the guide asks for a stage change or isLoadStage allows it. Otherwise
        // it waits until the player reaches that scene.
        if (SceneManager.Instance.loading || SceneManager.Instance.sceneID != m_currGuideInfo.Stage)
        {
            m_iNextGuideID = m_currGuideInfo.GuideID;

            if (m_currGuideInfo.ChangeStage == 1 || isLoadStage(m_currGuideInfo))
            {
                if (m_currGuideInfo.GuideType == (int)GuideTypes.cutscene)
                {
                    // Cutscenes load with a fade and loading screen. Other guide types use the
                    // default scene effect.
                    SceneManager.Instance.LoadScene((SceneDefine)m_currGuideInfo.Stage, SceneEffect.SceneEffect_FadeInOut_Black_Loading);
                }
                else
                {                 
                    SceneManager.Instance.LoadScene((SceneDefine)m_currGuideInfo.Stage);
                }
            }
        }
        else
        {
            // The scene is already active, so nothing stays pending. waitTime, waitFinish and
            // cutscene types need no action here: Update, checkCompletedWaitGuide and cutsceneName
            // serve them.
            m_iNextGuideID = 0;

            if (m_currGuideInfo.GuideType == (int)GuideTypes.prefab)
            {
                // A prefab guide with a non-positive TypeID has nothing to show and completes
                // immediately.
                if (m_currGuideInfo.TypeID > 0)
                {
                    InterfaceManager.Instance.LoadUI("HelpSystem", 0);
                }
                else
                {
                    CompletedGuide();
                }
            }
            else if (m_currGuideInfo.GuideType == (int)GuideTypes.talk)
            {
                GameObject obj = InterfaceManager.Instance.LoadUI("TalkUI", 0);
                CTalkUI talkUI = obj.GetComponent<CTalkUI>();
                obj.transform.localPosition = new Vector3(0,0,-220);
                obj.transform.localScale = new Vector3(1,1,1);
                // Passing CompletedGuide as the callback means the chain advances when the
                // dialogue finishes.
                talkUI.Init(m_currGuideInfo.TypeID, new CTalkUI.CallBack(CompletedGuide), true);
            }
            else if (m_currGuideInfo.GuideType == (int)GuideTypes.newFunction)
            {
                // Unlocks the system named by TypeID. The guide stays current until something else
                // completes it.
                instance.OpenSysFunction((SysFunctions)m_currGuideInfo.TypeID);
            }
        }
        return true;
    }

    /// <summary>
    /// 引导完成
    /// </summary>
    public void CompletedGuide()
    {
        if (m_currGuideInfo == null)
            return;

        // The finished ID is set before nextGuide runs, so isFinishGuide already reports it when
        // the next guide starts.
        m_iFinishGuideID = m_currGuideInfo.GuideID;


        // Clears the in-progress report and then records the completed guide.
        NetMsg.SendSaveCustomDataRpt(2, 0);
        NetMsg.SendSaveCustomDataRpt(1, m_iFinishGuideID);

        nextGuide();
    }

    public void checkCompletedWaitGuide(GuideWaitTypes waitType)
    {
        if (m_currGuideInfo == null)
            return;

        // Completes only when the guide waits for this exact wait type. Other types leave it
        // active.
        if (m_currGuideInfo.GuideType == (int)GuideTypes.waitFinish && m_currGuideInfo.TypeID == (int)waitType)
        {
            CompletedGuide();
        }
    }

    private void nextGuide()
    {
        // NextGuide must be read before clearGuide nulls m_currGuideInfo. A value of 0 or less
        // ends the chain.
        int nextGuideID = m_currGuideInfo.NextGuide;
        clearGuide();
        if (nextGuideID > 0)
        {
            // Calls _startGuide directly because clearGuide has already run. Chains of immediately
            // completing guides recurse through CompletedGuide.
            _startGuide(nextGuideID);
        }
    }

    /// <summary>
    /// 引导是否已经完成
    /// </summary>
    /// <param name="guideID"></param>
    /// <returns></returns>
    public bool isFinishGuide(int guideID)
    {
        // Guides are assumed to finish in rising ID order. For example, after finishing 10530,
        // asking about 10529 returns true.
        if (guideID <= m_iFinishGuideID)
            return true;

        return false;
    }

    /// <summary>
    /// 是否在执行引导中
    /// </summary>
    /// <returns></returns>
    public bool isGuideing()
    {
        if (m_currGuideInfo == null && m_iNextGuideID == 0)
        {
            return false;
        }

        // A pending guide is looked up by ID to learn its stage. If the lookup fails, the method
        // still reports true.
        GuideInfo guideInfo = m_currGuideInfo;
        if (guideInfo == null) 
        {
            guideInfo = GameConfig.Instance.GetGuideInfo(m_iNextGuideID);
        }

        if (guideInfo != null)
        {
            //不在同一个引导场景中
            if (guideInfo.Stage != SceneManager.Instance.sceneID)
                return false;
        }
        return true;
    }

    /// <summary>
    /// 判断系统功能是否开启
    /// </summary>
    /// <param name="fun"></param>
    /// <returns></returns>
    public bool isOpenSysFunction(SysFunctions fun)
    {
        // For example, fun = 3 tests mask 8.
        if ((m_uiOpenFunction & (1 << (int)fun)) != 0)
            return true;

        return false;
    }

    /// <summary>
    /// 开启引导系统功能
    /// </summary>
    /// <param name="fun"></param>
    public void OpenSysFunction(SysFunctions fun)
    {
        // The flag is set before reporting, so the server and PlayerPrefs both receive the updated
        // bit set.
        m_uiOpenFunction |= ((UInt32)1 << (int)fun);
        NetMsg.SendSaveCustomDataRpt(3, (int)sysFunctionValue);

        PlayerPrefs.SetInt(getSysFunctionKeyName(), (int)sysFunctionValue);

        // Unlocking Achievement also unlocks Activity_FirstCharge, which reports and saves again.
        if (fun == SysFunctions.Achievement)
        {
            OpenSysFunction(SysFunctions.Activity_FirstCharge);
        }

        //文明开启--同时开启 好友系统  成就 排行
        if (fun == SysFunctions.Activity)
        {
            OpenSysFunction(SysFunctions.Friend);
            if (false == isOpenSysFunction(SysFunctions.Achievement))
                OpenSysFunction(SysFunctions.Achievement);
            if (false == isOpenSysFunction(SysFunctions.Activity_FirstCharge))
                OpenSysFunction(SysFunctions.Activity_FirstCharge);
        }

    }

    public UInt32 sysFunctionValue
    {
        get { return m_uiOpenFunction; }
        set { m_uiOpenFunction = value; 
        }
    }
}


/// <summary>
/// 系统VIP定义
/// </summary>
public class VIP
{
    // 自定义VIP等级
    private int    _cusVIPExp     = 0;
    // Vip等级
    private int    _vipLevel        = 0;

    public VIP()
    {
    }

    public int vipLevel
    {
        get { return _vipLevel; }
        set { _vipLevel = value; }
    }
    /// <summary>
    /// 自定义VIP等级
    /// </summary>
    public int VIPCusExp
    {
        get { return _cusVIPExp; }
        set { _cusVIPExp = value; }
    }
    /// <summary>
    /// 自定义VIP信息
    /// </summary>
    public VipInfo VIPCusInfo
    {
        // Looks up the tier for vipLevel and returns null when the table has no such level.
        get { return Get(_vipLevel); }
    }
    /// <summary>
    /// 获取VIP信息
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public VipInfo Get(int level)
    {
        // Returns null for a level missing from the configuration, so callers must handle an
        // absent tier.
        if (GameConfig.Instance.VipInfoList.ContainsKey(level))
        {
            return GameConfig.Instance.VipInfoList[level];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Vip详细
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public string[] GetVIPIntroduction(int level)
    {
        // info is the player's own tier and des the tier asked about. Both must exist, since their
        // fields are read without checks.
        VipInfo info = VIPCusInfo;
        VipInfo des = Get(level);

        string Describe = des.Describe;
        Describe = Describe.Replace("[VIPCUS]", info.Level.ToString());                //自己vip等级
        Describe = Describe.Replace("[VIP]", des.Level.ToString());                    //需要vip等级
        Describe = Describe.Replace("[Physical]", des.Physical.ToString());            //购买体力数量
        Describe = Describe.Replace("[Physicalprice]", des.PhysicalPrice.ToString());   //体力个数
        Describe = Describe.Replace("[Challenge]", des.Challenge.ToString());           //挑战次数
        Describe = Describe.Replace("[Challengeprice]", des.ChallengePrice.ToString());//挑战次数元宝
        Describe = Describe.Replace("[Contest]", des.Contest.ToString());               //天梯挑战次数
        Describe = Describe.Replace("[Contestprice]", des.ContestPrice.ToString());     //天梯挑战元宝
        Describe = Describe.Replace("[fiefTime]", des.FiefTime.ToString());             //领地收益次数                
        Describe = Describe.Replace("[fiefIncome]", des.FiefIncome.ToString());         //领地总资源收益  
        Describe = Describe.Replace("[fiefbattle]", des.FiefBattle.ToString()); //领地掠夺次数
        Describe = Describe.Replace("[fiefbattleprice]", des.FiefBattlePrice.ToString()); //领地掠夺购买次数元宝
        Describe = Describe.Replace("[fiefbattleratio]", des.FiefBattleRatio.ToString());//领地资源掠夺倍率
        Describe = Describe.Replace("[Book]", des.Book.ToString());                     //明战迷宫挑战次数
        Describe = Describe.Replace("[Bookprice]", des.BookPrice.ToString());           //明战迷宫元宝
        Describe = Describe.Replace("[store]", des.Store.ToString());                   //vip商店
        Describe = Describe.Replace("[Pay]", des.Pay.ToString());                       //vip礼包  
        Describe = Describe.Replace("[Normalnum]", des.Normalnum.ToString());           //vip福利副本扫荡开启次数
        Describe = Describe.Replace("[Hardnum]", des.Hardnum.ToString());               //vip福利副本扫荡开启次数

        // The template uses '|' to separate entries, so each element is one line of the
        // description.
        return Describe.Split('|');
    }

    /// <summary>
    /// 获取当前VIP 对应VIP福利副本剩余扫荡次数
    /// </summary>
    /// <returns></returns>
    public int getRadisPoint()
    {       
        int usedTime = Player.Instance.getFlag(21);//此随机记录玩家使用了扫荡的次数  Vip的福利副本的次数  
        // The result is not clamped, so it goes negative if the used count exceeds the tier's
        // allowance.
        return VIPCusInfo.Normalnum - usedTime;
    }

    public int getRadisHardPoint()
    {
        int usedTime = Player.Instance.getFlag(22);//此随机记录玩家使用了扫荡的次数  Vip的福利副本的次数  
        return VIPCusInfo.Hardnum - usedTime;
    }

    public int getRadisVipLevel()
    {
        // Returns the level of the first tier, in the table's enumeration order, that grants any
        // normal sweeps, or 0 if none does.
        foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList)
        {
            if (vipInfo.Value.Normalnum > 0)
            {               
                return vipInfo.Value.Level;
            }
        }
        return 0;
    }

    /// <summary>
    /// 可购买体力次数
    /// </summary>
    /// <returns></returns>
    public int getActionPointPrice()
    {
        // Holds the stamina purchases granted by the free tier. Paid tiers count only the
        // purchases beyond that baseline.
        int lPhysical = 0;//记录上个VIP完美购买体力的总次数

        // 玩家已经购买的次数
        int curCount = Player.Instance.getFlag(6);

        // 记录挪动;
        int after = 0;

        foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList)
        {
            //售价为零TAG，以免影响上个VIP的剩余次数

            //目前体力购买次数==0（第一次购买）
            if (vipInfo.Value.PhysicalPrice == 0)
            {
                lPhysical = vipInfo.Value.Physical;
                continue;
            }

            // 表格位置调整的时候不对
            if (vipInfo.Value.Level > _vipLevel)
                continue;

            after = vipInfo.Value.PhysicalPrice;
            // For example, with a baseline of 2 and a tier offering Physical 5 at price 50,
            // curCount 2 gives 2 < 3, so the price is 50. If every allowed tier is used up, the
            // last allowed tier's price is returned.
            if (curCount < vipInfo.Value.Physical - lPhysical)
                return vipInfo.Value.PhysicalPrice;
        }

        // Returns 0 when no paid tier at or below vipLevel exists.
        return after;
    }

    /// <summary>
    /// 可购买挑战次数的价格
    /// </summary>
    /// <returns></returns>
    public int getChallengeCountPrice(RegionalMapInfo mapInfo)
    {
        // With no map, the price is 0.
        if (null == mapInfo)
            return 0;

        int after = 0;
        int curCount = Player.Instance.getFlag(mapInfo.ChallengeFlag);

        // Walks tiers in enumeration order and stops at the first one above vipLevel. The result
        // is the price of the first tier whose Challenge allowance exceeds the used count, or of
        // the last tier allowed. If the first tier is already above the player's level, the result
        // is 0.
        foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList)
        {
            // 表格位置调整的时候不对
            if (vipInfo.Value.Level > _vipLevel)
                break;

            after = vipInfo.Value.ChallengePrice;
            if (curCount < vipInfo.Value.Challenge)
                break;
        }

        return after;
    }

    public int getManorCountPrice()
    {
        int after = 0;
        // Uses the same walk as getChallengeCountPrice, with FiefBattle counts and prices.
        int curCount = Player.Instance.getFlag(2);

        foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList)
        {
            // 表格位置调整的时候不对
            if (vipInfo.Value.Level > _vipLevel)
                break;

            after = vipInfo.Value.FiefBattlePrice;
            if (curCount < vipInfo.Value.FiefBattle)
                break;
        }

        return after;
    }

    public int getMiliBookCountPrice()
    {
        // 记录挪动;
        int after = 0;

        // 玩家已经购买的次数
        int curCount = Player.Instance.getFlag(1);

        // Uses the same walk with Book counts and BookPrice.
        foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList)
        {
            // 表格位置调整的时候不对
            if (vipInfo.Value.Level > _vipLevel)
                break;

            after = vipInfo.Value.BookPrice;
            if (curCount < vipInfo.Value.Book)
                break;
        }

        return after;
    }

    /// <summary>
    /// 天梯排位赛金币扫荡开启购买后的价格
    /// </summary>
    /// <returns></returns>
    public int getTianTiCountPrice()
    {
        // 记录挪动;
        int after = 0;

        // 玩家已经购买的次数
        int curCount = Player.Instance.getFlag(4);

        // Uses the same walk with Contest counts and ContestPrice.
        foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList)
        {
            // 表格位置调整的时候不对
            if (vipInfo.Value.Level > _vipLevel)
                break;

            after = vipInfo.Value.ContestPrice;
            //这里判断玩家购买次数 是否小于VIP后的第一次的扫荡开启元宝要求  开启失败则继续往下走
            if (curCount < vipInfo.Value.Contest)
                break;
        }

        return after;

    }
}
