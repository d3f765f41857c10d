/*
 * Decides which configured achievements a player can see, claim or track. Definitions come from
 * GameConfig.Instance.AchievementList, and progress comes from Player.Instance level, flags and
 * map stars. Get builds the visible list and can reduce each group to its lowest-ID unfinished
 * entry through GetWithGroup and GetWithGroupAll. CanComplete applies the per-type rule to one
 * entry, IsComplete reads its claimed bit, and IsShowTip and CheckCompletedAchievement run
 * CanComplete over Get(false) through Player.Instance.PlayerAchievement. The two schedule methods
 * turn the same type rules into current/maximum pairs for display, and the remaining classes are
 * plain activity and recharge records of counters, flags and reward settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// *--------------------------------------------------
/// 绩效/成就
/// 负责：存储成就相关信息、检测查询成就状态
/// --------------------------------------------------*
/// </summary>

/// 绩效配置表说明:
/// type项:
///     1 = 通过区域地图获得星数
///     2 = 主将等级
///     3 = 将领总等级
///     4 = 装备强化
///     5 = 将领
///     6 = 通过试炼获得星数
///     7 = 完成日常任务
///     8 = 将领品质
///     9 = 通过炼狱获得星数
///     10 = 士兵等级
///     11 = 技能等级
///     12 = 阵法等级
///     13 = 通过精英获得星数
/// param 1:
///     type=1使用.填写地图副本区域ID 关联表regional_map.xml[id]
///     type=2使用.等级
///     type=3使用.等级
///     type=4使用.填写装备ID 关联表equips.xml[id]
///     type=5使用.填写将领ID 关联表General.xml[id]
///     type=6使用.填写地图副本区域ID 关联表challenge_map.xml[id]
///     type=7使用.为空
///     type=8使用.将领ID
///     type=9使用.填写地图副本区域ID 关联表infernal_map.xml[id]
///     type=10使用.等级
///     type=11使用.等级
///     type=12使用.等级
///     type=13使用.填写地图副本区域ID 关联表elite_map.xml[id]
/// param 2:
///     type=1使用.该成就所需要拥有的星数
///     type=2使用.为空
///     type=3使用.为空
///     type=4使用.为空
///     type=5使用.为空
///     type=6使用.该成就所需要拥有的星数
///     type=7使用.为空
///     type=8使用.品质等级
///     type=9使用.该成就所需要拥有的星数
///     type=10使用.为空
///     type=11使用.为空
///     type=12使用.为空
///     type=13使用.该成就所需要拥有的星数
/// 

public class Achievement : IAchievement
{
    /// <summary>
    /// The numeric values match the type column of the achievement config and are compared with
    /// AchievementInfo.Type as ints in CanComplete and AchievementSchedule. Values 14 and 15 go
    /// beyond the type list described above, and 14 shares the map-star rule with 6, 9 and 13.
    /// </summary>
    public enum AchievementTypes
    {
        StarChest = 1,              //通过区域地图获得星数
        LordLevel = 2,              //主将等级
        GeneralsLevel = 3,          //将领总等级
        Equipment = 4,              //装备强化
        GeneralsCard = 5,           //将领
        PassRegionalMap = 6,        //通过试炼获得星数
        EverydayQuest = 7,          //完成日常任务
        GeneralQuality = 8,         //将领品质
        SurrenderBoss = 9,          //通过炼狱获得星数
        SoldierLevel = 10,          //士兵等级
        SkillLevel = 11,            //技能等级
        FormationLevel = 12,        //阵法等级
        PassEliteMap = 13,          //通过精英地图获得星数
        PassChallengeMap = 14,      //通过挑战地图获得星数
        EquipLevel = 15,            //装备等级
    }

    //检查是否显示外面主界面的红点
    public bool IsShowTip
    {
        // This goes through Player.Instance.PlayerAchievement rather than this instance.
        // Get(false) can return null, which means there is nothing to show.
        get
        {
            List<AchievementInfo> infoList = Player.Instance.PlayerAchievement.Get(false);
            if (infoList == null)
                return false;
            foreach (AchievementInfo a in infoList)
            {
                // Stops at the first claimable entry, because one is enough to show the red dot.
                if (Player.Instance.PlayerAchievement.CanComplete(a))
                {
                    return true;
                }
            }
            return false;
        }
    }

    //检查哪些成就可以完成了
    public List<AchievementInfo> CheckCompletedAchievement()
    {
        //用于播放完成特效
        List<AchievementInfo> playEffList = new List<AchievementInfo>();
        List<AchievementInfo> infoList = Player.Instance.PlayerAchievement.Get(false);
        if (infoList == null)
            return playEffList;

        foreach (AchievementInfo a in infoList)
        {
            if (Player.Instance.PlayerAchievement.CanComplete(a))
            {
                // Only entries not yet flagged are returned, so repeated calls report each newly
                // claimable achievement once for the completion effect. bCompleted is only ever
                // set to true here.
                if (!a.bCompleted)
                {
                    playEffList.Add(a);
                }
                a.bCompleted = true;
            }
        }
        return playEffList;
    }

    //获取成就,true是组内只显示第一个还没完成的
    public List<AchievementInfo> Get(bool useGroup = false)
    {
        // Records the group IDs already represented in the result. It is filled only when useGroup
        // is true, so with useGroup false every entry passes through on its own.
        Hashtable _groupIDTable = new Hashtable();

        // When nothing is visible the method returns null instead of an empty list, so callers
        // must test for null.
        List<AchievementInfo> rList = new List<AchievementInfo>();
        foreach (KeyValuePair<int, AchievementInfo> info in GameConfig.Instance.AchievementList)
        {
            // Example with useGroup: group 5 holds IDs 101, 102 and 103, and 101 is claimed. The
            // first member met is replaced by 102 and the group ID is recorded, so the other two
            // members are skipped and the group contributes only 102.
            AchievementInfo achieInfo = info.Value;

            //useGroup时,判断是否已经添加组ID相同的成就(是否组内只显示第一个)
            //如果要组内全部显示,那么ID相同的成就会组内重复
            if (achieInfo.GroupID != 0 && _groupIDTable.ContainsKey(achieInfo.GroupID) && useGroup)
                continue;

            //组内拿组内第一套的成就
            if (achieInfo.GroupID != 0 && useGroup)
                achieInfo = this.GetWithGroup(achieInfo.GroupID);

            // A group whose members are all claimed makes GetWithGroup return null, so the group
            // is skipped. Its ID is then never recorded, so each later member of that group
            // repeats the lookup and is skipped too.
            if (achieInfo == null || achieInfo.Show == 0)
                continue;

            //未开放成就(拿不到的/前置条件/隐藏功能)
            if (Player.Instance.level < achieInfo.Level)
                continue;

            if (achieInfo != null)
            {
                // The group ID is recorded only after its representative has passed the Show and
                // level checks. A hidden representative therefore leaves the group open to the
                // same lookup from its next member.
                if (useGroup && achieInfo.GroupID != 0)
                    _groupIDTable.Add(achieInfo.GroupID, true);

                // The stored object is the config instance from AchievementList, not a copy, so a
                // caller that changes it, for example by setting bCompleted, changes the config
                // entry.
                rList.Add(achieInfo);
            }
        }

        //成就全部完成
        if (rList.Count <= 0)
            return null;
        return rList;
    }

    //获取成就CFG
    public AchievementInfo Get(int id)
    {
        // Returns null for an unknown ID. IsComplete and CanComplete treat that null as not
        // claimed and not claimable.
        if (GameConfig.Instance.AchievementList.ContainsKey(id))
        {
            return GameConfig.Instance.AchievementList[id];
        }
        return null;
    }

    //通过任务组获取该组ID最小的未完成成就,该组全部完成时返回null
    public AchievementInfo GetWithGroup(int groupID)
    {
        List<AchievementInfo> infoList = this.GetWithGroupAll(groupID);
        if (infoList != null)
        {
            AchievementInfo rInfo = null;
            foreach (AchievementInfo info in infoList)
            {
                if (!IsComplete(info))
                {
                    // Keeps the lowest ID among unfinished members whatever the enumeration order.
                    // For example, members 103, 101 and 102 with 101 claimed yield 102, and with
                    // all three claimed the result stays null.
                    rInfo = rInfo == null ? info : rInfo.ID > info.ID ? info : rInfo;
                }
            }
            return rInfo;
        }
        return null;
    }

    //通过任务组获取任务
    public List<AchievementInfo> GetWithGroupAll(int groupID)
    {
        // Members come back in AchievementList enumeration order, which
        // AchievementScheduleWithGroup uses to number progress. A group ID with no members gives
        // null, not an empty list.
        List<AchievementInfo> rList = new List<AchievementInfo>();
        foreach (KeyValuePair<int, AchievementInfo> info in GameConfig.Instance.AchievementList)
        {
            if (info.Value.GroupID == groupID)
            {
                rList.Add(info.Value);
            }
        }
        if (rList.Count <= 0)
            return null;
        return rList;
    }

    /// <summary>
    /// Collects type-1 entries whose Param2 equals the given world map ID, the same field
    /// CanComplete passes to getWorldMapStarNum for this type. Returns null when nothing matches.
    /// </summary>
    public List<AchievementInfo> GetWithStarChest(int worldMap)
    {
        List<AchievementInfo> rList = new List<AchievementInfo>();
        foreach (KeyValuePair<int, AchievementInfo> info in GameConfig.Instance.AchievementList)
        {
            if (info.Value.Type == 1 && info.Value.Param2 == worldMap)
            {
                rList.Add(info.Value);
            }
        }
        //成就全部完成
        if (rList.Count <= 0)
            return null;
        return rList;
    }

    //根据ID的成就是否已完成了
    public bool IsComplete(int id)
    {
        return IsComplete(Get(id));
    }

    //根据成就CFG获取成就是否已完成了
    public bool IsComplete(AchievementInfo info)
    {
        if (info == null)
            return false;
        // Completion means the claimed bit is set at the entry's Flag/FlagBit position in the
        // player's flag data. So this reports claimed, while CanComplete reports ready but not yet
        // claimed.
        return Player.Instance.flag(info.Flag, info.FlagBit);
    }

    //根据ID判断成就是否已可以领取了
    public bool CanComplete(int id)
    {
        return CanComplete(Get(id));
    }

    //根据成就CFG判断成就是否已可以领取了
    public bool CanComplete(AchievementInfo info)
    {
        if (info == null)
            return false;
        // An achievement that is already claimed is never claimable, so CanComplete does not fire
        // again after the reward is taken.
        if (IsComplete(info))
            return false;
        switch (info.Type)
        {
            case (int)AchievementTypes.StarChest:           //Type=1 通过区域地图获得星数
                // Compares the star count of world map Param2 with the threshold in Param1. For
                // example, Param1 = 30 on a map with 28 stars gives false.
                return Player.Instance.getWorldMapStarNum(info.Param2) >= info.Param1;
            case (int)AchievementTypes.LordLevel:           //Type=2 主将等级
                return Player.Instance.level >= info.Param1;
            case (int)AchievementTypes.GeneralsLevel:       //Type=3 将领总等级
                // Types 3, 10, 11, 12 and 15 read a numeric value with getFlag at a fixed index
                // and compare it with Param1 as a minimum.
                return Player.Instance.getFlag(100) >= info.Param1;
            case (int)AchievementTypes.Equipment:           //Type=4 装备强化
                // Param1 picks one of three 6-bit fields in flag 120, and Param2 is the bit within
                // that field. For example, Param1 = 3 and Param2 = 2 test bit 14, and a Param1
                // outside 1 to 3 is never claimable.
                switch (info.Param1)                        //装备评级(1~3)
                {
                    case 1:
                        return Player.Instance.flag(120, info.Param2);
                    case 2:
                        return Player.Instance.flag(120, info.Param2 + 6); // 每个字段是6位
                    case 3:
                        return Player.Instance.flag(120, info.Param2 + 12);
                    default:
                        return false;
                }
            case (int)AchievementTypes.GeneralsCard:        //Type=5 将领
                // Param1 is looked up as a general ID, and the check reads that general's own
                // Flag/FlagBit. The lookup result is used without a null test, so Param1 must name
                // a configured general.
                GeneralInfo instance = GameConfig.Instance.GetGeneralInfo(info.Param1);
                return Player.Instance.flag(instance.Flag, instance.FlagBit);
            case (int)AchievementTypes.PassRegionalMap:     //Type=6 通过试炼获得星数
            case (int)AchievementTypes.SurrenderBoss:       //Type=9 通过炼狱获得星数        
            case (int)AchievementTypes.PassEliteMap:        //Type=13 通过精英地图获得星数
            case (int)AchievementTypes.PassChallengeMap:    //Type=14 通过挑战地图获得星数
                // The map in Param1 must be completed before its star count is compared with
                // Param2. For example, a cleared map with 2 stars fails a Param2 of 3.
                if (!Player.Instance.isCompletedRegionialMap(info.Param1))
                    return false;
                if (Player.Instance.getRegionialMapStar(info.Param1) < info.Param2)
                    return false;
                return true;
            case (int)AchievementTypes.EverydayQuest:       //Type=7 完成日常任务
                // Daily-quest entries are claimable as soon as they are unclaimed, since the
                // IsComplete test above is their only condition.
                return true;
            case (int)AchievementTypes.GeneralQuality:      //Type=8 将领品质
                // Tests bit Param1 of flag 122 and does not read Param2.
                return Player.Instance.flag(122, info.Param1);
            case (int)AchievementTypes.SoldierLevel:        //Type=10 士兵等级
                return Player.Instance.getFlag(123) >= info.Param1;
            case (int)AchievementTypes.SkillLevel:          //Type=11 技能等级
                return Player.Instance.getFlag(124) >= info.Param1;
            case (int)AchievementTypes.FormationLevel:      //Type=12 阵法等级
                return Player.Instance.getFlag(125) >= info.Param1;
            case (int)AchievementTypes.EquipLevel:          //Type=15 装备等级                   
                return Player.Instance.getFlag(126) >= info.Param1;       
            default:
                return false;
        }
    }

    //获取指定组中一个成就的进度值,cusSchedule:玩家进度 maxSchedule:成就进度上限
    public bool AchievementScheduleWithGroup(int groupID, out int cusSchedule, out int maxSchedule)
    {
        // Progress here is the 1-based position of the group's current unfinished entry in
        // GetWithGroupAll order, out of the group size. For example, members 101, 102 and 103 with
        // 102 current give 2 of 3.
        AchievementInfo findA = this.GetWithGroup(groupID);
        List<AchievementInfo> aList = this.GetWithGroupAll(groupID);
        int countIdx = 0;
        maxSchedule = aList == null ? 0 : aList.Count;
        cusSchedule = countIdx;
        // A fully claimed group still reports maxSchedule as its size, but cusSchedule is 0 and
        // the method returns false. An unknown group gives 0 of 0.
        if (findA == null || aList == null)
            return false;
        foreach (AchievementInfo a in aList)
        {
            ++countIdx;
            if (findA.ID == a.ID)
            {
                cusSchedule = countIdx;
                return true;
            }
        }
        return false;
    }
    
    //获取一个ID成就的进度值,cusSchedule:玩家进度 maxSchedule:成就进度上限
    public bool AchievementSchedule(int id, out int cusSchedule, out int maxSchedule)
    {
        maxSchedule = 0;
        cusSchedule = 0;
        // Unlike CanComplete, this does not test IsComplete, so a claimed entry still reports its
        // progress. An unknown ID leaves both outputs at 0 and returns false.
        AchievementInfo a = Player.Instance.PlayerAchievement.Get(id);
        if (a == null)
            return false;

        switch (a.Type)
        {
            // Counter types report the live value against Param1 and return true even when the
            // target is not reached. Here the return value only says that a pair was produced.
            case (int)AchievementTypes.StarChest:           //Type=1 通过区域地图获得星数
                cusSchedule = Player.Instance.getWorldMapStarNum(a.Param2);
                maxSchedule = a.Param1;
                return true;
            case (int)AchievementTypes.LordLevel:           //Type=2 主将等级
                cusSchedule = Player.Instance.level;
                maxSchedule = a.Param1;
                return true;
            case (int)AchievementTypes.GeneralsLevel:       //Type=3 将领总等级
                cusSchedule = Player.Instance.getFlag(100);
                maxSchedule = a.Param1;
                return true;
            case (int)AchievementTypes.Equipment:           //Type=4 装备强化
                bool hasValue = false;
                switch (a.Param1)                           //装备评级(1~3)
                {
                    case 1:
                        hasValue = Player.Instance.flag(120, a.Param2);
                        break;
                    case 2: 
                        hasValue = Player.Instance.flag(120, a.Param2 + 6); // 每个字段是6位
                        break;
                    case 3:
                        hasValue = Player.Instance.flag(120, a.Param2 + 12);
                        break;
                    default:
                        break;
                }
                // Bit-based types report 1 of 1 or 0 of 1. Unlike the counter types, their return
                // value equals whether the condition holds.
                cusSchedule = hasValue ? 1 :0;
                maxSchedule = 1;
                return hasValue;
            case (int)AchievementTypes.GeneralsCard:        //Type=5 将领
                GeneralInfo instance = GameConfig.Instance.GetGeneralInfo(a.Param1);
                bool had = Player.Instance.flag(instance.Flag, instance.FlagBit);
                cusSchedule = had ? 1 : 0;
                maxSchedule = 1;
                return had;
            case (int)AchievementTypes.PassRegionalMap:     //Type=6 通过试炼获得星数
            case (int)AchievementTypes.SurrenderBoss:       //Type=9 通过炼狱获得星数        
            case (int)AchievementTypes.PassEliteMap:        //Type=13 通过精英地图获得星数
            case (int)AchievementTypes.PassChallengeMap:    //Type=14 通过挑战地图获得星数
                bool passed = false;
                if (Player.Instance.isCompletedRegionialMap(a.Param1) &&
                    Player.Instance.getRegionialMapStar(a.Param1) >= a.Param2)
                {
                    passed = true;
                }
                cusSchedule = passed ? 1 : 0;
                maxSchedule = 1;
                return passed;
            case (int)AchievementTypes.EverydayQuest:       //Type=7 完成日常任务
                // Always 1 of 1, matching the unconditional true that CanComplete gives this type.
                bool everydayQuest = true;
                cusSchedule = everydayQuest ? 1 : 0;
                maxSchedule = 1;
                return everydayQuest;
            case (int)AchievementTypes.GeneralQuality:      //Type=8 将领品质
                bool generalsQual = Player.Instance.flag(122, a.Param1);
                cusSchedule = generalsQual ? 1 : 0;
                maxSchedule = 1;
                return generalsQual;
            case (int)AchievementTypes.SoldierLevel:        //Type=10 士兵等级
                cusSchedule = Player.Instance.getFlag(123);
                maxSchedule = a.Param1;
                return true;
            case (int)AchievementTypes.SkillLevel:          //Type=11 技能等级
                cusSchedule = Player.Instance.getFlag(124);
                maxSchedule = a.Param1;
                return true;
            case (int)AchievementTypes.FormationLevel:      //Type=12 阵法等级
                cusSchedule = Player.Instance.getFlag(125);
                maxSchedule = a.Param1;
                return true;    
            case (int)AchievementTypes.EquipLevel:          //Type=15 装备等级
                cusSchedule = Player.Instance.getFlag(126);
                maxSchedule = a.Param1;
                return true;          
            default:
                return false;
        }
    }
}

#region 全民代理活动

/// 【桃园结义】
/// 记录状态：活动是否已经领取
/// 总共记录：1个bool
[Serializable]
public class Activity_TaoyuanInfo
{
    //领取状态
    public bool isGet;

    //初始化
    public Activity_TaoyuanInfo() 
    {        
    }
}

/// 【梦魇炎魔】
/// 记录状态：活动的当前进度
[Serializable]
public class Activity_MenghuoInfo
{
    //活动的当前进度
    public int today;                   //今天真正领取了多少
    public bool finished_today;         //今天是否已经领取大奖

    //初始化
    public Activity_MenghuoInfo() 
    {        
    }
}

/// 【董卓无双】
/// 记录状态：活动的当前进度
[Serializable]
public class Activity_DongzhuoInfo
{
    /// <summary>
    /// Because the field is static, it is shared by all instances and is not part of any instance's
    /// serialized state.
    /// </summary>
    public static int startHour = 21;   //活动开始时间

    public int bossHP;      //当前boss血量
    public int bossMaxHP;   //boss的最大血量

    //构造
    public Activity_DongzhuoInfo()
    {
    }
}

/// 【常备馅否】
/// 记录状态：是否有状态需要记录
/// 总共记录：0个bool
[Serializable]
public class Activity_CBPInfo
{
    public int reward_crystal;      //玩家能拿到的钻石
    public int reward_item;         //玩家能拿到的道具

    private float cd_seconds;       //总共要cd几秒
    private float cd_startTime;     //cd的起始时间(游戏开始到现在)

    //构造
    public Activity_CBPInfo()
    {
    }

    //清除奖励信息
    public void clearReward()
    {
        this.reward_crystal = 0;
        this.reward_item = 0;
    }

    //开始计时CD
    public void startCDTime(int seconds)
    {
        this.cd_seconds = seconds;
        // The start is taken from real time since application start, so the countdown ignores
        // Time.timeScale and only holds within the current run.
        this.cd_startTime = Time.realtimeSinceStartup;
    }

    //获取CD时间
    public float cdTime
    {
        get
        {
            // Remaining seconds, clamped at zero. For example, startCDTime(30) followed by 12
            // seconds gives 18, and any time past 30 seconds gives 0. Before startCDTime both
            // fields are 0, so this reads 0.
            return Mathf.Max(0.0f, (cd_seconds - (Time.realtimeSinceStartup - cd_startTime)));
        }
    }
}

/// 【全民无双】
/// 记录状态：活动的当前进度
[Serializable]
public class Activity_RunawayInfo
{
    //1.记录下这四个重要的参数
    public int level;           //玩家当前正在挑战第几层
    public int count;           //玩家当前已挑战次数
    public int maxCount;        //玩家最大可挑战次数
    public int totalExponent;   //玩家当前的总指数

    //2.以下三个参数不用记录(每次打开界面时, 会从 RunawayConfig 重新获取)
    public int currentExponent; //当前层的剩余指数
    public int maxLevel;        //挑战活动的最大层数
    public int maxExponent;     //当前层的最大指数

    //3.以下三个参数也不用记录(每次打开界面时, 会从 player 对象重新计算)
    public RunawayMode mode;               //玩家选择的模式
    public bool isBuyAttr;                  //是否展开过一次购买属性
    public int[,] bossIds = new int[4, 3];  //玩家挑选的bossIds

    //4..以下参数是当前战斗要传给服务器的参数
    public int[] attrs = new int[4];    //玩家购买的属性
    public Dictionary<uint, int> totleAddAttr = new Dictionary<uint, int>();

    //初始化
    public Activity_RunawayInfo() 
    {
        // These two attributes are always present in the dictionary, each starting at 0.
        totleAddAttr[(uint)GOBAttrType.Type_atk] = 0; //默认值为0(物攻)
        totleAddAttr[(uint)GOBAttrType.Type_hp_max] = 0;//默认值为0(兵力上限)
    }
}

#endregion

#region 全民活动

/// 【激情三国】
/// 记录状态：活动的当前进度
/// 总共记录：5个int
[Serializable]
public class Activity_IkkitousenInfo
{
    //活动的当前进度
    public IkkitousenMode mode;         //活动难度，-1无，0普通，1困难
    /// <summary>
    /// Five stages indexed 0 to 4. The constructor starts each stage at zero completions with a
    /// limit of 2.
    /// </summary>
    public int[] count       = new int[5];  //活动的每关的完成次数
    public int[] maxCount    = new int[5];  //活动的每关的最大完成次数

    //初始化
    public Activity_IkkitousenInfo() 
    {
        //每关最大(2)
        for(int i = 0; i < 5; ++i)
        {
            count[i] = 0;           
        }

        for(int i = 0; i < 5; ++i)
        {
            maxCount[i] = 2;
        }        
    }
}

#endregion


#region 首冲礼包与累冲礼包

/// 【首冲礼包】
/// 记录状态：活动当前的进度
/// 花了多少钱
[Serializable]
public class Activity_FirstRechargeInfo
{
    //活动的当前进度
    public int first_recharge_yuanbao;            //首次库克币购买量
    public bool has_get_reward;

    //初始化
    public Activity_FirstRechargeInfo()
    {
        first_recharge_yuanbao = 0;
        has_get_reward = false;
    }
}

//每个奖励按钮
public class FirstRecharge_Reward
{
    public int index;			//档次(0,1,2,3)
    public int recharge;		//等级限制
    public int yuanbao;			//库克币
    public int money;			//铜币
    public int crystal;			//水晶
    public int item_1;
    public int item_2;
    public int item_3;

    //构造函数
    public FirstRecharge_Reward(int _index, int _recharge, int _yuanbao, int _money, int _crystal, int item1, int item2, int item3)
    {
        // The arguments arrive as yuanbao, money, crystal, while TotalRecharge_Reward takes
        // crystal before money, so positional arguments must follow each constructor's own order.
        index = _index;
        recharge = _recharge;
        yuanbao = _yuanbao;
        money = _money;
        crystal = _crystal;
        item_1 = item1;
        item_2 = item2;
        item_3 = item3;
    }
}

//累冲礼包
[Serializable]
public class Activity_TotalRechargeInfo
{
    public const int MAX_REWARD_COUNT = 4;  //累充活动总4档

    //活动状态
    public int total_recharge_yuanbao;            //累计充值
    public bool[] has_get_reward;

    public Activity_TotalRechargeInfo()
    {
        total_recharge_yuanbao = 0;

        // One claimed flag per tier, indexed like TotalRecharge_Reward.index from 0 to 3.
        has_get_reward = new bool[MAX_REWARD_COUNT];
        for (int i = 0; i < has_get_reward.Length; ++i)
        {
            has_get_reward[i] = false;
        }
    }
}

//每个奖励按钮
public class TotalRecharge_Reward
{
    public int index;			//档次(0,1,2,3)
    public int recharge;		//等级限制
    public int crystal;			//水晶
    public int money;			//铜币
    public int equip1_id;		//装备1的id
    public int equip1_lv;		//装备1的等级
    public int equip2_id;		//装备2的id
    public int equip2_lv;		//装备2的等级

    //构造函数
    public TotalRecharge_Reward(int _index, int _recharge, int _crystal, int _money, int _equip1, int _lv1, int _equip2, int _lv2)
    {
        index = _index;
        recharge = _recharge;
        crystal = _crystal;
        money = _money;
        equip1_id = _equip1;
        equip1_lv = _lv1;
        equip2_id = _equip2;
        equip2_lv = _lv2;
    }
}

#endregion

//约会活动
public class Activity_DatesInfo
{
    public bool can_get_reward1;         //第一次可以领
    public bool can_get_reward2;         //第二次可以领

    public Activity_DatesInfo()
    {
       
    }
}
