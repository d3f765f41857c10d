/// <summary>
/// Declares the integer enumerations shared across the game: scenes, message boxes, network errors,
/// battle modes and states, skill and buff effects and triggers, items, generals, shops, chat,
/// activities, guides and server status. Members without an explicit value count up by one from the
/// previous member, so inserting a member mid-list renumbers everything after it. Many enums give 0
/// a Null or None member so default(T) is a named value, while others start at 1 and leave 0
/// unnamed. TargetType and SoundEffect use powers of two, and several enums end with a Max member
/// one past their last real value.
/// </summary>
public enum FXID_DEFINE
{
    DAMAGE_FX = 9999,
}

//游戏版本
public enum GameVersion
{
    /// <summary>
    /// The value packs several decimal fields into one int and stays below int.MaxValue
    /// (2147483647); appending one more digit would overflow the enum's int underlying type.
    /// </summary>
    Client_Version = 201408141, // YYYY|MM|DD|X ，X为当日发版次数
    Protocol_Version = 1, //协议版本
}

public enum PACK_VERSION
{
    PV_1 = 1,	// 初始版本
}

//消息框
public enum MsgBoxType
{
    /// <summary>
    /// Later members count up implicitly: OKCancel is 1, RetryCancel 2, RechargeCancel 3.
    /// </summary>
    MsgBoxType_OK = 0,		//仅有确定
    MsgBoxType_OKCancel,		//确定 & 取消
    MsgBoxType_RetryCancel,		//重试 & 取消
    MsgBoxType_RechargeCancel,		//跳充值 & 取消
}

public enum MsgBoxResult
{
    /// <summary>
    /// Cancel is 1, Retry 2 and Recharge 3; these numbers need not line up by meaning with
    /// MsgBoxType members of the same value.
    /// </summary>
    MsgBoxResult_OK = 0,		//确定
    MsgBoxResult_Cancel,		//取消
    MsgBoxResult_Retry,		//重试
    MsgBoxResult_Recharge,		//跳充值
}

//窗口状态
public enum UIMoveType
{
    /// <summary>
    /// None takes 0 implicitly, so an unassigned UIMoveType field reads as None.
    /// </summary>
    None,
    moveIn,			//移入
    moveOut,		//移出
}

//全局错误码
public enum ErrorType
{
    /// <summary>
    /// Values start at 1, so default(ErrorType), which is 0, names no member.
    /// </summary>
    System = 1,		//系统
    Network = 2,		//网络
    UserCustom = 3,		//用户自定义
}

public enum NetErrorID
{
    None = 0,
    ConnectFail = 1,	//连接失败
    Disconnect = 2,	//断开连接
    CancelReconn = 3, //取消断线重连
}

//全局定义
public enum SceneDefine
{
    /// <summary>
    /// Scene_Null is -1 rather than 0, so default(SceneDefine) is Scene_Start, not Scene_Null.
    /// </summary>
    Scene_Null = -1,
    Scene_Start = 0,
    Scene_Lobby = 1,
    Scene_SelectMap = 2,
    Scene_Property = 3,
    Scene_Ready = 4,
    Scene_Stage = 5,
    Scene_Achievement = 6,
    Scene_Loading = 7,
    Scene_Info = 8,
    Scene_Compose = 9,
    Scene_GeneralUpgrade = 10,
    Scene_GeneralSell = 11,
    Scene_GeneralStar = 12,
    Scene_GeneralRecruit = 13,
    Scene_Manor = 14,
    Scene_CashShop = 15,
    Scene_ReadyContrast = 16,
    Scene_Tutorial = 17,
    Scene_Friend = 18,
    Scene_BigMap = 19,
    Scene_Pay = 20,
    Scene_Login = 21,
    Scene_Cutscene = 22,
    Scene_AssistGeneral = 23,
    Scene_Challenge = 24,
    Scene_Ladder = 25,
    Scene_SignIn = 26,
    Scene_Activity = 27,
    Scene_Update = 28,
    // Scenes that CashShopUI and TutorialManager name but this game does not have.
    Scene_Tower = 100,
    Scene_Team_creator = 101,
    Scene_Gamble = 102,
    Scene_Build_All = 103,
    Scene_Build_Attack = 104,
    Scene_Build_Defense = 105,
    Scene_Build_Support = 106,
    Scene_Build_Job = 107,
    Scene_Build_IS = 108,
    Scene_Build_Equip = 109,
    Scene_Android_Creator = 110,
    Scene_Android_Information = 111,
    Scene_Android_InterSystem = 112,
    Scene_Lair = 113,
    Scene_Lair_Boss = 114,
    Scene_Lair_Cave = 115,
    /// <summary>
    /// The block from 100 to 116 leaves 29 through 99 free, so further scenes numbered after
    /// Scene_Update do not collide with it.
    /// </summary>
    Scene_Lair_Nian = 116,
}

