using System;
using System.Collections.Generic;
using UnityEngine;
using torvaro;

/// <summary>
/// The state of every activity as the server last sent it; Init makes the records.
/// </summary>
public class ActivityManager
{
    static ActivityManager instance = null;
    public static ActivityManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ActivityManager();
            }
            return instance;
        }
    }

    public Activity_CBPInfo cbpInfo;
    public Activity_RunawayInfo runawayInfo;
    public Activity_IkkitousenInfo ikkitousenInfo;
    public Activity_DatesInfo datesInfo;
    public Activity_TaoyuanInfo taoyuanInfo;

    Activity_MenghuoInfo m_menghuoInfo;
    Activity_DongzhuoInfo m_dongzhuoInfo;
    bool m_dongzhuoReported;
    Activity_FirstRechargeInfo m_firstRechargeInfo;
    Activity_TotalRechargeInfo m_totalRechargeInfo;
    int m_swornBrotherCount;

    ActivityType m_activityType;
    // Server day of the last SendUpdateActivityInfo; Update asks again when the day changes.
    DateTime m_infoDay = DateTime.MinValue;

    public Activity_DongzhuoInfo dongzhuoInfo
    {
        get { return m_dongzhuoInfo; }
    }

    public bool Init()
    {
        cbpInfo = new Activity_CBPInfo();
        runawayInfo = new Activity_RunawayInfo();
        ikkitousenInfo = new Activity_IkkitousenInfo();
        datesInfo = new Activity_DatesInfo();
        taoyuanInfo = new Activity_TaoyuanInfo();
        m_menghuoInfo = new Activity_MenghuoInfo();
        m_dongzhuoInfo = new Activity_DongzhuoInfo();
        m_dongzhuoReported = false;
        m_firstRechargeInfo = new Activity_FirstRechargeInfo();
        m_totalRechargeInfo = new Activity_TotalRechargeInfo();
        m_swornBrotherCount = 0;
        m_activityType = ActivityType.Activity_Null;
        m_infoDay = DateTime.MinValue;
        return true;
    }

    public void Update()
    {
        if (m_infoDay == DateTime.MinValue || !NetworkManager.Instance.loginSucceed)
            return;
        // The daily activities start over with the server's day.
        if (serverNow().Date != m_infoDay)
            SendUpdateActivityInfo();
    }

    DateTime serverNow()
    {
        return NetworkManager.Instance.ToServerTime(DateTime.Now);
    }

    // Guanyu's meal on server time: 1 from 12:00 to 13:59, 2 from 18:00 to 19:59, else 0.
    int guanyuMeal()
    {
        int hour = serverNow().Hour;
        if (hour >= 12 && hour < 14)
            return 1;
        if (hour >= 18 && hour < 20)
            return 2;
        return 0;
    }

    #region 请求

    /// <summary>
    /// Asks for the state of each activity that the tips need; the replies land in the Update*
    /// methods below.
    /// </summary>
    public void SendUpdateActivityInfo()
    {
        m_infoDay = serverNow().Date;
        NetMsg.SendActivityFirstRechargeRpt();
        NetMsg.SendActivityTotalRechargeRpt();
        NetMsg.SendActivityGuanyuRpt();
        NetMsg.SendActivityMenghuoRpt();
        NetMsg.SendActivityTaoyuanRpt();
        NetMsg.SendActivityYiQiDangXianRpt();
        NetMsg.SendActivityBaozouRpt();
    }

    public void SendActivityIkkitousenRpt()
    {
        NetMsg.SendActivityYiQiDangXianRpt();
    }

    public void SendActivityTotalRechargeRpt()
    {
        NetMsg.SendActivityTotalRechargeRpt();
    }

    #endregion

    #region 活动页签

    /// <summary>
    /// The tab the activity scene opens on. Reading it clears it, so the next visit opens the
    /// default tab again.
    /// </summary>
    public ActivityType checkActivityType()
    {
        ActivityType type = m_activityType;
        m_activityType = ActivityType.Activity_Null;
        return type;
    }

    public void setActivityType(ActivityType type)
    {
        m_activityType = type;
    }

    /// <summary>
    /// A tab button is named after its type, by the member name or by its prefab name.
    /// </summary>
    public ActivityType getActivityType(string name)
    {
        foreach (ActivityType type in Enum.GetValues(typeof(ActivityType)))
        {
            if (type.ToString() == name || StringEnum.GetStringValue(type) == name)
                return type;
        }
        return ActivityType.Activity_Null;
    }

    /// <summary>
    /// The battle activities need the level of their stage; the others are open to every level.
    /// </summary>
    public int getActivityLevel(ActivityType type)
    {
        int regionalID = 0;
        if (type == ActivityType.Activity_CBP || type == ActivityType.Activity_Ikkitousen)
            regionalID = AttrDefine.REGIONAL_ACTIVITY_CBP_MAP_ID;
        else if (type == ActivityType.Activity_Runaway)
            regionalID = AttrDefine.REGIONAL_ACTIVITY_RUNAWAY_MAP_ID;
        RegionalMapInfo info = regionalID > 0 ? GameConfig.Instance.GetRegionalMapInfo(regionalID) : null;
        return info != null ? info.RequiredLv : 0;
    }

    public bool checkActivityLevel(ActivityType type)
    {
        return Player.Instance.level >= getActivityLevel(type);
    }

    #endregion

    #region 提示(有事可做)

    /// <summary>
    /// True when any activity that the player's level opens has something to do.
    /// </summary>
    public bool CheckActivityOpen()
    {
        return (CheckActivityOpen_FirstCharge() && checkActivityLevel(ActivityType.Activity_FirstCharge))
            || (CheckActivityOpen_TotalCharge() && checkActivityLevel(ActivityType.Activity_ChargeReward))
            || (CheckActivityOpen_Taoyuan() && checkActivityLevel(ActivityType.Activity_Sworn))
            || (CheckActivityOpen_Menghuo() && checkActivityLevel(ActivityType.Activity_Menghuo))
            || (CheckActivityOpen_Guanyu() && checkActivityLevel(ActivityType.Activity_Dates))
            || (CheckActivityOpen_Ikkitousen() && checkActivityLevel(ActivityType.Activity_Ikkitousen))
            || (CheckActivityOpen_CBP() && checkActivityLevel(ActivityType.Activity_CBP))
            || (CheckActivityOpen_Dongzhuo() && checkActivityLevel(ActivityType.Activity_Dongzhuo))
            || (CheckActivityOpen_Runaway() && checkActivityLevel(ActivityType.Activity_Runaway));
    }

    public bool CheckActivityOpen_FirstCharge()
    {
        return m_firstRechargeInfo.first_recharge_yuanbao > 0 && !m_firstRechargeInfo.has_get_reward;
    }

    public bool CheckActivityOpen_TotalCharge()
    {
        foreach (TotalRecharge_Reward reward in GetTotalChargeRewardList())
        {
            if (IsCanGetTChargeReward(reward.index))
                return true;
        }
        return false;
    }

    public bool CheckActivityOpen_Taoyuan()
    {
        return !taoyuanInfo.isGet && m_swornBrotherCount > 0;
    }

    public bool CheckActivityOpen_Menghuo()
    {
        return !m_menghuoInfo.finished_today;
    }

    public bool CheckActivityOpen_Guanyu()
    {
        int meal = guanyuMeal();
        if (meal == 1)
            return datesInfo.can_get_reward1;
        if (meal == 2)
            return datesInfo.can_get_reward2;
        return false;
    }

    public bool CheckActivityOpen_Ikkitousen()
    {
        for (IkkitousenMode mode = IkkitousenMode.BAI_REN_LIAN_ZHAN; mode < IkkitousenMode.MAX_MODE; ++mode)
        {
            if (isIkkitousenOpenToday(mode) && getIkkitousenCount(mode) < getIkkitousenMaxCount(mode))
                return true;
        }
        return false;
    }

    public bool CheckActivityOpen_CBP()
    {
        return cbpInfo.reward_crystal > 0 || cbpInfo.reward_item > 0 || cbpInfo.cdTime <= 0.0f;
    }

    /// <summary>
    /// Open from startHour on server time while the boss lives; a boss not yet reported counts as
    /// alive.
    /// </summary>
    public bool CheckActivityOpen_Dongzhuo()
    {
        if (serverNow().Hour < Activity_DongzhuoInfo.startHour)
            return false;
        return !m_dongzhuoReported || m_dongzhuoInfo.bossHP > 0;
    }

    public bool CheckActivityOpen_Runaway()
    {
        return runawayInfo.count < runawayInfo.maxCount;
    }

    #endregion

    #region 战斗活动

    /// <summary>
    /// Fights the activity stage; the reward comes after the battle, through SendActivityZhaoyunRpt.
    /// </summary>
    public void Activity_CBP()
    {
        if (!CheckManager.Instance.CheckActiveGeneral())
            return;
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Activity_CBP);
        BattleManager.Instance.setRegional(AttrDefine.REGIONAL_ACTIVITY_CBP_MAP_ID);
        FriendManager.Instance.removeReinforcements();
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
    }

    /// <summary>
    /// The three first modes are open on two weekdays each (device clock, as the screen shows
    /// them), the last one every day; a mode with no attempts left is refused too.
    /// </summary>
    public void Activity_Ikkitousen(IkkitousenMode mode)
    {
        if (!isIkkitousenOpenToday(mode))
        {
            InterfaceManager.Instance.NoticeMessage(8520 + (int)mode - (int)IkkitousenMode.BAI_REN_LIAN_ZHAN);
            return;
        }
        if (getIkkitousenCount(mode) >= getIkkitousenMaxCount(mode))
            return;
        if (!CheckManager.Instance.CheckActiveGeneral())
            return;

        ikkitousenInfo.mode = mode;
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Activity_Ikkitousen);
        BattleManager.Instance.setRegional(AttrDefine.REGIONAL_ACTIVITY_CBP_MAP_ID);
        // The contest mode is fought against the player the server chose, else against a copy of
        // the player's own line-up.
        if (BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP
            && !BattleManager.Instance.SetSimulationPlayerGeneral())
        {
            BattleManager.Instance.setEnemyPlayerGeneral(Player.Instance.getActiveGeneralArray());
        }
        FriendManager.Instance.removeReinforcements();
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready, SceneEffect.SceneEffect_FadeInOut_Black);
    }

    /// <summary>
    /// Every fifth level is the stage's own enemy; the others are the player's line-up, made
    /// stronger by getBossAddAttrList.
    /// </summary>
    public void Activity_Runaway(RunawayMode mode)
    {
        if (runawayInfo.count >= runawayInfo.maxCount)
            return;
        if (!CheckManager.Instance.CheckActiveGeneral())
            return;

        runawayInfo.mode = mode;
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Activity_Runaway);
        BattleManager.Instance.setRegional(AttrDefine.REGIONAL_ACTIVITY_RUNAWAY_MAP_ID);
        if (BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP)
        {
            BattleManager.Instance.setEnemyPlayerGeneral(Player.Instance.getActiveGeneralArray());
        }
        FriendManager.Instance.removeReinforcements();
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready, SceneEffect.SceneEffect_FadeInOut_Black);
    }

    /// <summary>
    /// The copy of the player's line-up carries the bonuses the player bought when withBought is
    /// set, and none otherwise.
    /// </summary>
    public Dictionary<uint, int> getBossAddAttrList(bool withBought)
    {
        Dictionary<uint, int> attrs = new Dictionary<uint, int>();
        if (withBought)
        {
            foreach (KeyValuePair<uint, int> attr in runawayInfo.totleAddAttr)
                attrs[attr.Key] = attr.Value;
        }
        return attrs;
    }

    bool isIkkitousenOpenToday(IkkitousenMode mode)
    {
        DayOfWeek day = DateTime.Now.DayOfWeek;
        switch (mode)
        {
            case IkkitousenMode.BAI_REN_LIAN_ZHAN:
                return day == DayOfWeek.Monday || day == DayOfWeek.Thursday;
            case IkkitousenMode.YI_FU_DANG_GUAN:
                return day == DayOfWeek.Tuesday || day == DayOfWeek.Friday;
            case IkkitousenMode.BI_WU_JING_JI:
                return day == DayOfWeek.Wednesday || day == DayOfWeek.Saturday;
            case IkkitousenMode.JIN_GUO_YING_JIE:
                return true;
        }
        return false;
    }

    // The counts are kept by mode number, as the server sends them.
    public int getIkkitousenCount(IkkitousenMode mode)
    {
        return ikkitousenInfo.count[(int)mode];
    }

    public int getIkkitousenMaxCount(IkkitousenMode mode)
    {
        return ikkitousenInfo.maxCount[(int)mode];
    }

    #endregion

    #region 充值奖励

    public int GetFirstChargeCount()
    {
        return m_firstRechargeInfo.first_recharge_yuanbao;
    }

    /// <summary>
    /// The tiers come from mission reward type FirstCharge, in table order; the columns follow the
    /// record: recharge, yuanbao, money, crystal, item 1 to 3.
    /// </summary>
    public List<FirstRecharge_Reward> GetFirstChargeRewardList()
    {
        List<FirstRecharge_Reward> list = new List<FirstRecharge_Reward>();
        foreach (int[] p in GameConfig.Instance.GetMissionRewardByType((int)MissionRewardType.FirstCharge))
        {
            list.Add(new FirstRecharge_Reward(list.Count, p[0], p[1], p[2], p[3], p[4], p[5], p[6]));
        }
        return list;
    }

    /// <summary>
    /// The highest tier that the first recharge reached, or null before any recharge.
    /// </summary>
    public FirstRecharge_Reward GetFirstChargeReward()
    {
        FirstRecharge_Reward reached = null;
        foreach (FirstRecharge_Reward reward in GetFirstChargeRewardList())
        {
            if (m_firstRechargeInfo.first_recharge_yuanbao >= reward.recharge
                && (reached == null || reward.recharge > reached.recharge))
                reached = reward;
        }
        return m_firstRechargeInfo.first_recharge_yuanbao > 0 ? reached : null;
    }

    /// <summary>
    /// Mission reward type TotalCharge, in table order; the columns follow the record: recharge,
    /// crystal, money, equip 1 and its level, equip 2 and its level.
    /// </summary>
    public List<TotalRecharge_Reward> GetTotalChargeRewardList()
    {
        List<TotalRecharge_Reward> list = new List<TotalRecharge_Reward>();
        foreach (int[] p in GameConfig.Instance.GetMissionRewardByType((int)MissionRewardType.TotalCharge))
        {
            if (list.Count >= Activity_TotalRechargeInfo.MAX_REWARD_COUNT)
                break;
            list.Add(new TotalRecharge_Reward(list.Count, p[0], p[1], p[2], p[3], p[4], p[5], p[6]));
        }
        return list;
    }

    public bool IsCanGetTChargeReward(int index)
    {
        List<TotalRecharge_Reward> list = GetTotalChargeRewardList();
        if (index < 0 || index >= list.Count)
            return false;
        return !m_totalRechargeInfo.has_get_reward[index]
            && m_totalRechargeInfo.total_recharge_yuanbao >= list[index].recharge;
    }

    #endregion

    #region 服务器通知

    public void UpdateFirstChargeRewardInfo(CaActivityFirstRechargeNtf data)
    {
        m_firstRechargeInfo.first_recharge_yuanbao = data.first_recharge_yuanbao;
        m_firstRechargeInfo.has_get_reward = data.has_get_reward;
    }

    public void UpdateGotFirstChargeReward()
    {
        m_firstRechargeInfo.has_get_reward = true;
    }

    public void UpdateTotalChargeRewardInfo(CaActivityTotalRechargeNtf data)
    {
        m_totalRechargeInfo.total_recharge_yuanbao = data.total_recharge_yuanbao;
        for (int i = 0; i < m_totalRechargeInfo.has_get_reward.Length; ++i)
        {
            m_totalRechargeInfo.has_get_reward[i] = i < data.has_get_reward.Count && data.has_get_reward[i];
        }
    }

    public void UpdateIkkitousenInfo(CaActivityYiQiDangXianNtf data)
    {
        for (int i = 0; i < data.count.Count && i < ikkitousenInfo.count.Length; ++i)
            ikkitousenInfo.count[i] = data.count[i];
        for (int i = 0; i < data.max_count.Count && i < ikkitousenInfo.maxCount.Length; ++i)
            ikkitousenInfo.maxCount[i] = data.max_count[i];
    }

    /// <summary>
    /// attrs[1..3] are the three boosts on offer (attrs[0] is unused); the bought bonuses are kept
    /// under the attack and max-HP attribute types, which the screen shows.
    /// </summary>
    public void UpdateRunawayInfo(CaActivityBaozouNtf data)
    {
        runawayInfo.count = data.count;
        runawayInfo.maxCount = data.max_count;
        runawayInfo.level = data.current_level;
        runawayInfo.totalExponent = data.current_exponent;
        runawayInfo.currentExponent = data.left_exponent;
        runawayInfo.maxLevel = data.max_level;
        runawayInfo.maxExponent = data.max_exponent;
        runawayInfo.attrs[1] = data.attr1;
        runawayInfo.attrs[2] = data.attr2;
        runawayInfo.attrs[3] = data.attr3;
        runawayInfo.isBuyAttr = data.attr1 > 0 || data.attr2 > 0 || data.attr3 > 0;
        runawayInfo.totleAddAttr[GOBAttrType.Type_atk] = data.extra_attack;
        runawayInfo.totleAddAttr[GOBAttrType.Type_hp_max] = data.extra_hp;

        if (InterfaceManager.Instance.vRunawayUI != null)
            InterfaceManager.Instance.vRunawayUI.Refresh();
    }

    public void OnCaActivityTaoyuanNtf(List<SwornBrotherInfo> brothers, bool hasTakenReward)
    {
        m_swornBrotherCount = brothers != null ? brothers.Count : 0;
        taoyuanInfo.isGet = hasTakenReward;
    }

    public void UpdateGotTaoyuanReward()
    {
        taoyuanInfo.isGet = true;
    }

    public void UpdateActivityMenghuoNtf(int day, bool finishedToday)
    {
        m_menghuoInfo.today = day;
        m_menghuoInfo.finished_today = finishedToday;
    }

    public void UpdateDatesRewardInfo(bool canGet1, bool canGet2)
    {
        datesInfo.can_get_reward1 = canGet1;
        datesInfo.can_get_reward2 = canGet2;
    }

    /// <summary>
    /// The server gives the meal of the current hour; outside both meals nothing is left to claim.
    /// </summary>
    public void UpdateGotGuanyuReward()
    {
        int meal = guanyuMeal();
        if (meal != 2)
            datesInfo.can_get_reward1 = false;
        if (meal != 1)
            datesInfo.can_get_reward2 = false;
    }

    public void OnCaActivityDongzhuoInfoNtf(int bossHP, int bossMaxHP)
    {
        m_dongzhuoInfo.bossHP = bossHP;
        m_dongzhuoInfo.bossMaxHP = bossMaxHP;
        m_dongzhuoReported = true;
    }

    /// <summary>
    /// Reply to the report of a won battle: the rewards to claim and the cooldown before the next
    /// battle. The activity screen that the battle returned to is redrawn.
    /// </summary>
    public void OnActivityZhaoyunRewardNtf(int errcode, int crystal, int item, int cdSeconds)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        if (errcode > 0)
        {
            InterfaceManager.Instance.NoticeErrcode(errcode);
            return;
        }
        cbpInfo.reward_crystal = crystal;
        cbpInfo.reward_item = item;
        cbpInfo.startCDTime(cdSeconds);

        if (InterfaceManager.Instance.activityCBP != null)
            InterfaceManager.Instance.activityCBP.updateActivity();
    }

    #endregion
}
