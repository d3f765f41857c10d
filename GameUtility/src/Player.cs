using System;
using System.Collections.Generic;
using GameUtility;
using torvaro;
using UnityEngine;

// 玩家
public class Player
{
    // 姓名
    protected string m_strName;
    // 等级
    protected int m_iLevel;
    // 上一次等级
    protected int m_iPrevLevel;
    // 经验
    protected long m_uiExp;
    // 上一次缓存的经验
    protected long m_uiPrevExp;
    // 钻石
    protected long m_uiCash;
    // 铜钱
    protected long m_uiMoney;
	// 功勋
	protected long m_uiExploit;
	// 水晶
	protected long m_uiCrystal;
	// 行动力
	protected int m_iActionPonit;
    // 行动力恢复
    protected float m_fAPRecover;
	// 友谊点
	protected int m_iFriendship;
	// 天梯排名
	protected int m_iTiantiRank;
	
	// 虎符
	protected int m_iHufu;

    // 玩家标记
    protected Dictionary<int, int> m_playerFlagInfo;
    // 自定义数据
    protected Dictionary<int, int> m_customDataInfo;
	
	/// <summary>
	/// Gate checked by SendGeneralIndex; while false, activating or deactivating generals changes
	/// only local lists and sends nothing to the server.
	/// </summary>
	protected bool m_bSendGeneralIndex = false;
    // 玩家包裹
    protected PlayerPackage m_playerPackage;

    // 当前所有佣兵
    protected List<PlayerGeneral> m_generalList;
    // 助阵佣兵
    protected List<PlayerGeneral> m_activeGeneralList;

    // 已解锁世界地图
    protected List<int> m_worldMapList;
    // 已解锁关卡地图
    protected List<int> m_regionalMapList;
    // 已解锁关卡相应星数
    protected Dictionary<int, int> m_regionalMapStar;
	
	/// <summary>
	/// Both world map ids are set back to 0 by resetWorldMapList and otherwise change only through
	/// their property setters.
	/// </summary>
	protected int m_currentWorldMapID;
	protected int m_lastSelectedWorldMapID;

	// 免费招募时间-免费
	protected float m_FreeRecruitTime_Free;
	// 免费招募次数-免费
	protected int m_FreeRecruitCount_Free;
	
	// 免费招募时间-普通
	protected float m_FreeRecruitTime_Treat;
	/// <summary>
	/// Remaining free recruit count for the Treat type, read and written only through
	/// getFreeRecruitCount and setFreeRecruitCount.
	/// </summary>
	protected int m_FreeRecruitCount_Treat;

	// 招贤时间-重金
	protected float m_FreeRecruitTime_Heavily;
	/// <summary>
	/// Remaining free recruit count for the Heavily type, handled the same way as the Treat count.
	/// </summary>
	protected int m_FreeRecruitCount_Heavily;
    // 庄园
    protected PlayerManor m_playerManor;
    // VIP
    protected VIP m_vip;
    // 玩家成就
    protected Achievement m_playerAchievement;
    /// <summary>
    /// Set to true by CheckCompletedAchievement and left for callers to read and clear through
    /// checkAchievement.
    /// </summary>
    protected bool m_bCheckAchievement;
	
	/// <summary>
	/// The constructor creates only the collections. The package, manor and achievement objects
	/// stay null until Init runs, so playerPackage and playerManor return null before then.
	/// </summary>
	public Player()
	{
		m_generalList = new List<PlayerGeneral>();
		m_activeGeneralList = new List<PlayerGeneral>();
		m_worldMapList = new List<int>();
    	m_regionalMapList = new List<int>();
		m_regionalMapStar = new Dictionary<int, int>();
		m_currentWorldMapID = 0;
		m_lastSelectedWorldMapID = 0;
        m_playerFlagInfo = new Dictionary<int, int>();
        m_customDataInfo = new Dictionary<int, int>();
	}

    #region 基本功能

    /// <summary>
    /// Created on the first read of Instance. The constructor is public, so other Player objects
    /// can exist, but members that go through Instance or instance always touch this shared one.
    /// </summary>
    private static Player instance = null;
    public static Player Instance
    {
        get
        {
            if (instance == null)
                instance = new Player();
            return instance;
        }
    }

    /// <summary>
    /// Resets every scalar, builds fresh package, manor and achievement objects, then reloads the
    /// default world maps. It needs GameConfig loaded first because resetWorldMapList queries it.
    /// In debug mode it then overrides the currencies with test values and grants three starting
    /// generals. Returns true in every path.
    /// </summary>
    public bool Init()
    {
		m_strName = string.Empty;
        m_iLevel = 1;
        m_iPrevLevel = m_iLevel;
        m_uiExp = 0;
        m_uiPrevExp = m_uiExp;
        m_uiCash = 0;
        m_uiMoney = 0;
        m_uiExploit = 0;
		m_uiCrystal = 0;
		m_iActionPonit = 0;
        m_fAPRecover = 0;
		m_iFriendship = 0;
		m_iTiantiRank = 0;
		m_iHufu = 0;
		m_FreeRecruitTime_Free = 0f;
		m_FreeRecruitCount_Free = 0;
		m_FreeRecruitTime_Treat = 0f;
		m_FreeRecruitTime_Heavily = 0;

        m_playerPackage = new PlayerPackage();
        m_playerPackage.Init();
        m_playerManor = new PlayerManor();
        m_playerManor.Init();

        m_bCheckAchievement = false;
        m_playerAchievement = new Achievement();
		
		// Clears the world, regional and star records and adds back the default world map ids
		// returned by GameConfig.
		resetWorldMapList();
		
        if (GameMain.isDebug)
        {
            m_iLevel = 10;
            m_iPrevLevel = m_iLevel;
            m_uiExp = 0;
            m_uiPrevExp = m_uiExp;
            m_uiCash = 99999;
            m_uiMoney = 99999;
			m_uiExploit = 99999;
			m_uiCrystal = 99999;
			m_iActionPonit = 999;
			m_iFriendship = 999;
			m_iHufu = 0;
			
			// Each row is {general id, star}. setDefaultGeneral adds and activates each one, and
			// all three fit within the three active slots.
			int[,] defaultGeneral = new int[3, 2] { { 1001, 1 }, { 1002, 1 }, { 1003, 1 } };
			setDefaultGeneral(defaultGeneral);
        }

        ReadFile();

        return true;
    }

    public bool ReadFile()
    {
        return true;
    }

    public bool SaveFile()
    {
        return true;
    }
	
	/// <summary>
	/// The VIP object is created on first read. If the setter is given null, the next read creates
	/// a fresh VIP.
	/// </summary>
	public VIP vip
	{
		get
		{
			if(m_vip == null)
			{
				m_vip = new VIP();
			}
			return m_vip;
		}
		set
		{
			m_vip = value;
		}
	}

    //角色名字
    public string name
    {
        get
        {
            return m_strName;
        }
        set
        {
            m_strName = value;
        }
    }

    // 人物等级
    public int level
    {
        get
        {
            return m_iLevel;
        }
        set
        {
            // The old level is copied into prevLevel before it is overwritten, so code reading
            // prevLevel can detect a level change. The load paths then set prevLevel equal to
            // level right away, so a server load never looks like a level-up.
            m_iPrevLevel = m_iLevel;
            m_iLevel = value;
        }
    }
    public int prevLevel
    {
        get
        {
            return m_iPrevLevel;
        }
        set
        {
            m_iPrevLevel = value;
        }
    }