/// <summary>
/// 资源类型
/// </summary>
public enum AssetResType
{
    /// <summary>
    /// Implicit values run 0 to 3 in declaration order.
    /// </summary>
    ResourceAssets = 0,		// Assets/Resources 中的资源
    Scenes,					// Scenes 文件夹下的场景资源
    UIAtlases,				// Atlases文件夹下的UIAtlas图集资源
    Streaming,               // Streaming/Resources中的资源
}

public enum LoginTypes
{
    None = 0,			//未登陆
    AccountLogin = 1,			//使用账号登陆
    QuickLogin = 2,			//快速登陆
}

public enum FormationPos
{
    /// <summary>
    /// Positions are 1 to 3 front to back, and 0 names no position.
    /// </summary>
    before = 1,              //前
    middle = 2,              //中
    back = 3,                //后
}

public enum SoundResType
{
    SoundResType_Null = 0,
    SoundResType_BGM,				//BGM
    SoundResType_Sound,				//音效
}

public enum BattleMode
{
    BattleMode_PVE = 0,
    BattleMode_PVP = 1,
}

public enum BattleResult
{
    /// <summary>
    /// With no explicit values, Win is 0 and is the default, Lost is 1 and Dogfall 2.
    /// </summary>
    BattleResult_Win,
    BattleResult_Lost,
    BattleResult_Dogfall,
}


public enum TalkBelong
{
    TalkBelong_Null = 0,
    TalkBelong_Player,
    TalkBelong_Npc,
}


public enum MoveGridState
{
    MoveGridState_NULL = 0,
    MoveGridState_Move,			//地格移动
    MoveGridState_IDEL,			//地格静止
    MoveGridState_Enter,			//登场
    MoveGridState_Out,			//退场
}

public enum TargetType
{
    /// <summary>
    /// The values are distinct powers of two, so targets can be combined with bitwise OR, e.g.
    /// Enemy | EnemyNpc = 12. Without a [Flags] attribute, ToString on such a combination prints
    /// the number 12 rather than the member names.
    /// </summary>
    TargetType_Self = 1,           //自身
    TargetType_SelfNpc = 2,           //自身NPC
    TargetType_Enemy = 4,           //敌
    TargetType_EnemyNpc = 8,           //敌NPC
}

public enum EffectType
{
    /// <summary>
    /// Values jump between blocks: 1 to 11, then 51 to 57, then 100, 200 to 222, 250 to 252 and 300
    /// to 301. Numbers in the gaps, such as 52 or 12, cast to an unnamed EffectType.
    /// </summary>
    Type_Null = 0,
    //ce
    Type_Hurt = 1,			//伤害
    Type_Recover_Hp = 2,			//恢复HP
    Type_Recover_Energy = 3,			//恢复气力
    Type_Seal_Skill = 4,			//封印技能
    Type_Add_Soldier = 5,			//加兵
    Type_Absorb_Soldier = 6,			//吸兵
    Type_Create_Bullet = 7,			//创建弹道
    Type_Add_Buff = 8,			//挂BUFF
    Type_Displacement = 9,			//位移
    Type_Recover_Mp = 10,			//回复MP
    Type_Gain_Skill = 11,				//获得技能
    //re
    Type_Gain_Item = 51,			//获得道具
    /// <summary>
    /// No member holds 52, so the gain block has a hole between Type_Gain_Item 51 and this member.
    /// </summary>
    Type_Gain_Money = 53,			//获得金钱
	Type_Gain_Exp = 54,				//获得经验值
    Type_Gain_Exploit = 55,			//获得军功
	Type_General_Recruit = 56,		//武将招募
    Type_Gain_APoint = 57,         //获得行动力
    //动作相关
    Type_Aid_Skill = 100,			//搀扶
    Type_Use_Skill = 200,			//发动技能
    Type_CastSpell_Skill = 201,		//技能开吟唱
    Type_BingDong = 202,			//冰冻
    Type_YunXuan = 203,			//晕眩
    Type_TieBi = 204,			//铁壁
    Type_Change_Attr = 205,			//改变属性
    Type_LiJian = 206,			//立见
    Type_ShenGong = 207,			//神攻
    Type_WuShuang = 208,			//无双
    Type_TieQi = 209,			//铁骑
    Type_YiZhou = 210,         //移咒
    Type_BuQu = 211,		    //不屈
    Type_TianXiang = 212,			//天翔
    Type_HuChi = 213,			//护持
    Type_LianZhan = 214,         //连斩
    Type_ShenSu = 215,         //神速
    Type_YinZiBoFa = 216,  //引字拨法
    Type_KongChengJi = 217, //空城计
    Type_ZhongYi = 218,   //忠义
    Type_YuanJun = 219,   //援军
    Type_JianXion = 220,   //奸凶
    Type_HuDun = 221,     //护盾
    Type_PiBing = 222,    //屁兵

