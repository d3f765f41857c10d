/*
 * Holds fixed game caps and content IDs as constants, plus properties that read the current
 * player's VIP data each time they are accessed, so their values follow the player's VIP level.
 * The free-count properties walk GameConfig.Instance.VipInfoList in its enumeration order and stop
 * at the first entry whose Level is above Player.Instance.vip.vipLevel. The daily total counts
 * come straight from Player.Instance.vip.VIPCusInfo. Both Player.Instance and GameConfig.Instance
 * must be set up before any of these properties is read.
 */
using System.Collections.Generic;

public class AttrDefine
{
    public const int MAX_PLAYER_LEVEL = 60;
    public const int MAX_GENERAL_LEVEL = 60;
    public const int MAX_SOLDIER_LEVEL = 60;
	public const int MAX_EQUIP_LEVEL = 60;
   public const int MAX_SKILL_LEVEL = 5;
    public const int MAX_FORMATION_LEVEL = 60;
    public const int MAX_GENERAL_STAR = 5;
    public const int MAX_MILIBOOK_LEVEL = 60;
    public const int MAX_MAP_STAR = 3;
    public const int MAX_SOLDIER_NUM = 100;
	public const int MAX_MANOR_LEVEL = 10;
	/// <summary>
	/// Unlike the value below, this cap is a compile-time constant and does not depend on VIP
	/// level.
	/// </summary>
	public const int MAX_MANOR_PROTECT_TIME = 8; // h
	/// <summary>
	/// Computed on every read, so it changes as soon as the player's VIP data changes.
	/// </summary>
	public static int MAX_MANOR_YIELD_TIME {
		get {
			return Player.Instance.vip.VIPCusInfo.FiefTime;
		}
	}
    public const int MAX_AP = 120;

	// 挑战模式 单日 免费挑战次数
	public static int MAX_CHALLENGE_MODE_FREE_COUNT {
		get {
			// Stays 0 when no entry up to the player's level has a zero price.
			int nRet = 0;
			foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList) { 
				// Example: levels 0,1,2,3 with ChallengePrice 0,0,5,0 and Challenge 2,3,4,6, and
				// vipLevel 2. This gives 2, then 3; level 2 is skipped because it is priced; level
				// 3 breaks the loop, so the result is 3.
				if (vipInfo.Value.Level > Player.Instance.vip.vipLevel) {
					break;
				}
				// Only levels where the challenge costs nothing count. The last such level reached
				// wins, not the largest count.
				if (vipInfo.Value.ChallengePrice == 0) {
					nRet = vipInfo.Value.Challenge;
				}
			}
			return nRet;
		}
	}
	// 挑战模式 单日 挑战次数
	public static int MAX_CHALLENGE_MODE_COUNT {
		get {
			return Player.Instance.vip.VIPCusInfo.Challenge;
		}
	}

	// 领地 抢劫 单日 免费挑战次数
	public static int MAX_MANOR_CHALLENGE_FREE_COUNT {
		get {
			int nRet = 0;
			// Same scan as the challenge-mode free count, but keyed on FiefBattlePrice and
			// FiefBattle.
			foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList) { 
				if (vipInfo.Value.Level > Player.Instance.vip.vipLevel) {
					break;
				}
				if (vipInfo.Value.FiefBattlePrice == 0) {
					nRet = vipInfo.Value.FiefBattle;
				}
			}
			return nRet;
		}
	}
	// 领地 抢劫 单日 挑战次数
	public static int MAX_MANOR_CHALLENGE_COUNT {
		get {
			return Player.Instance.vip.VIPCusInfo.FiefBattle;
		}
	}

	// 章节 碎片副本 单日 免费挑战次数
	public static int MAX_PIECE_CHALLENGE_FREE_COUNT {
		get {
			int nRet = 0;
			// Same scan again, keyed on BookPrice and Book.
			foreach (KeyValuePair<int, VipInfo> vipInfo in GameConfig.Instance.VipInfoList) { 
				if (vipInfo.Value.Level > Player.Instance.vip.vipLevel) {
					break;
				}
				if (vipInfo.Value.BookPrice == 0) {
					nRet = vipInfo.Value.Book;
				}
			}
			return nRet;
		}
	}
	// 章节 碎片副本 单日 挑战次数
	public static int MAX_PIECE_CHALLENGE_COUNT {
		get {
			return Player.Instance.vip.VIPCusInfo.Book;
		}
	}

	// 天梯 单日 挑战次数
	public static int MAX_TIANTI_PVP_COUNT {
		get {
			return Player.Instance.vip.VIPCusInfo.Contest;
		}
	}

    public const int REGIONAL_NEWBIE_MAP_ID         = 1000001;              //新手副本
    public const int REGIONAL_COMMON_MAP_ID         = 1000002;              //新手副本
	public const int REGIONAL_ACTIVITY_CBP_MAP_ID		= 7001001;			// 铜雀台
	public const int REGIONAL_ACTIVITY_RUNAWAY_MAP_ID	= 7001001;			// 落败台
    public const int REGIONAL_ACTIVITY_QD_MAP_ID        = 1003008;              //迷宫日子地图
    public const int REGIONAL_ACTIVITY_REIN_MAP_ID      = 1002002;              //军情阁副本
    public const int REGIONAL_SOLDIERUP_MAP_ID          = 1002004;              //兵力补足副本
    public const int REGIONAL_DOUBLE_SPEED_MAP_ID       = 1002004;              //二倍速图指引副本
    public const int REGIONAL_GIVEUP_MAP_ID             = 1002005;              //雪中送图指引副本
    public const int REGIONAL_RAIDS_MAPID               = 1003002;              //冲锋令图指引副本
    public const int REGIONAL_FIRST_PAY_MAPID           = 1003003;              //首冲图指引副本
    public const int SOLDIER_FORMATION_MAPID            = 1003003;              //阵法调整图指引副本
    public const int EQUIP_UPGRADE_TIP_MAPID            = 1004009;              //装备升强图指引副本

    public const int REGIONAL_FIRST_WORLDMAP_ID     = 1001;                 //战役地区第一张地图，也就是武陵
    public const int REGIONAL_FIRST_REGIONIAL_MAP_ID = 1001001;             //战役地区第一关，也就是桃花源之战
    public const int REGIONAL_THIRDLY_REGIONIAL_MAP_ID = 1001003;           //战役地区第三关，也就是攻破沅陵
    public const int REGIONAL_FIRST_BOSS_REGIONIAL_MAP_ID = 1001006;        //首次pve boss关卡，也就是夷陵之战

    public const int GUIDE_FIRST_START_ID           = 10101;                //走入军情阁之后的新手指引组Id
    public const int GUIDE_GENERAL_ACTIVE           = 10507;                //武将激活npe

    public const int REINFORCEMENTS_SKILL_ID        = 40001;                //军师技能
    public const int FATE_EQUIP_EFFECT_ID           = 400031;               //神兵天降特效id
    public const int FATE_MOUNT_EFFECT_ID           = 400041;               //奋力一跃特效id


	public const float MAX_ASSIST_GENERAL_COUNT = 3.0f;
	/// <summary>
	/// Fractions, so 0.1 means 10 percent and 0.2 means 20 percent.
	/// </summary>
	public const float ASSIST_GENERAL_ADD_PERCENT = 0.1f;
	public const float ASSIST_GENERAL_RELATION_ADD_PERCENT = 0.2f; // 缘分技
}