    // 经验
    public long exp
    {
        get
        {
            return m_uiExp;
        }
        set
        {
            m_uiPrevExp = m_uiExp;
            // When the old value is 0, prevExp is set to the new value instead. For example,
            // setting 500 on a fresh player gives prevExp 500, so no gain appears. A later change
            // from 500 to 800 gives prevExp 500, so the gain is 300.
            if (m_uiPrevExp == 0)
                m_uiPrevExp = value;
            m_uiExp = value;
        }
    }
    public long prevExp
    {
        get
        {
            return m_uiPrevExp;
        }
    }

    // 钻石
    public long cash
    {
        get
        {
            return m_uiCash;
        }
        set
        {
            m_uiCash = value;
        }
    }
    public string formatCash
    {
        get
        {
            // The long is narrowed to int before it is formatted, so the formatter sees only the
            // low 32 bits of large balances. formatMoney and formatCrystal narrow their values the
            // same way.
            return Util.ToFormatMoney((int)cash);
        } 
    }

    // 铜钱
    public long money
    {
        get
        {
            return m_uiMoney;
        }
        set
        {
            m_uiMoney = value;
        }
    }
    public string formatMoney
    {
        get
        {
            return Util.ToFormatMoney((int) money);
        }
    }

	// 功勋
	public long exploit
	{
		get
		{
			return m_uiExploit;
		}
		set
		{
			m_uiExploit = value;
		}
	}

	// 水晶
	public long crystal
	{
		get
		{
			return m_uiCrystal;
		}
		set
		{
			m_uiCrystal = value;
		}
	}
	public string formatCrystal
	{
		get
		{
			return Util.ToFormatMoney((int) crystal);
		}
	}
	
	// 行动力
	public int actionPoint
	{
		get
		{
			return m_iActionPonit;
		}
		set
		{
			m_iActionPonit = value;
		}
	}
	
	// 行动力恢复
	public float fAPRecover
	{
		get
		{
			return m_fAPRecover;
		}
		set
		{
			m_fAPRecover = value;
		}
	} 
	
	// VIP等级
	public int vipLevel
	{
		get
		{
			return vip.vipLevel;
		}
		set
		{
			vip.vipLevel = value;
		}
	}

	public int friendship
	{
		get
		{
			return m_iFriendship;
		}
		set
		{
			m_iFriendship = value;
		}
	}

	public int tiantiRank
	{
		get
		{
			return m_iTiantiRank;
		}
		set
		{
			m_iTiantiRank = value;
		}
	}

	// 虎符
	public int hufu
	{
		get
		{
			return m_iHufu;
		}
		set
		{
			m_iHufu = value;
		}
	}
	public string formatHufu
	{
		get
		{
			return Util.ToFormatMoney(hufu);
		}
	}

	// 军书
	public int itemFightCount
	{
		// Flag key 1 holds the number of piece challenges used. The result is the configured
		// maximum minus that count, and it goes negative if the count passes the maximum.
		get
		{
			// 最大军书逼战次数-当前使用次数
			return AttrDefine.MAX_PIECE_CHALLENGE_COUNT - getFlag(1);
		}
	}
	
	// 庄园
	public int manorFightCount
	{
		get
		{
			// The allowance comes from the shared instance's VIP row (FiefBattle), minus the count
			// used in flag key 2. GetShowManorChallengeCount reads the same flag but compares it
			// against a fixed AttrDefine maximum.
			return instance.vip.VIPCusInfo.FiefBattle - getFlag(2);
		}
	}

    // 乱世枭雄
    public int majesticFightCount
    {
        // The allowance is fixed at 8, minus the count used in flag key 3.
        get
        {
            // 可挑战次数
            return 8 - getFlag(3);
        }
    }
	
	/// <summary>
	/// Builds the remaining-challenges label for one regional map, using the flag key named by the
	/// map's ChallengeFlag.
	/// </summary>
	public string GetShowChallengCount(RegionalMapInfo mapInfo)
	{
		int iChallengeCount = Instance.getFlag(mapInfo.ChallengeFlag);
		// This is the part of the maximum beyond the free allowance. When it is zero or less, the
		// label is just the remaining number.
		int iFreeExtraCount = AttrDefine.MAX_CHALLENGE_MODE_COUNT - AttrDefine.MAX_CHALLENGE_MODE_FREE_COUNT;
		int iCanUseCount = AttrDefine.MAX_CHALLENGE_MODE_COUNT - iChallengeCount;

        // When no extra part exists, or no uses are left, only the remaining number is shown. This
        // number can be negative if the used count passes the maximum.
        if (iFreeExtraCount <= 0 || iCanUseCount <= 0)
        {
            return string.Format("{0}", iCanUseCount);
        }
        // Format is "remaining (free left + extra left)", with the extra count coloured by the
        // [ffff00]...[-] tags. For example, with a maximum of 5, a free allowance of 3 and 1 use:
        // remaining 4, free left 2, extra 2, giving "4 (2+2)". With 4 uses it gives "1 (0+1)".
        return string.Format("{0} ({1}[ffff00]+{2}[-])", iCanUseCount, Math.Max(0, AttrDefine.MAX_CHALLENGE_MODE_FREE_COUNT - iChallengeCount), Math.Min(iFreeExtraCount, iCanUseCount));
	}
	
	public string GetShowManorChallengeCount()
	{
		// Same layout as the regional label, using flag key 2 and the manor maximum and free
		// allowance.
		int iChallengeCount = Instance.getFlag(2);
		int iFreeExtraCount = AttrDefine.MAX_MANOR_CHALLENGE_COUNT - AttrDefine.MAX_MANOR_CHALLENGE_FREE_COUNT;
		int iCanUseCount = AttrDefine.MAX_MANOR_CHALLENGE_COUNT - iChallengeCount;

        if (iFreeExtraCount <= 0 || iCanUseCount <= 0)
        {
            return string.Format("{0}", iCanUseCount);
        }
        return string.Format("{0} ({1}[ffff00]+{2}[-])", iCanUseCount, Math.Max(0, AttrDefine.MAX_MANOR_CHALLENGE_FREE_COUNT - iChallengeCount), Math.Min(iFreeExtraCount, iCanUseCount));
	}
	
	public string GetShowPieceChallengeCount()
	{
		// Same layout, using flag key 1 and the piece-challenge maximum and free allowance. This
		// is the counter behind itemFightCount.
		int iChallengeCount = Instance.getFlag(1);
		int iFreeExtraCount = AttrDefine.MAX_PIECE_CHALLENGE_COUNT - AttrDefine.MAX_PIECE_CHALLENGE_FREE_COUNT;
		int iCanUseCount = AttrDefine.MAX_PIECE_CHALLENGE_COUNT - iChallengeCount;

        if (iFreeExtraCount <= 0 || iCanUseCount <= 0)
        {
            return string.Format("{0}", iCanUseCount);
        }
        return string.Format("{0} ({1}[ffff00]+{2}[-])", iCanUseCount, Math.Max(0, AttrDefine.MAX_PIECE_CHALLENGE_FREE_COUNT - iChallengeCount), Math.Min(iFreeExtraCount, iCanUseCount));
	}