    /// <summary>
    /// This block starts at 250, past the last action value of 222.
    /// </summary>
    Type_ShenDun = 250,  //神盾
    Type_FengJin = 251,   //锋禁
    Type_ShunYi = 252,      //瞬移

    //剧情相关
    Type_ZhanSha = 300,	/*斩杀*/
    Type_HuiChun = 301,	/*回春*/
}

public enum EquipPos
{
    /// <summary>
    /// EquipPos_Max is 4, one past MilitaryBook at 3, so it marks the end of the slot range Weapon
    /// to MilitaryBook, which is 1 to 3.
    /// </summary>
    EquipPos_Null = 0,
    EquipPos_Weapon,
    EquipPos_Mount,
    EquipPos_MilitaryBook,
    EquipPos_Max,
}


public enum SkillType
{
    /// <summary>
    /// Skill kinds are numbered 1 to 4, and 0 names no kind.
    /// </summary>
    Type_Attack = 1,
    Type_Skill = 2,
    Type_PassSkill = 3,
    Type_ReinSkill = 4,
}

/// <summary>
/// 技能触发类型
/// </summary>
public enum Skill_TriggerType
{
    /// <summary>
    /// The numbering differs from Buff_TriggerType for shared names: Trigger_Attack is 7 here but 4
    /// there, so a cast between the two enums maps to different triggers.
    /// </summary>
    Trigger_Null = 0,
    Trigger_StartBattle = 1,   //战斗开始
    Trigger_Damage = 2,  //受击
    Trigger_Death = 3,   //死亡
    Trigger_EnemyDamage = 4,   //敌受击
    Trigger_EnemyDeath = 5,   //敌死亡
    Trigger_SoldierDeath = 6,     //士兵死亡
    Trigger_Attack = 7,   //攻击
    Trigger_Skill = 8,    //放技能
    Trigger_NoSoldier = 9,  //撤退
    Trigger_SkillDamageEnemy = 10,  //技能伤及敌
    Trigger_AttackDamageEnemy = 11,  //普攻伤及敌
}

public enum FormationType
{
    FormationType_Null = 0,
    FormationType_tian,
    FormationType_di,
    FormationType_ren,
}


public enum SubBattleState
{
    SubBattleState_Null = 0,
    /// <summary>
    /// Battle is 1, Skill 2, Bullet 3 and Death 4, with Null at 0.
    /// </summary>
    SubBattleState_Battle=1,
    SubBattleState_Skill = 2,
    SubBattleState_Bullet = 3,
    SubBattleState_Death = 4,
}

//武将资源类型
public enum FXResourceType
{
    FXResourceType_Null = 0,
    FXResourceType_Prefab,
    FXResourceType_SAnim,
}

//大地图 状态
public enum BirthType
{
    /// <summary>
    /// Only Self is explicit at 1; Stage, Enemy, EnemyNpc and Target follow as 2 to 5.
    /// </summary>
    BirthType_Self = 1,				//玩家
    BirthType_Stage,				    //关卡
    BirthType_Enemy,				    //敌
    BirthType_EnemyNpc,				//敌NPC
    BirthType_Target,				    //对象
}

//大地图 状态
public enum ReinStatus
{
    /// <summary>
    /// The steps take 0 to 4 in declaration order, with End at 4.
    /// </summary>
    Null=0,
    toStage,        //开始剧情
    skill,      //技能
    backStage,      //回到关卡
    End,         //剧情结束
}

public enum EventPages
{
    Null = 0,
    New = 1,
    Hot = 2,
    Sale = 3,
    LimitTime = 4,
    LimitQuantity = 5,
    Group = 6,
}

public enum GeneralRank
{
    /// <summary>
    /// GeneralRank_MAX is 7, one past red at 6; the 1 to 6 numbering matches ShopItemQuality and
    /// ItemQuality colour for colour.
    /// </summary>
    GeneralRank_white = 1,
    GeneralRank_green = 2,
    GeneralRank_blue = 3,
    GeneralRank_purple = 4,
    GeneralRank_orange = 5,
    GeneralRank_red = 6,
    GeneralRank_MAX = 7,
}

public enum General_Page
{
    None = 0,
    General_Info = 1,
    General_Equip = 2,
    General_Upgarde = 3,
}

public enum General_SubPage
{
    None = 0,
    Equip = 1,
    Skill = 2,
    Solider = 3,
    Formation = 4,
}

public enum RecruitTypes
{
    None = 0,
    /// <summary>
    /// Implicit values: Free 1, Treat 2, Heavily 3, Shop 4, Ten 5.
    /// </summary>
    Free,           //免费
    Treat,          //试
    Heavily,        //重金
    Shop,           //店长
    Ten,            //招十
}

public enum ShopItemQuality
{
    Null = 0,
    white = 1,
    green = 2,
    blue = 3,
    purple = 4,
    orange = 5,
    red = 6,
}

public enum ShopTableType
{
    None = 0,
    Box = 1,
    Money = 2,
    Crystal = 3,
    APoint = 4,
    Exploit = 5,
}

public enum ItemType
{
    /// <summary>
    /// ItemType_Max is 4, one past Consumables at 3.
    /// </summary>
    ItemType_Null = 0,
    ItemType_Equip,			//装备
    ItemType_Material,			//材料
    ItemType_Consumables,        //消耗品
    ItemType_Max,
}

public enum GeneralType
{
    /// <summary>
    /// GenaralType_Max is 4, one past Physical at 3.
    /// </summary>
    GeneralType_Null = 0,
    GeneralType_Warrior,		//武将
    GeneralType_Technique,		//文曲
    GeneralType_Physical,		//体魄
    GenaralType_Max,
}

public enum TutorialSteps
{
    start = 0,
    story1 = 1,
    story1_end = 2,
    story2 = 3,
    story2_end = 4,
    end = 5,
}

public enum PlayerGameStep
{
    /// <summary>
    /// The tens digit groups a stage and the units digit its outcome: 20 begins a stage, 21 is its
    /// failure and 22 its success. Story and guide stages use only 0 and 1 as units.
    /// </summary>
    GameStep_Login_Succeed = 10,
    GameStep_New_Player_Begin = 20,
    GameStep_New_Player_Failed = 21,
    GameStep_New_Player_Succeed = 22,
    GameStep_Story_Begin = 30,
    GameStep_Story_End = 31,
    GameStep_Guide_Stage_Begin = 40,
    GameStep_Guide_Stage_End = 41,
    GameStep_New_General_Begin = 50,
    GameStep_New_General_Failed = 51,
    GameStep_New_General_Succeed = 52,
}

public enum GeneralSex
{
    Man = 0,        //男
    Woman = 1,     //女
}

public enum ItemSubType
{
    ItemSubType_Null = 0,
    /// <summary>
    /// Subtypes run 1 to 6 explicitly, and ItemSubType_Max is 7.
    /// </summary>
    ItemSubType_Weapon = 1,		//武器
    ItemSubType_Mount = 2,		//坐骑
    ItemSubType_MilitaryBook = 3,		//兵书
    ItemSubType_Fragmentary = 4,        //碎片
    ItemSubType_Soul = 5,        //墨魂
    ItemSubType_GiftBag = 6,   //礼包
    ItemSubType_Max = 7,
}