	public string GetShowTianTiCount(){
		// Flag key 4 counts ladder fights used. The label is "remaining/maximum", for example
		// "3/5" after 2 fights with a maximum of 5.
		int iChallengeCount = Instance.getFlag(4);
		int iCanUseCount = AttrDefine.MAX_TIANTI_PVP_COUNT - iChallengeCount;
		return string.Format ("{0}/{1}", iCanUseCount, AttrDefine.MAX_TIANTI_PVP_COUNT);
	}
    #endregion

    public void setFlag(int key, int value)
    {
        // Flags are server-set integers keyed by id. Setting a key overwrites its value, and a key
        // that was never set reads as 0.
        m_playerFlagInfo[key] = value;
    }
    public int getFlag(int key)
    {
        if (!m_playerFlagInfo.ContainsKey(key))
            return 0;
        return m_playerFlagInfo[key];
    }
    public void clearFlag()
    {
        m_playerFlagInfo.Clear();
    }
    public bool flag(int key, int bit)
    {
        // Tests one bit of a flag value, with bits counted from 1. For a value of 6 (binary 110),
        // bit 2 masks with 2 and returns true, while bit 1 masks with 1 and returns false.
        int filed = getFlag(key);

        return (filed & (1 << (bit - 1))) != 0;
    }

    public void setCustomData(int key, int value)
    {
        // Custom data keys 10, 11 and 12 hold the uids in the three active general slots, written
        // by SendGeneralIndex. Key 3 holds the system function mask written by OpenAllFunction. A
        // missing key reads as 0.
        m_customDataInfo[key] = value;
    }
    public int getCustomData(int key)
    {
        if (!m_customDataInfo.ContainsKey(key))
            return 0;
        return m_customDataInfo[key];
    }
    public void clearCustomData()
    {
        m_customDataInfo.Clear();
    }

    /// <summary>
    /// Returns the active slot, 0 to 2, whose stored uid in keys 10 to 12 equals uid, or -1 if none
    /// does.
    /// </summary>
    public int getGeneralIndex(uint uid)
    {
        for (int i = 0; i < 3; ++i)
        {
            int key = 10 + i;
            // The int value and the uint uid are both widened to long for the comparison, so a
            // stored negative value never matches.
            if (getCustomData(key) == uid)
            {
                return i;
            }
        }

        return -1;
    }
	// 玩家成就
	public Achievement PlayerAchievement
	{
		get{
			return m_playerAchievement;
		}
	}

    public void CheckCompletedAchievement()
    {
        // The flag is raised before the achievement check runs, so callers polling
        // checkAchievement see that a check happened.
        m_bCheckAchievement = true;
        PlayerAchievement.CheckCompletedAchievement();
    }

    public bool checkAchievement
    {
        get
        {
            return m_bCheckAchievement;
        }
        set
        {
            m_bCheckAchievement = value;
        }
    }


    #region 资源管理
	public void changeCash(int cash)
	{
		// Each change method adds a signed delta directly. Nothing clamps the result, so a
		// negative delta larger than the balance leaves it below zero.
		m_uiCash += cash;
	}
	
	public void changeMoney(int money)
	{
		m_uiMoney += money;
	}
	
	public void changeExploit(int exploit)
	{
		m_uiExploit += exploit;
	}
	
	public void changeCrystal(int crystal)
	{
		m_uiCrystal += crystal;
	}
	
	public void changeActionPoint(int point)
	{
		m_iActionPonit += point;
	}
    #endregion
    #region 包裹管理
    // 获取包裹
    public PlayerPackage playerPackage
    {
        get
        {
            return m_playerPackage;
        }
    }
    #endregion

    #region 庄园管理
    // 获取庄园
    public PlayerManor playerManor
    {
        get
        {
            return m_playerManor;
        }
    }
    #endregion
    /// <summary>
    /// The manor is null until Init, hence the check. Recruit timers advance every call whether or
    /// not a manor exists.
    /// </summary>
    public void Update()
    {
        // 庄园更新
        if (playerManor != null)
        {
            playerManor.update();
        }
		updateRecruitTime();
    }
	
	public int checkLvUp()
	{
		// 升级
		int iOldLevel = m_iLevel;
		// Levels up one step at a time while exp reaches the next level's cumulative threshold,
		// stopping at level 60 or when GameConfig has no row for the next level. For example, at
		// level 3 with 1200 exp and thresholds of 1000 for level 4 and 1500 for level 5, it
		// reaches level 4 and returns 1. It writes the field directly, so prevLevel is left
		// unchanged.
		while (m_iLevel < 60)
		{
            PlayerExpInfo info = GameConfig.Instance.GetPlayerExpInfo(m_iLevel + 1);
            if (info == null)
                break;

            if (m_uiExp < info.Exp)
                break;
            m_iLevel++;
        }
		return m_iLevel - iOldLevel;
	}
	
	public int getLevelExp()
	{
		return getLevelExp(m_iLevel);
	}
    /// <summary>
    /// Treats each config row's Exp as the cumulative total needed to reach that level, so the
    /// result is the exp earned inside the level. The long difference is narrowed to int, and the
    /// result is 0 when the row is missing.
    /// </summary>
    public int getLevelExp(int level)
    {
        PlayerExpInfo prevInfo = GameConfig.Instance.GetPlayerExpInfo(level);
        if (prevInfo != null)
            return (int)(m_uiExp - prevInfo.Exp);
        return 0;
    }

	public int getLevelMaxExp()
	{
		return getLevelMaxExp(m_iLevel);
	}
	
    /// <summary>
    /// Returns the width of a level: the next threshold minus this level's threshold. When either
    /// row is missing, as at the top level, it falls back to getLevelExp() for the current level,
    /// not for the level passed in.
    /// </summary>
    public int getLevelMaxExp(int level)
    {
        PlayerExpInfo prevInfo = GameConfig.Instance.GetPlayerExpInfo(level);
        PlayerExpInfo nextInfo = GameConfig.Instance.GetPlayerExpInfo(level + 1);

        if (prevInfo != null && nextInfo != null)
            return (int)(nextInfo.Exp - prevInfo.Exp);
        return getLevelExp();
    }

    public int getLevelAccumExp(int level)
    {
        PlayerExpInfo prevInfo = GameConfig.Instance.GetPlayerExpInfo(level);
        if (prevInfo != null)
            return (int)prevInfo.Exp;
        return 0;
    }

    /// <summary>
    /// Unlike the exp setter, this always records the old total as prevExp, even when it is 0. It
    /// does not level up, so callers run checkLvUp afterwards.
    /// </summary>
    public void addExp(int exp)
    {
        m_uiPrevExp = m_uiExp;
        m_uiExp += exp;
    }

    #region 佣兵管理
    /// <summary>
    /// Replaces the owned and active lists with the given rows. Rows with id 0 are skipped. Each
    /// general is added with its star and then activated, and ActiveGeneral refuses anything past
    /// the third slot. Manor generals are not cleared here, unlike in removeAllGeneral.
    /// </summary>
    public void setDefaultGeneral(int[,] generalIDArray)
    {
        m_generalList.Clear();
        m_activeGeneralList.Clear();
        for (int i = 0; i < generalIDArray.GetLongLength(0); ++i)
        {
            if (generalIDArray[i, 0] == 0)
                continue;

            PlayerGeneral general = this.addGeneral(generalIDArray[i, 0], generalIDArray[i, 1]);
            if (general != null)
            {
                ActiveGeneral(general);
            }
        }
    }