public enum EquipType
{
    EquipType_Null = 0,
    /// <summary>
    /// EquipType_Max is 7, one past SwordDouble at 6.
    /// </summary>
    EquipType_SwordSingle = 1,		//单刃剑
    EquipType_Fan = 2,		        //扇
    EquipType_Bow = 3,		//弓
    EquipType_Lyre = 4,		//琴
    EquipType_Spear = 5,		//枪
    EquipType_SwordDouble = 6,     //双刃剑
    EquipType_Max = 7,
}

public enum ItemQuality
{
    ItemQuality_White = 1,
    ItemQuality_Green = 2,
    ItemQuality_Blue = 3,
    ItemQuality_Purple = 4,
    ItemQuality_Orange = 5,
    ItemQuality_Red = 6,
    /// <summary>
    /// ItemQuality_MAX is 7, one past Red at 6, and 0 names no quality.
    /// </summary>
    ItemQuality_MAX = 7,
}

public enum ChatTypes
{
    /// <summary>
    /// Chat channels are explicit from 0 to 6, with public chat as the default 0.
    /// </summary>
    chat_public = 0,      //世界聊天
    chat_system = 1,      //系统播报
    chat_notice = 2,      //全屏告知
    chat_important = 3,  //重要聊天
    chat_private = 4,     //私聊
    chat_bugle_big = 5,  //喇叭(大)
    chat_bugle_small = 6,  //喇叭(小)
}

public enum FriendTypes
{
    none = 0,
    friend = 1,
    enemy = 2,
}

public enum PriceTypes
{
    /// <summary>
    /// Price currencies run 1 to 4, and Null at 0 names none.
    /// </summary>
    Null = 0,
    Money = 1,
    Cash = 2,
    FSPoint = 3,
    Exploit = 4,
}

public enum SceneEffect
{
    SceneEffect_Null = 0,
    SceneEffect_FadeOut_BG = 1,   //背景淡出
    SceneEffect_FadeInOut_Black = 2,   //黑幕并入出
    SceneEffect_FadeInOut_Black_Loading = 3,   //黑幕并入出&LOADING
    SceneEffect_Loading = 4,   //转LOADING
}

//职业类型
public enum SoldierType
{
    /// <summary>
    /// The default 0 names no soldier type.
    /// </summary>
    SoldierType_None = 0,
    SoldierType_Sword = 1,		//剑兵
    SoldierType_Bow = 2,		//弩兵
    SoldierType_Spear = 3,		//枪兵
    SoldierType_Mallet = 4,		//锤兵
    SoldierType_Cavalry = 5,		//骑兵
}

public enum WaitLoadUI
{
    None,
    EquipUI,
    EquipUpgradeUI,
    MiliBookUI,
    MiliBookUpgradeUI,
}

public enum BuffType
{
    /// <summary>
    /// Gainbuff takes 1 and Debuff 2 implicitly.
    /// </summary>
    Type_Null = 0,
    Type_Gainbuff,				//增益
    Type_Debuff,				//减益
}

//buff触发类型
public enum Buff_TriggerType
{
    /// <summary>
    /// These values differ from Skill_TriggerType even where names match: Trigger_Attack is 4 here
    /// and 7 there.
    /// </summary>
    Trigger_Null = 0,
    Trigger_Immediate = 1,		//立即
    Trigger_Damage = 2,		//受击
    Trigger_Death = 3,		//死亡
    Trigger_Attack = 4,		//攻击
}

public enum GOBAttrOp
{
    /// <summary>
    /// Operations run 1 to 4, and 0 names no operation; Attrop_Current keeps its own spelling as
    /// the member name.
    /// </summary>
    AttrOp_Base = 1,        //基础值
    AttrOp_Value = 2,       //绝对值
    AttrOp_Percent = 3,     //百分比值
    Attrop_Current = 4,     //非元素属性当前值
}