    /// <summary>
    /// Linear search by uid. addGeneral relies on it to keep at most one general per uid.
    /// </summary>
    public PlayerGeneral getGeneral(uint uid)
    {
        for (int i = 0; i < m_generalList.Count; ++i )
        {
            PlayerGeneral general = m_generalList[i];
            if (general.uid == uid)
                return general;
        }
        return null;
    }
    public PlayerGeneral addGeneral(int id)
    {
        // PlayerGeneral.newGeneral builds the general from its config id. The result is null when
        // that fails or when a general with the same uid already exists.
        PlayerGeneral newGeneral = PlayerGeneral.newGeneral(id);
        if (newGeneral == null)
            return null;
        if (addGeneral(newGeneral))
            return newGeneral;
        return null;
    }

    public PlayerGeneral addGeneral(int id, int iStar)
    {
        // The star, and in the next overload the level, are set after the general is already in
        // the owned list, on the same object.
        PlayerGeneral newGeneral = addGeneral(id);
        if (newGeneral == null)
            return null;
        newGeneral.star = iStar;
        return newGeneral;
    }

    public PlayerGeneral addGeneral(int id, int level, int iStar)
    {
        PlayerGeneral newGeneral = addGeneral(id, iStar);
        if (newGeneral == null)
            return null;
        newGeneral.level = level;
        return newGeneral;
    }

    public PlayerGeneral addGeneral(uint uid, int id, int level, int iStar)
    {
        // Used by server loading, where the uid is given instead of generated.
        PlayerGeneral newGeneral = PlayerGeneral.newGeneral(uid, id, level, iStar);
        if (newGeneral == null)
            return null;
        if (addGeneral(newGeneral))
            return newGeneral;
        return null;
    }

    public bool addGeneral(PlayerGeneral general)
    {
        // Duplicate uids are logged and rejected, so the owned list never holds two generals with
        // the same uid.
        if (getGeneral(general.uid) != null)
        {
            GameUtility.Util.Log(string.Format("Error general already exist. id = {0}", general.getID()));
            return false;
        }
        m_generalList.Add(general);
        return true;
    }
    public bool removeGeneral(uint uid)
    {
        PlayerGeneral general = this.getGeneral(uid);
        if (general == null)
            return false;
        return removeGeneral(general);
    }
    public bool removeGeneral(PlayerGeneral general)
    {
        // Removes the general from both lists and returns true even if it was in neither, since
        // List.Remove does nothing for a missing item.
        m_generalList.Remove(general);
        m_activeGeneralList.Remove(general);
        return true;
    }
	
	public bool removeAllGeneral()
	{
		// Also clears the manor's general records when a manor exists, so no role points at a
		// removed general.
		m_generalList.Clear();
        m_activeGeneralList.Clear();
        if (m_playerManor != null)
        {
            m_playerManor.clearManorGeneral();
        }
		return true;
	}

    public int getActiveGeneralCount()
    {
        return m_activeGeneralList.Count;
    }

    public int getGeneralCount()
    {
        return m_generalList.Count;
    }

	public bool sendGeneralIndex
	{
		get
		{
			return m_bSendGeneralIndex;
		}
		set
		{
			// Only a real change of value has an effect. Switching to true sorts the active list
			// with GenetalComparer, which fixes the slot order before any later send. This setter
			// sends nothing by itself.
			if(m_bSendGeneralIndex != value)
			{
				m_bSendGeneralIndex = value;
				if(m_bSendGeneralIndex)
				{
					m_activeGeneralList.Sort(new GenetalComparer());
				}
			}
		}
	}

	private void SendGeneralIndex()
	{
		// Does nothing while sending is off, which is how the load paths keep per-general
		// activation from sending partial slot data.
		if(!sendGeneralIndex)
			return;
		
		for(int i = 0;i < 3;++i)
		{
			// Slot i maps to custom key 10+i. An empty slot stores 0. For example, with active
			// uids 7 and 9, keys 10, 11 and 12 become 7, 9 and 0.
			int iUUID = 0;
            int key = 10 + i;
			
			if(i < m_activeGeneralList.Count && m_activeGeneralList[i] != null)
			{
				iUUID = (int)m_activeGeneralList[i].uid;
			}
            // Each slot is saved on the server and mirrored locally, so the order message that
            // follows reads the values just written.
            NetMsg.SendSaveCustomDataRpt(key,iUUID);
            setCustomData(key, iUUID);
		}
		NetMsg.SendSetGeneralOrderRpt(
            getCustomData(10),
            getCustomData(11),
            getCustomData(12));
	}
    public bool ActiveGeneral(PlayerGeneral general)
    {
        // At most three generals can be active, and only an owned general that is not already
        // active is accepted.
        if (m_activeGeneralList.Count >= 3)
            return false;
        if (getGeneral(general.uid) == null)
        {
            GameUtility.Util.Log(string.Format("ActiveGeneral Error general not exist. id = {0}", general.getID()));
            return false;
        }
        if (getActiveGeneral(general.uid) != null)
        {
            GameUtility.Util.Log(string.Format("ActiveGeneral Error general already Active. id = {0}", general.getID()));
            return false;
        }
		
		// A general leaves its assist and manor roles before joining the active list, so it does
		// not hold two roles at once.
		if(general.isAssistGeneral())
		{
			general.quitAssistGeneral();
		}
		
		if(general.isManorGeneral())
		{
			general.quitManorGeneral();
		}
		
        m_activeGeneralList.Add(general);
		
		// The slot list is resent after every successful activation, when sending is enabled.
		SendGeneralIndex();

        return true;
    }
    public bool DeactivateGeneral(PlayerGeneral general)
    {
        if (getActiveGeneral(general.uid) == null)
        {
            GameUtility.Util.Log(string.Format("DeactivateGeneral Error general not exist. id = {0}", general.getID()));
            return false;
        }

        // Later generals shift down one slot. For example, removing A from [A,B,C] leaves slots B,
        // C and 0 after the resend.
        m_activeGeneralList.Remove(general);
		SendGeneralIndex();
        return true;
    }
    public bool isActiveGeneral(PlayerGeneral general)
    {
        if (getActiveGeneral(general.uid) != null)
            return true;
        return false;
    }

    /// <summary>
    /// Matches by config id, not by uid, so any active copy of that general counts.
    /// </summary>
    public bool isActiveGeneralByID(int id)
    {
        for (int i = 0; i < m_activeGeneralList.Count; ++i)
        {
            PlayerGeneral general = m_activeGeneralList[i];
            if (general.getID() == id)
            {
                return true;
            }
        }

        return false;
    }

    public PlayerGeneral getActiveGeneral(uint uid)
    {
        for (int i = 0; i < m_activeGeneralList.Count; ++i)
        {
            PlayerGeneral general = m_activeGeneralList[i];
            if (general.uid == uid)
                return general;
        }
        return null;
    }

    /// <summary>
    /// Returns the live list. Changes made by a caller skip the slot limit, the role checks and the
    /// server update.
    /// </summary>
    public List<PlayerGeneral> getActiveGeneralArray()
    {
        return m_activeGeneralList;
    }

    public List<PlayerGeneral> getGeneralArray()
    {
        // Returns a new list with the same general objects, so callers can reorder or trim it
        // without touching the owned list.
        List<PlayerGeneral> lsGeneral = new List<PlayerGeneral>();
        foreach (PlayerGeneral general in m_generalList)
        {
            lsGeneral.Add(general);
        }

        return lsGeneral;
    }

    public bool isHaveUseableGeneral(PlayerGeneral filterGeneral = null)
    {
      
        // Asks GeneralFilter, with the all-states setting and the given current general, for
        // candidate generals. Returns true only when it gets back a list that is non-null and
        // non-empty.
        GeneralFilter filter = new GeneralFilter();
        filter.State_Filter = GeneralFilter.State_All;
        filter.currentGeneral = filterGeneral;
        List<PlayerGeneral> lsGeneral = filter.getFilterGeneralList();
        if ((lsGeneral == null) || (lsGeneral.Count == 0))
            { return false; }
        return true;
    }
    #endregion
    #region 功能管理

    // 开放全部功能
    public void OpenAllFunction()
    {
		// Sets every bit of the system function mask, saves it under custom key 3, and refreshes
		// the info UI only when that UI exists.
		TutorialManager.Instance.sysFunctionValue = uint.MaxValue;
        NetMsg.SendSaveCustomDataRpt(3, (int)TutorialManager.Instance.sysFunctionValue);
		if (InterfaceManager.Instance.infoUI != null)
		{
			InterfaceManager.Instance.infoUI.updateSysFunction();
		}
    }
	
	public void OpenAllMap()
	{
		// Each map is recorded as completed through addRegionialMap, so world maps unlock as their
		// regions fill in.
		List<RegionalMapInfo> lsMap = GameConfig.Instance.GetRegionalMapList(0);

		for(int i = 0;i < lsMap.Count; ++i)
		{
			Instance.addRegionialMap(lsMap[i].ID);
		}
	}
	
	
	public int currentWorldMapID
	{
		get
		{
			return m_currentWorldMapID;
		}
		set
		{
			m_currentWorldMapID = value;
		}
	}
	
	public int lastSelectedWorldMapID
	{
		get
		{
			return m_lastSelectedWorldMapID;
		}
		set
		{
			m_lastSelectedWorldMapID = value;
		}
	}
	
	public void resetWorldMapList()
	{
		// After the default world maps are restored, both current and last selected world ids go
		// back to 0.
		setDefaultWorldMap(GameConfig.Instance.GetDefaultWorldMapID());
		m_currentWorldMapID = 0;
		m_lastSelectedWorldMapID = 0;
	}
	private void setDefaultWorldMap(params int[] wmapIDArray)
	{
		// All three records are cleared before the given ids are added. This wipes every cleared
		// stage and star record along with the world list.
		m_worldMapList.Clear();
		m_regionalMapList.Clear();
		m_regionalMapStar.Clear();
		for(int i = 0;i < wmapIDArray.Length;++i)
		{
			addWorldMap(wmapIDArray[i]);
		}
	}
	
	/// <summary>
	/// After a region is cleared, unlocks the next world map once every region of its world, apart
	/// from the boss region, is completed. A region with no config row, or whose world has none,
	/// changes nothing.
	/// </summary>
	private void checkCompletedWorldMap(int regionialID)
	{
		RegionalMapInfo mapInfo = GameConfig.Instance.GetRegionalMapInfo(regionialID);
		if (null == mapInfo)
		{
			return;
		}
		
		WorldMapInfo wMapInfo = GameConfig.Instance.GetWorldMapInfo(mapInfo.WorldMapID);
		if (null == wMapInfo)
		{
			return;
		}
		
		bool isCompleted = true;
		List<RegionalMapInfo> lsRegionalInfo = GameConfig.Instance.GetRegionalMapList(wMapInfo.ID);
		for (int i = 0; i < lsRegionalInfo.Count; ++i)
		{
            // The boss region is left out, so the next world unlocks without it. A world with no
            // regions counts as completed.
            if (lsRegionalInfo[i].ID == wMapInfo.BossFB)
                continue;

			if (!isCompletedRegionialMap(lsRegionalInfo[i].ID))
			{
				isCompleted = false;
				break;
			}
		}
		
		if (isCompleted)
		{
			WorldMapInfo nextWMapInfo = GameConfig.Instance.GetNextWorldMap(wMapInfo.ID);
			if (nextWMapInfo != null)
			{
				addWorldMap(nextWMapInfo.ID);
			}
		}
	}
	
	public void addWorldMap(int worldMapID)
	{
		if (m_worldMapList.Contains(worldMapID))
			return;
		// Duplicates are ignored, so each world id appears at most once.
		m_worldMapList.Add(worldMapID);
	}
	
	public bool addRegionialMap(int regionialID)
	{
		// The regional list records cleared stages, and insertion order is kept for
		// getLateCompletedRegionialMap. A repeat returns false and does not recheck the world map.
		if (m_regionalMapList.Contains(regionialID))
			return false;
		m_regionalMapList.Add(regionialID);
		// Runs after the add, so the region just cleared counts toward its world's completion.
		checkCompletedWorldMap(regionialID);
		return true;
	}
	
	public void updateRegionialMapStar(int regionialID, int star)
	{
		// Keeps the best star count only. With 2 stored, an update of 1 leaves 2 and an update of
		// 3 stores 3.
		if (m_regionalMapStar.ContainsKey(regionialID))
        {
            if (m_regionalMapStar[regionialID] < star)
            {
                m_regionalMapStar[regionialID] = star;
            }
        }
        else
            m_regionalMapStar[regionialID] = star;
	}
	
	public int getRegionialMapStar(int regionialID)
	{
        if (m_regionalMapStar.ContainsKey(regionialID))
            return m_regionalMapStar[regionialID];
		return 0;
	}
	
	/// <summary>
	/// Adds up the stars of cleared regions in a world, skipping the boss region and uncleared
	/// ones. Returns 0 for an unknown world.
	/// </summary>
	public int getWorldMapStarNum(int worldMapID)
	{
		WorldMapInfo wMapInfo = GameConfig.Instance.GetWorldMapInfo(worldMapID);
		if (null == wMapInfo)
			return 0;
		
		int starNum = 0;
		List<RegionalMapInfo> lsRegionInfo = GameConfig.Instance.GetRegionalMapList(wMapInfo.ID);
		for (int i = 0; i < lsRegionInfo.Count; ++i)
		{
            if (lsRegionInfo[i].ID == wMapInfo.BossFB)
                continue;

			if (!isCompletedRegionialMap(lsRegionInfo[i].ID))
				continue;
			
			starNum += getRegionialMapStar(lsRegionInfo[i].ID);
		}
		return starNum;
	}
	
	public int getLateCompletedRegionialMap()
	{
		if (m_regionalMapList.Count <= 0)
			return 0;
		// The last id added, which after a server load is the last entry in the server's list.
		// Returns 0 when nothing is cleared.
		return m_regionalMapList[m_regionalMapList.Count - 1];
	}
	