public enum BulletMethodType
{
    /// <summary>
    /// Implicit values run from OneLine 1 to Follow 7.
    /// </summary>
    BulletMethodType_NULL = 0,
    BulletMethodType_OneLine,  //单体直线向左
    BulletMethodType_OneColume,    //单体直线向前
    BulletMethodType_SingleTarget,		//单体导弹
    BulletMethodType_Cyclone,		//台风
    BulletMethodType_LineArrow,		//直线箭矢
    BulletMethodType_Custom,	//自定义
    BulletMethodType_Follow,	//跟随武将
}

//摄像机控制类型
public enum CemeraControlType
{
    Cemera_Control_Invalid = 0,
    Cemera_MouseControl = 1,	//鼠标控制
    Cemera_TouchControl = 2,	//触屏控制
}

public enum GameBattleMode
{
    /// <summary>
    /// Members up to PVP_Ladder count 0 to 7, then Tutorial jumps to 10 and the activity modes to
    /// 20 to 22. Casting 8, 9 or 11 to 19 gives an unnamed mode.
    /// </summary>
    GameBattleMode_PVE, //正常关卡
    GameBattleMode_PVP, //PVP模式
    GameBattleMode_FIGHT_ITEM, //发生道具战斗
    GameBattleMode_FIGHT_MANOR, //庄园掠夺
    GameBattleMode_Manor_Revenge, //庄园复仇
    GameBattleMode_Enemy, //大地图敌人遭遇
    GameBattleMode_Challenge, //挑战模式
    GameBattleMode_PVP_Ladder, //天梯赛,
    GameBattleMode_Tutorial=10,//引导阶段
    GameBattleMode_Activity_CBP=20,
    GameBattleMode_Activity_Runaway=21,
    GameBattleMode_Activity_Ikkitousen=22,
}

public enum ActivityType
{
    /// <summary>
    /// Each member carries a StringValue string; for members 1 to 10 the string opens with the
    /// member's value as two digits, e.g. Activity_Runaway 10 pairs with a string starting 10.
    /// </summary>
    [StringValue("Activity_Null")]
    Activity_Null = 0,
    [StringValue("01_Activity_FirstCharge")]
    Activity_FirstCharge = 1, //首充
    [StringValue("02_Activity_ChargeReward")]
    Activity_ChargeReward = 2, //累充
    [StringValue("03_Activity_Consumption")]
    Activity_Consumption = 3, //累消
    [StringValue("04_Activity_Sworn")]
    Activity_Sworn = 4, //结义之刻
    [StringValue("05_Activity_Menghuo")]
    Activity_Menghuo = 5, //孟获之乱
    [StringValue("06_Activity_Dates")]
    Activity_Dates = 6, //约会
    [StringValue("07_Activity_Ikkitousen")]
    Activity_Ikkitousen = 7,//一骑当千
    [StringValue("08_Activity_CBP")]
    Activity_CBP = 8, //功成名就
    [StringValue("09_Activity_Dongzhuo")]
    Activity_Dongzhuo = 9,//搜查董卓
    [StringValue("10_Activity_Runaway")]
    Activity_Runaway = 10, //逃亡

}


//成就表类型
public enum AchTableType
{
    None = 0,
    /// <summary>
    /// None at 0 matches none of the listed ID ranges, and each later table covers the next block
    /// of one hundred.
    /// </summary>
    Ach_1 = 1,	//1~100
    Ach_2 = 2,	//101~200
    Ach_3 = 3,	//201~300
    Ach_4 = 4, //301-400
}

//武将升级花费类型
public enum CharUpgradeCostType
{
    general = 1,	//武将
    soldier = 2,	//士兵
}

public enum SysFunctions
{
    /// <summary>
    /// SysFunctions leaves 4 to 9 unnamed between PVP_Mode 3 and MiliBook_Compose 10.
    /// </summary>
    PVE_Normal = 0,
    PVE_Elite = 1,
    PVE_Challenge = 2,
    PVP_Mode = 3,
    MiliBook_Compose = 10,
    ManorMap = 11,
    Friend = 12,
    Activity = 13,
    Activity_FirstCharge = 14,
    Achievement = 15,
    General_Info = 16,
    General_Upgrade = 17,
    General_Star = 18,
    General_Sell = 19,
    General_Recruit = 20,
}