	public int checkLateRegionialGuide()
	{
		int regionialID = getLateCompletedRegionialMap();
		if (0 == regionialID)
			return 0;
		
		// Returns a guide only when the region's config has a TalkEnd value and the tutorial
		// manager has not finished that guide. Otherwise it returns 0.
		RegionalMapInfo mapInfo = GameConfig.Instance.GetRegionalMapInfo(regionialID);
		if (null == mapInfo || mapInfo.TalkEnd == 0)
			return 0;
		
		int guideID = GameConfig.Instance.GetTalkGuide(mapInfo.TalkEnd);
		if (!TutorialManager.Instance.isFinishGuide(guideID))
        {
            return guideID;
        }
		return 0;
	}
	
	public int getNewUnlockWorldMapID(GameDifficulty diff)
	{
		List<WorldMapInfo> lsWorldInfo = GameConfig.Instance.GetDifficultyWorldMapList(diff);
		for (int i = 0; i < lsWorldInfo.Count; ++i)
		{
			// Finds the first world of the difficulty that is still locked while its prerequisite
			// is unlocked, and returns the prerequisite's id, not the locked world's id.
			if (!isUnlockWorldMap(lsWorldInfo[i].ID) && isUnlockWorldMap(lsWorldInfo[i].PreWorldMap))
				return lsWorldInfo[i].PreWorldMap;
		}
		return 0;
	}
	
	public bool isUnlockWorldMap(int worldMapID)
	{
		return m_worldMapList.Contains(worldMapID);
	}
	
	// 此世界图的剧情是否通关
	public bool isCompletedWorldMap(int worldMapID)
	{
		// Uses the same rule as checkCompletedWorldMap: every non-boss region must be cleared, and
		// an unknown world returns false.
		WorldMapInfo wMapInfo = GameConfig.Instance.GetWorldMapInfo(worldMapID);
		if (null == wMapInfo)
			return false;
		
		bool isCompleted = true;
		List<RegionalMapInfo> lsRegionalInfo = GameConfig.Instance.GetRegionalMapList(wMapInfo.ID);
		for (int i = 0; i < lsRegionalInfo.Count; ++i)
		{
            if (lsRegionalInfo[i].ID == wMapInfo.BossFB)
                continue;

			if (!isCompletedRegionialMap(lsRegionalInfo[i].ID))
			{
				isCompleted = false;
				break;
			}
		}
		return isCompleted;
	}
	
	// 此关卡是否已通关
	public bool isCompletedRegionialMap(int regionialID)
	{
		// Cleared means present in the regional list, which only addRegionialMap and the reset
		// methods change.
		return m_regionalMapList.Contains(regionialID);
	}
	
	// 此关卡是否已解锁
	public bool isUnlockRegionalMap(int regionialID)
	{
		// A region is open when it has no prerequisite (PreFB 0), when its prerequisite is
		// cleared, or when it is itself already cleared. It is closed when it has no config row.
		RegionalMapInfo mapInfo = GameConfig.Instance.GetRegionalMapInfo(regionialID);
		if (null == mapInfo)
			return false;
		
		if (0 == mapInfo.PreFB || isCompletedRegionialMap(mapInfo.PreFB))
		{
			return true;
		}
		
		return isCompletedRegionialMap(regionialID);
	}

	public bool isUnLockRegionalMapLevel(int regionialID)
	{
		// Checks only the level requirement, using the shared instance's level, and ignores
		// prerequisites.
		RegionalMapInfo mapInfo = GameConfig.Instance.GetRegionalMapInfo(regionialID);
		if(null == mapInfo)
			return false;

		if(instance.level < mapInfo.RequiredLv)
		{
			return false;
		}
		return true;
	}

	public void getRegionalMapStatisticsNum(int worldMapID, ref int usableNum, ref int sumNum)
	{
		usableNum = sumNum = 0;
		
		WorldMapInfo wMapInfo = GameConfig.Instance.GetWorldMapInfo(worldMapID);
		if (null == wMapInfo)
			return;
		
		List<RegionalMapInfo> lsRegionalInfo = GameConfig.Instance.GetRegionalMapList(wMapInfo.ID);
		// The total includes the boss region, unlike the completion and star checks. Both outputs
		// stay 0 for an unknown world.
		sumNum = lsRegionalInfo.Count;
		
		for (int i = 0; i < sumNum; ++i)
		{
			if (isUnlockRegionalMap(lsRegionalInfo[i].ID))
			{
				++usableNum;
			}
		}
	}
	#endregion
	
	#region 抽奖
	/// <summary>
	/// Each countdown loses the frame's delta time while positive and is clamped at 0 instead of
	/// going negative.
	/// </summary>
	public void updateRecruitTime()
	{
		// 免费招将时间
		if(m_FreeRecruitTime_Free > 0)
		{
			m_FreeRecruitTime_Free -= Time.deltaTime;
			if(m_FreeRecruitTime_Free < 0)
			{
				m_FreeRecruitTime_Free = 0;
			}
		}
		if(m_FreeRecruitTime_Treat > 0)
		{
			m_FreeRecruitTime_Treat -= Time.deltaTime;
			if(m_FreeRecruitTime_Treat < 0)
			{
				m_FreeRecruitTime_Treat = 0;
			}
		}
		
		if(m_FreeRecruitTime_Heavily > 0)
		{
			m_FreeRecruitTime_Heavily -= Time.deltaTime;
			if(m_FreeRecruitTime_Heavily < 0)
			{
				m_FreeRecruitTime_Heavily = 0;
			}
		}
	}
	
	// 获取剩余招募时间
	public int getFreeRecruitTime(RecruitTypes type)
	{
		if(type == RecruitTypes.Free)
		{
			// Rounds up, so 0.2 seconds left reports 1. Only an exact 0 reports 0.
			return Mathf.CeilToInt(m_FreeRecruitTime_Free);
		}
		else if(type == RecruitTypes.Treat)
		{
			return Mathf.CeilToInt(m_FreeRecruitTime_Treat);
		}
		else if(type == RecruitTypes.Heavily)
		{
			return Mathf.CeilToInt(m_FreeRecruitTime_Heavily);
		}
		
		// int.MinValue marks a type this method does not handle, so callers can tell it apart from
		// a real time.
		return int.MinValue;
	}
	
	// 设置剩余招募时间
	public void setFreeRecruitTime(RecruitTypes type, int iTime)
	{
		if(type == RecruitTypes.Free)
		{
			// Whole seconds are stored as a float so that updateRecruitTime can subtract
			// fractional frame times.
			m_FreeRecruitTime_Free = iTime;
		}
		else if(type == RecruitTypes.Treat)
		{
			m_FreeRecruitTime_Treat = iTime;
		}
		else if(type == RecruitTypes.Heavily)
		{
			m_FreeRecruitTime_Heavily = iTime;
		}
	}
	
	public int getFreeRecruitCount(RecruitTypes type)
	{
		if(type == RecruitTypes.Free)
		{
			return m_FreeRecruitCount_Free;
		}
		else if(type == RecruitTypes.Treat)
		{
			return m_FreeRecruitCount_Treat;
		}
		else if(type == RecruitTypes.Heavily)
		{
			return m_FreeRecruitCount_Heavily;
		}
		
		return 0;
	}
	
	public void setFreeRecruitCount(RecruitTypes type, int count)
	{
		if(type == RecruitTypes.Free)
		{
			m_FreeRecruitCount_Free = count;
		}
		else if(type == RecruitTypes.Treat)
		{
			m_FreeRecruitCount_Treat = count;
		}
		else if(type == RecruitTypes.Heavily)
		{
			m_FreeRecruitCount_Heavily = count;
		}
	}
	#endregion

    #region networkmsg
    /// <summary>
    /// Applies one general record from the server, creating the general by uid if it is missing,
    /// then copying level, star, exp, active state, manor state, equipment, skills, corps and
    /// formations.
    /// </summary>
    public void OnUpdateGeneral(GeneralSavedData generalData)
    {
        PlayerGeneral general = getGeneral((uint)generalData.uuid);
        if (general == null)
        {
            // Creation goes through Player.Instance, and a failure, such as a bad id or a
            // duplicate uid, ends the update.
            general = Player.Instance.addGeneral((uint)generalData.uuid, generalData.id, generalData.level, generalData.star);
        }
        if (general == null)
            return;

        // An existing uid that carries a different config id is logged and left unchanged.
        if (general.getID() != generalData.id)
        {
            Util.Log("不同的武将ID. uid = " + generalData.uuid);
            return;
        }

        if (general.generalInfo == null)
        {
            Util.Log("无效的武将ID. id = " + generalData.id);
            return;
        }

        // A general whose class is not the general class is removed from both lists, even if it
        // was just created above.
        if (general.generalInfo != null &&
                general.generalInfo.Class != (int)GeneralClass.Class_General)
        {
            Util.Log("无效的武将类型。 id = " + generalData.id + " class = " + general.generalInfo.Class);
            Player.Instance.removeGeneral(general);
            return;
        }

        general.level = generalData.level;
        general.star = generalData.star;
        general.Exp = (int)generalData.exp;

        // Brings local active state in line with is_equipped. If three generals are already
        // active, ActiveGeneral refuses and this one stays inactive.
        bool isActive = isActiveGeneral(general);
        if (generalData.is_equipped && !isActive)
        {
            Player.instance.ActiveGeneral(general);
        }
        else if (!generalData.is_equipped && isActive)
        {
            Player.instance.DeactivateGeneral(general);
        }
        Player.instance.playerManor.setManorGenerals(general.uid, generalData.has_manor);
        if (general != null)
        {
            // Attribute updates are paused while parts are reapplied, then recomputed once at the
            // end with updateAttr. A part id of 0 means an empty slot.
            general.isUpdateAttr = false;
            if (generalData.equip1_uuid > 0)
            {
                general.setEquip((uint)generalData.equip1_uuid);
            }
            if (generalData.equip2_uuid > 0)
            {
                general.setEquip((uint)generalData.equip2_uuid);
            }
            if (generalData.equip3_uuid > 0)
            {
                general.setEquip((uint)generalData.equip3_uuid);
            }

            // Skills, corps and formations are cleared first, so the server's list replaces them
            // rather than adding to them.
            general.clearSkill();
            if (generalData.skill1_id > 0)
            {
                general.addSkill(generalData.skill1_id);
            }
            if (generalData.skill2_id > 0)
            {
                general.addSkill(generalData.skill2_id);
            }
            if (generalData.skill3_id > 0)
            {
                general.addSkill(generalData.skill3_id);
            }

            general.clearCorps();
            if (generalData.soldier1_id > 0)
            {
                general.addCorps(generalData.soldier1_id, generalData.soldier1_level);
            }
            if (generalData.soldier2_id > 0)
            {
                general.addCorps(generalData.soldier2_id, generalData.soldier2_level);
            }
            if (generalData.soldier3_id > 0)
            {
                general.addCorps(generalData.soldier3_id, generalData.soldier3_level);
            }
            if (generalData.soldier4_id > 0)
            {
                general.addCorps(generalData.soldier4_id, generalData.soldier4_level);
            }

            general.clearFormation();
            if (generalData.formation1_id > 0)
            {
                general.addFormation(generalData.formation1_id);
            }
            if (generalData.formation2_id > 0)
            {
                general.addFormation(generalData.formation2_id);
            }
            if (generalData.formation3_id > 0)
            {
                general.addFormation(generalData.formation3_id);
            }
            if (generalData.formation4_id > 0)
            {
                general.addFormation(generalData.formation4_id);
            }
            if (generalData.formation5_id > 0)
            {
                general.addFormation(generalData.formation5_id);
            }
            if (generalData.formation6_id > 0)
            {
                general.addFormation(generalData.formation6_id);
            }

            // The current corps and formation are set after the lists are rebuilt, so they can
            // refer to the entries just added.
            general.setCurrCorps(generalData.current_soldier_id);
            general.setCurrFormation(generalData.current_formation_id);
            general.isUpdateAttr = true;
            general.updateAttr();
        }
    }

    public void UpdateAssistGeneral(List<GeneralSavedData> savedGenerals)
    {
        // A second pass run after every general exists, so each assistant's master can be found.
        // Records with no master, a null record or an unknown master are skipped.
        foreach (GeneralSavedData data in savedGenerals)
        {
            if (data == null)
                continue;

            if (data.master_uuid > 0)
            {
                PlayerGeneral master = getGeneral((uint)data.master_uuid);
                if (master != null)
                {
                    master.setAssistGeneral(data.assistant_pos, (uint)data.uuid);
                }
            }
        }
    }