/// <summary>
/// 自定义数据（刷新机制）的KEY 值定义
/// </summary>
public enum customDataKey
{
    /// <summary>
    /// Keys 5 to 9 are unnamed, so Key_General_Index sits apart at 10.
    /// </summary>
    Key_FinishGuide = 1,        //完成的模块引导
    Key_CurrentGuide = 2,        //当前加载的模块引导
    Key_SysFunction = 3,        //开放系统功能
    Key_CurrentScene = 4,        //当前场景值
    Key_General_Index = 10,      //武将索引值
}

public enum GameDifficulty
{
    /// <summary>
    /// Normal is the default 0 and Elite is 1.
    /// </summary>
    GameDifficulty_Normal = 0,
    GameDifficulty_Elite = 1,
}

public enum SERVER_STATE
{
    /// <summary>
    /// States start at 1, so 0 names no state.
    /// </summary>
    Maintain = 1,   //维护
    Fluent = 2,     //畅通
    Busy = 3,       //繁忙
    Full = 4,       //爆满
}

public enum SERVER_LABEL
{
    /// <summary>
    /// Labels run 1 to 4, and 0 names no label.
    /// </summary>
    New = 1,
    Recommend = 2,
    Activity = 3,
    Pause = 4,
}

public enum SurrenderTypes
{
    /// <summary>
    /// Null at 0 names no choice; Surrender, Decapitate and Acquittal are 1 to 3.
    /// </summary>
    Null = 0,
    Surrender = 1,      //投降
    Decapitate = 2,     //斩首
    Acquittal = 3,      //赦免
}

public enum SurrenderSubTypes
{
    Null = 0,
    Surrendering = 1,   //投降中
    SurrenderSucceed = 2,//投降成功
    SurrenderFail = 3,  //投降失败
}

public enum IkkitousenMode
{
    /// <summary>
    /// MAX_MODE is 5, one past the last mode at 4.
    /// </summary>
    BAI_REN_LIAN_ZHAN=1,
    YI_FU_DANG_GUAN=2,
    BI_WU_JING_JI=3,
    JIN_GUO_YING_JIE=4,
    MAX_MODE=5,
}

public enum RunawayMode
{
    /// <summary>
    /// MAX_MODE is 4, one past XUE_ZHAN at 3.
    /// </summary>
    FEN_ZHAN=1,
    LI_ZHAN=2,
    XUE_ZHAN=3,
    MAX_MODE=4,
}

public enum MissionRewardType
{
    /// <summary>
    /// Reward sources run 1 to 6, with None at 0.
    /// </summary>
    None = 0,
    MengHuo = 1,
    FirstCharge = 2,
    TotalCharge = 3,
    DongZhuo = 4,
    QunYing = 5,
    Ikkitousen=6,
}

public enum GuideTypes
{
    /// <summary>
    /// Guide kinds run 1 to 7, and Null at 0 names none.
    /// </summary>
    Null = 0,
    newFunction = 1,
    talk = 2,
    force = 3,
    prefab = 4,
    waitTime = 5,
    waitFinish = 6,
    cutscene = 7,
}

public enum GuideWaitTypes
{
    /// <summary>
    /// Wait kinds start at 1, so 0 names no wait.
    /// </summary>
    recruit_end = 1,
    generalStar_end = 2,
    generalUpgrade_end = 3,
    compose_end = 4,
    equipUpgrade_end = 5,
    Rein_open = 6,
}

public enum SoundState
{
    /// <summary>
    /// Stop is 2 and the member list has no trailing comma.
    /// </summary>
    None = 0,
    Play = 1,
    Stop = 2
}

//声音特效
public enum SoundEffect
{
    /// <summary>
    /// Each member is its own power of two, so FadeInOut (4) is a separate bit and not the same as
    /// FadeIn | FadeOut, which is 3.
    /// </summary>
    None = 0,
    FadeIn = 1,
    FadeOut = 2,
    FadeInOut = 4,
}

public enum BattleState
{
    /// <summary>
    /// Values rise by one in declaration order, from Null at 0 to Request_Reward_End at 7.
    /// </summary>
    BattleState_Null = 0,
    BattleState_Start = 1,
    BattleState_Enter = 2,
    BattleState_Battle = 3,
    BattleState_Completed = 4,
    BattleState_End = 5,
    BattleState_Request_Reward = 6,
    BattleState_Request_Reward_End = 7,
}