    /// <summary>
    /// Full login load. With an empty role name it sends the login step, drops all generals and
    /// goes to the lobby. Otherwise it overwrites every part of player state from the notification.
    /// </summary>
    public void SetBasicInfo(CaBasicInfoNtf data)
    {
        TutorialManager.Instance.sendPlayerGameStep = false;

        string userName = Util.ToUTF8(data.role_name);
        Util.Log("OnRecvBasicInfo:" + userName);
        if (userName == string.Empty)
        {
            TutorialManager.Instance.sendPlayerGameStep = true;
            TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_Login_Succeed);
            Util.Log("roleName is Empty");
            Player.Instance.removeAllGeneral();
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Lobby, SceneEffect.SceneEffect_FadeInOut_Black);
            return;
        }

        Util.Log("等级:"+data.level+",经验:"+data.exp);
        Player.Instance.name = userName;
        // prevLevel is set equal to level right after the setter, so loading does not register as
        // a level-up.
        Player.Instance.level = data.level;
        Player.Instance.prevLevel = data.level;
        // Goes through the exp setter, so on a fresh player prevExp becomes the loaded total.
        Player.Instance.exp = data.exp;
        Player.Instance.cash = data.yuanbao;
        Player.Instance.money = data.gold;
        Player.Instance.exploit = data.exploit;
        Player.Instance.crystal = data.crystal;
        Player.Instance.actionPoint = data.action_point;

        // uc
		if( PlatformInterface.APP_ChannelICP == ChannelICP.ICP_UC )
		{
        	// For the two channel values handled, role details are serialized to JSON and passed
        	// to PlatformInterface.DoExtend.
        	Dictionary<string,object> mainChannelData = new Dictionary<string, object>();
        	mainChannelData["roleId"] = NetworkManager.Instance.userid;
        	mainChannelData["roleName"] = Player.Instance.name;
        	mainChannelData["roleLevel"] = Player.Instance.level.ToString();
        	mainChannelData["zoneId"] = AutoUpdateManager.Instance.getCurrentGameArea();
        	mainChannelData["zoneName"] = AutoUpdateManager.Instance.getCurrentServerInfo().serverName;
        	string dataCombo = Newtonsoft.Json.JsonConvert.SerializeObject(mainChannelData);
        	PlatformInterface.DoExtend(1003,dataCombo);
		}
		else if( PlatformInterface.APP_ChannelICP == ChannelICP.ICP_MI )
		{
			Dictionary<string,object> mainChannelData = new Dictionary<string, object>();
			mainChannelData["yuanbao"] = Player.instance.cash.ToString();
			mainChannelData["vip"] = Player.Instance.vipLevel.ToString();
			mainChannelData["level"] = Player.Instance.level.ToString();
			mainChannelData["gonghui"] = String.Empty;
			mainChannelData["srvName"] = AutoUpdateManager.Instance.getCurrentServerInfo().serverName;
			mainChannelData["userId"] = NetworkManager.Instance.userid;
			mainChannelData["userName"] = Player.Instance.name;
			
			string dataCombo = Newtonsoft.Json.JsonConvert.SerializeObject(mainChannelData);
			PlatformInterface.DoExtend(1003,dataCombo);
		}
        // Existing custom data is cleared before every server value is replayed through the game
        // main object.
        Util.gameMain.ClearCustomData();
        foreach(var customData in data.client_custom_datas)
        {
            Util.gameMain.OnRecvCustomData(customData.key, customData.value);
        }

        // The reset comes first so local progress does not outlive the load. Regions are then
        // added in server order, and each add may unlock the next world map.
        Player.Instance.resetWorldMapList();
        foreach (WorldMapSavedData worldmap in data.world_maps)
        {
            Player.Instance.addWorldMap(worldmap.world_id);
        }
        foreach (RegionalMapSavedData region in data.regional_maps)
        {
            Player.Instance.addRegionialMap(region.regional_id);
            // Stars are recorded after the region is added, keeping the best value if a region
            // appears twice.
            Player.Instance.updateRegionialMapStar(region.regional_id, region.star);
        }

        // The manor, the four friend and enemy lists and the package are each cleared before
        // refilling, so the server's lists replace the local ones.
        Player.Instance.playerManor.clearManor();
        foreach (ManorSavedData manorData in data.manors)
        {
            Player.Instance.playerManor.updateManorInfo(manorData.manor_id, manorData.last_reap_time);
        }

        FriendManager.Instance.clearFriendPlayer();
        foreach (FriendSavedData friend in data.friends)
        {
            FriendManager.Instance.addFriend(friend);
        }

        FriendManager.Instance.clearEnemyPlayer();
        foreach (EnemySavedData enemy in data.enemys)
        {
            FriendManager.Instance.addEnemyPlayer(enemy);
        }

        FriendManager.Instance.clearMiliBookFightPlayer();
        foreach (PieceRobberSavedData enemy in data.robbered_pieces)
        {
            FriendManager.Instance.addMiliBookFightPlayer(enemy);
        }

		FriendManager.Instance.clearManorFightPlayer();
		foreach (ManorRobberSavedData enemy in data.robbered_manors)
		{
			FriendManager.Instance.addManorFightPlayer(enemy);
		}

        Player.Instance.playerPackage.clearItem();
        foreach (ItemSavedData itemData in data.items)
        {
            Player.Instance.playerPackage.OnUpdateItem(itemData);
        }

        // Generals are dropped and sending is turned off, so activations made while each general
        // loads send no partial slot data.
        Player.Instance.removeAllGeneral();
		Player.Instance.sendGeneralIndex = false;
        foreach (GeneralSavedData generalData in data.generals)
        {
            Player.Instance.OnUpdateGeneral(generalData);
        }
        // Assist links are applied only after every general has been created.
        Player.Instance.UpdateAssistGeneral(data.generals);
		
		// With no generals, the login step is sent and the tutorial starts. Otherwise sending is
		// turned back on.
		if(data.generals.Count <= 0)
		{
			TutorialManager.Instance.sendPlayerGameStep = true;
			TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_Login_Succeed);
			Util.Log("GeneralsCount == 0");
		    TutorialManager.Instance.startTutorial();
		}
		else
		{
			TutorialManager.Instance.sendPlayerGameStep = false;
			// The value was set to false above, so this is a real change: the active list is
			// sorted before any later send.
			Player.Instance.sendGeneralIndex = true;
		}
    }
	
	public void UpdateBasicInfo(CaBasicInfoNtf data)
    {
        string userName = Util.ToUTF8(data.role_name);
        Util.Log("OnRecvBasicInfo:" + userName);
        // A later refresh with an empty name is ignored, with no lobby return and no state
        // changes.
        if (userName == string.Empty)
        {
            return;
        }

        Util.Log("等级:" + data.level + ",经验:" + data.exp);
        Player.Instance.name = userName;
        Player.Instance.level = data.level;
        Player.Instance.prevLevel = data.level;
        Player.Instance.exp = data.exp;
        Player.Instance.cash = data.yuanbao;
        Player.Instance.money = data.gold;
        Player.Instance.exploit = data.exploit;
        Player.Instance.crystal = data.crystal;
        Player.Instance.actionPoint = data.action_point;

        // World and regional maps are not reset here, so entries from this notification are only
        // added to what is already known.
        foreach (WorldMapSavedData worldmap in data.world_maps)
        {
            Player.Instance.addWorldMap(worldmap.world_id);
        }
        foreach (RegionalMapSavedData region in data.regional_maps)
        {
            Player.Instance.addRegionialMap(region.regional_id);
            Player.Instance.updateRegionialMapStar(region.regional_id, region.star);
        }

        Player.Instance.playerManor.clearManor();
        foreach (ManorSavedData manorData in data.manors)
        {
            Player.Instance.playerManor.updateManorInfo(manorData.manor_id, manorData.last_reap_time);
        }

        FriendManager.Instance.clearFriendPlayer();
        foreach (FriendSavedData friend in data.friends)
        {
            FriendManager.Instance.addFriend(friend);
        }

        FriendManager.Instance.clearEnemyPlayer();
        foreach (EnemySavedData enemy in data.enemys)
        {
            FriendManager.Instance.addEnemyPlayer(enemy);
        }

        FriendManager.Instance.clearMiliBookFightPlayer();
        foreach (PieceRobberSavedData enemy in data.robbered_pieces)
        {
            FriendManager.Instance.addMiliBookFightPlayer(enemy);
        }
		
		FriendManager.Instance.clearManorFightPlayer();
		foreach (ManorRobberSavedData enemy in data.robbered_manors)
		{
			FriendManager.Instance.addManorFightPlayer(enemy);
		}

        Player.Instance.playerPackage.clearItem();
        foreach (ItemSavedData itemData in data.items)
        {
            Player.Instance.playerPackage.OnUpdateItem(itemData);
        }
		
		// Generals are always dropped. Sending is turned off only when replacements follow.
		Player.Instance.removeAllGeneral();
		if(data.generals.Count > 0)
		{
			Player.Instance.sendGeneralIndex = false;
		}
        foreach (GeneralSavedData generalData in data.generals)
        {
            Player.Instance.OnUpdateGeneral(generalData);
        }
        Player.Instance.UpdateAssistGeneral(data.generals);
		
		// With no generals, it returns before sending is turned back on.
		if( data.generals.Count == 0 )
		{
			return;
		}
		
        // Turning sending back on sorts the active slots for the next send.
        Player.Instance.sendGeneralIndex = true;
	}
	#endregion
}
