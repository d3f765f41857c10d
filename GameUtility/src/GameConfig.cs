using UnityEngine;
using System.Data;
using System.IO;
using System;
using GameUtility;
using System.Collections.Generic;

public class GameConfig
{
	
    private GameConfig()
    {
    }

	//------------------------------------
	// 游戏参数
	private static GameConfig instance = null;
	public static GameConfig Instance
	{
        // The instance is created on first access, and the private constructor stops other code
        // from making a second one. Every table stays empty until LoadAll runs.
        get { if (instance == null)instance = new GameConfig(); return instance; }
	}

    // stringinfo ids of the reward notices that skill effects show
    public const int GLOABLE_REWARD_TIPS = 8700;
    public const int GLOABLE_ITEM_AWARD = 8701;
    public const int GLOABLE_SILVER_AWARD = 8702;
    public const int GLOABLE_GOLD_AWARD = 8703;
    public const int GLOABLE_EXP_AWARD = 8704;
    public const int GLOABLE_EXPLOIT_AWARD = 8705;
    public const int GLOABLE_RECRUIT_GENERAL = 8706;
    public const int GLOABLE_APOINT_AWARD = 8707;

    /**
     * 初始化
     */
    public void Init()
    {

    }

    #region clear

    /**
     * 清除所有
	 * 
	 */
    public void ClearAll()
	{
        m_EffectInfoList.Clear();
        m_PlayerExpInfoList.Clear();
        m_GeneralInfoList.Clear();
        m_SoldierInfoList.Clear();
        m_UpgradeAttrInfoList.Clear();
        m_UpgradeCostInfoList.Clear();
        m_ItemInfoList.Clear();
        m_EquipInfoList.Clear();
        m_EquipUpgradeInfoList.Clear();
        m_FormationInfoList.Clear();
        m_HitModulusInfoList.Clear();
        m_BulletInfoList.Clear();
        m_SkillInfoList.Clear();
        m_SkillSoundInfoList.Clear();
        m_BuffInfoList.Clear();
        m_RegionalMapInfoList.Clear();
        m_WorldMapInfoList.Clear();
        m_UIImageInfoList.Clear();
        m_FXInfoList.Clear();
        m_SoundInfoList.Clear();
        m_GloableStringList.Clear();
        m_ErrcodeTextList.Clear();
        m_TalkInfoList.Clear();
        m_GameRewardList.Clear();
        m_GeneralStarInfoList.Clear();
        m_EquipExpList.Clear();
        m_EquipComposeInfoList.Clear();
        m_RecruitInfoList.Clear();
        m_CashShopItemInfoList.Clear();
        m_PayItemInfoList.Clear();
        m_ManorInfoList.Clear();
        m_AidSkillInfoList.Clear();
        m_GuideInfoList.Clear();
        m_MotionInfoList.Clear();
        m_SceneBGMInfoList.Clear();
        m_AchievementInfoList.Clear();
        m_AssistantInfo.Clear();
        m_MissionRewardInfo.Clear();
        m_forbiddenword.Clear();
	}
	#endregion
	
	
	#region 装载信息表
	/**
	 * 装载所有文件
	 */
	public void LoadAll()
	{
        // The loaders' return values are not checked here, so a missing or header-only file is
        // only logged and the other tables still load. A parse exception, such as a blank numeric
        // cell reaching Convert.ToInt32, propagates out of LoadAll and leaves every table after it
        // empty.
        GameUtility.Util.Log("GameConfig LoadAll()");
        // Every loader skips ids that are already present. Without clearing first, a second
        // LoadAll would keep the old rows and log each new row as a duplicate.
        ClearAll();

        // Skill effects must load before bullets, skills, buffs and aid skills. Those loaders look
        // up effect ids through GetEffectInfo while parsing and store what they find, so loading
        // effects later would leave every such reference null. Generals load before soldiers, so
        // when both use the same id, the general's hit modulus is the one kept.
        LoadEffectInfoFile("config/skilleffectinfo.csv");
        LoadPlayerExpInfoFile("config/playerexpinfo.csv");
        LoadGeneralInfoFile("config/generalinfo.csv");
        LoadSoldierInfoFile("config/privatesinfo.csv");
        LoadUpgradeAttrInfoFile("config/charlvupinfo.csv");
        LoadUpgradeCostInfoFile("config/charlvupcostinfo.csv");
        LoadItemInfoFile("config/iteminfo.csv");
        LoadEquipInfoFile("config/equipmentinfo.csv");
        LoadEquipUpgradeInfoFile("config/equiplvupinfo.csv");
        LoadFormationInfoFile("config/formationinfo.csv");
        LoadBulletInfoFile("config/bulletinfo.csv");
        LoadSkillInfoFile("config/skillinfo.csv");
        LoadSkillSoundInfoFile("config/soundskillinfo.csv");
        LoadBuffInfoFile("config/buffinfo.csv");
        LoadRegionalMapInfoFile("config/regionalmapinfo.csv");
        LoadWorldMapInfoFile("config/worldmapinfo.csv");
        LoadUIImageInfoFile("config/imageinfo.csv");
        LoadFXInfoFile("config/fxinfo.csv");
        LoadSoundInfoFile("config/soundinfo.csv");
        LoadGloableStringFile("config/stringinfo.csv");
        LoadErrorCodeFile("config/errorcode.csv");
        LoadTalkInfoFile("config/talkinfo.csv");
        LoadGameRewardFile("config/gamereward.csv");
        LoadGeneralStarInfoFile("config/generalstar.csv");
        LoadEquipExpFile("config/equipexpinfo.csv");
        LoadEquipComposeInfoFile("config/equipcomposeinfo.csv");
        LoadRecruitInfoFile("config/recruitinfo.csv");
        LoadCashShopInfoFile("config/cashshopinfo.csv");
        LoadPayInfoFile("config/paymentinfo.csv");
        LoadManorInfoFile("config/manorinfo.csv");
        LoadAidSkillInfoFile("config/aidskillinfo.csv");
        LoadGuideInfoFile("config/guideinfo.csv");
        LoadMotionInfoFile("config/motioninfo.csv");
        LoadSceneBGMFile("config/screenbgm.csv");
        LoadAchievementFile("config/achievementinfo.csv");
        LoadAssistantInfoFile("config/assistantinfo.csv");
        LoadVIPInfoFile("config/vipinfo.csv");
        LoadMissionRewardFile("config/missionreward.csv");
        LoadForbiddenWord("config/forbiddenword.csv");	
    }

    //---------------------------------


	private StreamReader LoadFile(string filepath)
	{
		// In the Windows editor, the loose CSV files are read from a folder named Streaming next
		// to the streaming-assets folder. The path is built by replacing every "StreamingAssets"
		// in it. On every other platform the files come from the pack.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			string rootpath = GameFile.getStreamingAssetsPath();
			rootpath = rootpath.Replace("StreamingAssets", "Streaming");
			return GameFile.OpenRead(rootpath + filepath);
		}
		
		byte[] datas = PackFileManager.Instance.LoadFile(filepath);
		// A file missing from the pack gives null, which OpenCSVFile reports as a load failure.
		if(datas == null){
			return null;
		}
		MemoryStream ms = new MemoryStream(datas);
		// Packed bytes are decoded with Encoding.Default, the platform's default code page. Text
		// columns such as names and descriptions depend on the files being saved in that encoding.
		return new StreamReader(ms, System.Text.Encoding.Default); 
	}

	
	/// <summary>
	/// Reads a CSV into a table whose columns all hold strings. The first line of the file is
	/// thrown away unread, the second line gives the column names, and every later line becomes one
	/// row. It returns false only when the file cannot be opened. mycsvdt is replaced with a fresh
	/// table before that check, so a failed call leaves an empty table rather than null.
	/// </summary>
	public bool OpenCSVFile(ref DataTable mycsvdt, string filepath)
	{
		mycsvdt = new DataTable();
		string strFilePath = filepath;

        StreamReader f = LoadFile(strFilePath);
		if(f == null)
		{
			Util.Log(string.Format("LoadFile failed {0}", strFilePath));
			return false;
		}
		
		DataColumn mydc; 
		DataRow mydr;    
		string strs = ""; 
		string[] rowdata; 
		int num = 0;
		bool isfirstline = true;
		bool isfirstrow = true;
		
		while ((strs=f.ReadLine())!=null)                        
		{  
			// Every comma splits a field, and quotes get no special handling. No field may contain
			// a comma, quoted or not, because one would push every later value into the wrong
			// column.
			rowdata = strs.Split(',');      
			if (isfirstline == true)
			{
				isfirstline = false;
				continue;
			}
			
			if (isfirstrow == true)
			{                        
				isfirstrow = false; 
				num = rowdata.Length;
				for (int i = 0; i < rowdata.Length; i++) 
				{ 
					// Column names must be distinct, because DataColumnCollection.Add throws
					// DuplicateNameException for a repeated name. The loaders look columns up by
					// these header strings, so renaming a header breaks the loader that reads it.
					mydc = new DataColumn(rowdata[i]);
					mycsvdt.Columns.Add(mydc);
				} 
			}
			else //表中其他行数据 
			{
				mydr = mycsvdt.NewRow();
				for (int j = 0; j < num; j++)
				{
					// Each data line needs at least as many fields as the header. A shorter line
					// throws IndexOutOfRangeException, and so does a blank line when there is more
					// than one column. Fields beyond the header count are dropped.
					mydr[j] = rowdata[j];     
				}
				mycsvdt.Rows.Add(mydr);
			}    	
		}
		f.Close();
		return true;
	}
	

	#endregion
	
    /// <summary>
    /// Hands out the live dictionary, so changes made through it alter the loaded configuration.
    /// </summary>
    public Dictionary<int, AssistantInfo> AssistantInfo
    {
        get { return m_AssistantInfo; }
    }

    public Dictionary<int, VipInfo> VipInfoList
    {
        get { return m_VipInfo; }
    }
    /** 
	 * 技能效果信息表
	 */ 
    private Dictionary<int, EffectInfo> m_EffectInfoList = new Dictionary<int, EffectInfo>();
	
    private bool LoadEffectInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        // A file that has a header but no data rows counts as a failure, and the table stays
        // empty.
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        EffectInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new EffectInfo();
            pInfo.ID = Convert.ToInt32(row["id"].ToString());
            pInfo.FX = Convert.ToInt32(row["FX"].ToString());
            pInfo.Sound = Convert.ToInt32(row["Sound"].ToString());
            pInfo.Effect_Type = Convert.ToInt32(row["effecttype"].ToString());
            pInfo.EffectParams = new int[4];
            for (int i = 0; i < 4; i++)
            {
                string strArgColumn = string.Format("arg{0:d}", (i + 1));
                pInfo.EffectParams[i] = Convert.ToInt32(row[strArgColumn].ToString());
            }
            
            // The first row with a given id wins, and later duplicates are logged and skipped.
            // Every other loader in this class follows the same rule.
            if (m_EffectInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. EffectInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_EffectInfoList[pInfo.ID] = pInfo;
        }
        
        return true;
    }
	
    public EffectInfo GetEffectInfo(int id)
    {
        if (m_EffectInfoList.ContainsKey(id))
        {
            return m_EffectInfoList[id];
        }
        return null;
    }
	/** 
	 * 玩家经验值 
	 */
    private Dictionary<int, PlayerExpInfo> m_PlayerExpInfoList = new Dictionary<int, PlayerExpInfo>();
	
    private bool LoadPlayerExpInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        PlayerExpInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new PlayerExpInfo();
            // Experience rows are keyed by level, which is read from the ID column.
            pInfo.Lv = Convert.ToInt32(row["ID"].ToString());
            pInfo.Exp = Convert.ToInt64(row["Exp"].ToString());
            
            if (m_PlayerExpInfoList.ContainsKey(pInfo.Lv))
            {
                Util.Log(string.Format("Error. PlayerExpInfo already exist. lv = {0}", pInfo.Lv));
                continue;
            }
            m_PlayerExpInfoList[pInfo.Lv] = pInfo;
        }
        return true;
    }
	
    public PlayerExpInfo GetPlayerExpInfo(int lv)
    {
        if (m_PlayerExpInfoList.ContainsKey(lv))
        {
            return m_PlayerExpInfoList[lv];
        }
        return null;
    }
    /** 
	 * 武将信息表
	 */
    private Dictionary<int, GeneralInfo> m_GeneralInfoList = new Dictionary<int, GeneralInfo>();
	
    private bool LoadGeneralInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        GeneralInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new GeneralInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Des = row["Des"].ToString();
            pInfo.Lv = Convert.ToInt32(row["Lv"].ToString());
            pInfo.Class = Convert.ToInt32(row["Class"].ToString());
            pInfo.Rank = Convert.ToInt32(row["Rank"].ToString());
            pInfo.nType = Convert.ToInt32(row["Type"].ToString());
            pInfo.BodyIcon = Convert.ToInt32(row["BodyIcon"].ToString());
            pInfo.HeadIcon1 = Convert.ToInt32(row["HeadIcon1"].ToString());
            pInfo.HeadIcon2 = Convert.ToInt32(row["HeadIcon2"].ToString());
            pInfo.Image = row["Image"].ToString();
            pInfo.WeaponImage = row["WeaponImage"].ToString();
            pInfo.MountImage = row["MountImage"].ToString();
            pInfo.BeginTalk1 = row["BeginTalk1"].ToString();
            pInfo.BeginTalk2 = row["BeginTalk2"].ToString();
            pInfo.ChargeTalk = row["ChargeTalk"].ToString();
            pInfo.VictoryTalk = row["VictoryTalk"].ToString();
            pInfo.SoundBeginTalk1 = Convert.ToInt32(row["SoundBeginTalk1"].ToString());
            pInfo.SoundBeginTalk2 = Convert.ToInt32(row["SoundBeginTalk2"].ToString());
            pInfo.SoundChargeTalk = Convert.ToInt32(row["SoundChargeTalk"].ToString());
            pInfo.SoundVictoryTalk = Convert.ToInt32(row["SoundVictoryTalk"].ToString());
            pInfo.HP = Convert.ToInt32(row["HP"].ToString());
            pInfo.MP = Convert.ToInt32(row["MP"].ToString());
            pInfo.ATK = Convert.ToInt32(row["ATK"].ToString());
            pInfo.Speed = Convert.ToInt32(row["Speed"].ToString());
            pInfo.LeadNum = Convert.ToInt32(row["LeadNum"].ToString());
            pInfo.EnergyRecover = Convert.ToInt32(row["EnergyRecover"].ToString());
            pInfo.Weapon = Convert.ToInt32(row["Weapon"].ToString());
            pInfo.WeaponLv = Convert.ToInt32(row["WeaponLv"].ToString());
            pInfo.Mount = Convert.ToInt32(row["Mount"].ToString());
            pInfo.MountLv = Convert.ToInt32(row["MountLv"].ToString());
            pInfo.Formation = Convert.ToInt32(row["Formation"].ToString());
            pInfo.FormationLv = Convert.ToInt32(row["FormationLv"].ToString());
            pInfo.Corps = Convert.ToInt32(row["Corps"].ToString());
            pInfo.CorpsLv = Convert.ToInt32(row["CorpsLv"].ToString());
            pInfo.Flag = Convert.ToInt32(row["flag"].ToString());
            pInfo.FlagBit = Convert.ToInt32(row["flagbit"].ToString());
            pInfo.Sex = Convert.ToInt32(row["Sex"].ToString());
            pInfo.Attacks = new int[3];
            for (uint i = 0; i < 3; i++)
            {
                string strAttackName = string.Format("Attack{0:d}", (i + 1));
                pInfo.Attacks[i] = Convert.ToInt32(row[strAttackName].ToString());
            }
            pInfo.Skills = new int[3];
            pInfo.SkillsCoolTime = new int[3];
            for (uint i = 0; i < 3; i++)
            {
                string strSkillName = string.Format("Skill{0:d}", (i + 1));
                pInfo.Skills[i] = Convert.ToInt32(row[strSkillName].ToString());
                strSkillName = string.Format("skill{0:d}cooltime", (i + 1));
                pInfo.SkillsCoolTime[i] = Convert.ToInt32(row[strSkillName].ToString());
            }
            pInfo.ExtraSellMoney = Convert.ToInt32(row["ExtraSellMoney"].ToString());
            pInfo.FateWeapon = Convert.ToInt32(row["FateWeapon"].ToString());
            pInfo.FateMount = Convert.ToInt32(row["FateMount"].ToString());
            pInfo.FateWeaponBonus = Convert.ToInt32(row["FateWeaponBonus"].ToString());
            pInfo.FateMountBonus = Convert.ToInt32(row["FateMountBonus"].ToString());
            HitModulusInfo hitModulus = new HitModulusInfo();
            hitModulus.ID = pInfo.ID;
            hitModulus.Name = pInfo.Name;
            hitModulus.Modulus_Sword = Convert.ToInt32(row["Modulus_Sword"].ToString());
            hitModulus.Modulus_Bow = Convert.ToInt32(row["Modulus_Bow"].ToString());
            hitModulus.Modulus_Spear = Convert.ToInt32(row["Modulus_Spear"].ToString());
            hitModulus.Modulus_Mallet = Convert.ToInt32(row["Modulus_Mallet"].ToString());
            hitModulus.Modulus_General = Convert.ToInt32(row["Modulus_General"].ToString());
            // The hit modulus is registered before the duplicate check below. Generals and
            // soldiers share this one table, so a soldier with the same id as a general is refused
            // there.
            addHitModulusInfo(hitModulus);
            if (m_GeneralInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. GneralInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_GeneralInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public GeneralInfo GetGeneralInfo(int id)
    {
        if (m_GeneralInfoList.ContainsKey(id))
        {
            return m_GeneralInfoList[id];
        }
        return null;
    }

    /// <summary>
    /// Matches are appended to generalList without clearing it. The returned count includes
    /// anything the caller had already added.
    /// </summary>
    public int GetPlayerGeneralList(ref List<GeneralInfo> generalList,GeneralType etype,GeneralRank rank)
    {
        foreach (KeyValuePair<int, GeneralInfo> pair in m_GeneralInfoList)
        {
            GeneralInfo info = pair.Value;

            if (info.Class != (int)GeneralClass.Class_General)
            {
                continue;
            }

            if (info.nType == 0)
            {
                continue;
            }

            // GenaralType_Max works as a wildcard that lets every type through. Generals of type 0
            // are dropped before this test, so even the wildcard never returns them.
            if (info.nType != (int)etype && etype != GeneralType.GenaralType_Max)
            {
                continue;
            }

            if (info.Rank != (int)rank)
            {
                continue;
            }

            generalList.Add(info);
        }

        return generalList.Count;
    }

    public int GetPlayerGeneralList(ref List<GeneralInfo> generalList, GeneralType etype)
    {
        foreach (KeyValuePair<int, GeneralInfo> pair in m_GeneralInfoList)
        {
            GeneralInfo info = pair.Value;

            if (info.Class != (int)GeneralClass.Class_General)
            {
                continue;
            }

            if (info.nType == 0)
            {
                continue;
            }

            if (info.nType != (int)etype && etype != GeneralType.GenaralType_Max)
            {
                continue;
            }

            generalList.Add(info);
        }

        return generalList.Count;
    }

    /// <summary>
    /// Unlike the overloads that take a type, this one keeps generals whose type is 0.
    /// </summary>
    public int GetPlayerGeneralList(ref List<GeneralInfo> generalList, GeneralRank rank)
    {
        foreach (KeyValuePair<int, GeneralInfo> pair in m_GeneralInfoList)
        {
            GeneralInfo info = pair.Value;

            if (info.Class != (int)GeneralClass.Class_General)
            {
                continue;
            }

            if (info.Rank != (int)rank)
            {
                continue;
            }

            generalList.Add(info);
        }

        return generalList.Count;
    }

    // 获取玩家武将列表（按区间）
    public int GetPlayerGeneralAreaList(ref List<GeneralInfo> generalList, int index, int lowID, int highID)
    {
        int playerLevel = Player.Instance.level;
        // index is a 1-based page of three results. Index 2 skips the first three matching
        // generals and adds the next three. A general matches when its ID is in [lowID, highID)
        // and its level is from the player's level up to four above it. Which generals land on a
        // page depends on the dictionary's enumeration order.
        int lowCount = (index - 1) * 3;
        int highCount = lowCount + 3;
        int id = 0;

        foreach (KeyValuePair<int, GeneralInfo> pair in m_GeneralInfoList)
        {
            GeneralInfo info = pair.Value;

            if (info.ID < lowID || info.ID >= highID)
            {
                continue;
            }

            if (info.Lv < playerLevel || info.Lv >= playerLevel + 5)
            {
                continue;
            }

            if (id >= lowCount)
            {
                generalList.Add(info);
            }

            id++;
            if (id >= highCount)
            {
                break;
            }
        }

        return generalList.Count;
    }


    /** 
	 * 士兵信息表 
	 */
    private Dictionary<int, SoldierInfo> m_SoldierInfoList = new Dictionary<int, SoldierInfo>();

    /** 
	 * 招募信息表 
	 */
    private Dictionary<int, RecruitInfo> m_RecruitInfoList = new Dictionary<int, RecruitInfo>();

    private bool LoadRecruitInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        RecruitInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new RecruitInfo();
            pInfo.RecruitID = Convert.ToInt32(row["ID"].ToString());
            pInfo.RecruitType = Convert.ToInt32(row["RecruitType"].ToString());
            pInfo.Ranksection = row["Ranksection"].ToString();
            pInfo.Starsection = row["Starsection"].ToString();
            pInfo.CostCash = Convert.ToInt32(row["CostCash"].ToString());
            pInfo.DelayTime = Convert.ToInt32(row["DelayTime"].ToString());
            pInfo.LimitCount = Convert.ToInt32(row["LimitCount"].ToString());
            if (m_RecruitInfoList.ContainsKey(pInfo.RecruitID))
            {
                Util.Log(string.Format("Error. RecruitInfo already exist. id = {0}", pInfo.RecruitID));
                continue;
            }
            m_RecruitInfoList[pInfo.RecruitID] = pInfo;
        }
        return true;
    }
    private bool LoadSoldierInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        SoldierInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new SoldierInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Des = row["Des"].ToString();
            pInfo.nType = Convert.ToInt32(row["Type"].ToString());
            pInfo.BodyIcon = Convert.ToInt32(row["BodyIcon"].ToString());
            pInfo.HeadIcon = Convert.ToInt32(row["HeadIcon"].ToString());
            pInfo.WepIcon = Convert.ToInt32(row["WepIcon"].ToString());
            pInfo.Image = row["Image"].ToString();
            pInfo.HP = Convert.ToInt32(row["HP"].ToString());
            pInfo.ATK = Convert.ToInt32(row["ATK"].ToString());
            pInfo.Speed = Convert.ToInt32(row["Speed"].ToString());
            // The table stores milliseconds and the field holds seconds, so 1500 becomes 1.5.
            pInfo.AtkInterval = Convert.ToInt32(row["AtkInterval"].ToString())/1000.0f;
            // Soldiers have only two attack columns, so the third slot stays 0.
            pInfo.Attacks = new int[3];
            pInfo.Attacks[0] = Convert.ToInt32(row["Attack1"].ToString());
            pInfo.Attacks[1] = Convert.ToInt32(row["Attack2"].ToString());

            HitModulusInfo hitModulus = new HitModulusInfo();
            hitModulus.ID = pInfo.ID;
            hitModulus.Name = pInfo.Name;
            hitModulus.Modulus_Sword = Convert.ToInt32(row["Modulus_Sword"].ToString());
            hitModulus.Modulus_Bow = Convert.ToInt32(row["Modulus_Bow"].ToString());
            hitModulus.Modulus_Spear = Convert.ToInt32(row["Modulus_Spear"].ToString());
            hitModulus.Modulus_Mallet = Convert.ToInt32(row["Modulus_Mallet"].ToString());
            hitModulus.Modulus_General = Convert.ToInt32(row["Modulus_General"].ToString());
            // Soldiers share the hit modulus table with generals, which load first, so when ids
            // clash the general's values stay.
            addHitModulusInfo(hitModulus);
            if (m_SoldierInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. Soldier already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_SoldierInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }

    public SoldierInfo GetSoldierInfo(int id)
    {
        if (m_SoldierInfoList.ContainsKey(id))
        {
            return m_SoldierInfoList[id];
        }
        return null;
    }

    public int GetSoldierList(ref List<SoldierInfo> soldierList)
    {
        foreach (KeyValuePair<int, SoldierInfo> pair in m_SoldierInfoList)
        {
            SoldierInfo info = pair.Value;
            // Ids above 999 are left out of this list, though GetSoldierInfo still finds them.
            if (info.ID > 999)
            {
                continue;
            }

            soldierList.Add(info);
        }

        return soldierList.Count;
    }

	/**
	 * 武将升级信息表
	 */
    private Dictionary<int, UpgradeAttrInfo> m_UpgradeAttrInfoList = new Dictionary<int, UpgradeAttrInfo>();

    private bool LoadUpgradeAttrInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        UpgradeAttrInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new UpgradeAttrInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.HP = Convert.ToInt32(row["HP"].ToString());
            pInfo.MP = Convert.ToInt32(row["MP"].ToString());
            pInfo.ATK = Convert.ToInt32(row["ATK"].ToString());
            pInfo.EnergyRecover = Convert.ToInt32(row["EnergyRecover"].ToString());
            pInfo.LeadNum = Convert.ToInt32(row["LeadNum"].ToString());
            if (m_UpgradeAttrInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. UpgradeAttr already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_UpgradeAttrInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public UpgradeAttrInfo GetUpgradeAttrInfo(int id)
    {
        if (m_UpgradeAttrInfoList.ContainsKey(id))
        {
            return m_UpgradeAttrInfoList[id];
        }
        return null;
    }
	
	/**
	 * 武人升级消耗表
	 */
	private Dictionary<int, UpgradeCostInfo> m_UpgradeCostInfoList = new Dictionary<int, UpgradeCostInfo>();

    private bool LoadUpgradeCostInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        UpgradeCostInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new UpgradeCostInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Lv = Convert.ToInt32(row["Lv"].ToString());
            pInfo.CostMoney = Convert.ToInt32(row["CostMoney"].ToString());
            
            if (m_UpgradeCostInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. UpgradeExp already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_UpgradeCostInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public UpgradeCostInfo GetUpgradeCostInfo(int id, int lv)
    {
        // The key is id followed by lv padded to three digits, read back as a number: id 12 with
        // lv 5 gives "12005", which is 12005. Rows in charlvupcostinfo must use the same layout.
        // lv must stay between 0 and 999 for keys to stay distinct. A negative lv or a key past
        // int range makes Convert.ToInt32 throw.
        int keyId = Convert.ToInt32(string.Format("{0:d}{1:d3}", id, lv));
        if (m_UpgradeCostInfoList.ContainsKey(keyId))
        {
            return m_UpgradeCostInfoList[keyId];
        }
        return null;
    }

    public Dictionary<int, AchievementInfo> AchievementList
    {
        get { return m_AchievementInfoList; }
    }
	/**
	 * 道具信息表
	 */
    private Dictionary<int, ItemInfo> m_ItemInfoList = new Dictionary<int, ItemInfo>();

    private bool LoadItemInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        ItemInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new ItemInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.nType = Convert.ToInt32(row["Sort"].ToString());
            pInfo.nSubType = Convert.ToInt32(row["Type"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Des = row["Des"].ToString();
            pInfo.Icon = Convert.ToInt32(row["Icon"].ToString());
            pInfo.nQuality = Convert.ToInt32(row["Quality"].ToString());
            pInfo.nLimitStack = Convert.ToInt32(row["Limitstack"].ToString());
            pInfo.Effect_Type = Convert.ToInt32(row["Result"].ToString());
            pInfo.EffectParams = new int[4];
            for (int i = 0; i < 4; i++)
            {
                string strArgColumn = string.Format("num{0:d}result", (i + 1));
                pInfo.EffectParams[i] = Convert.ToInt32(row[strArgColumn].ToString());
            }
            if (m_ItemInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. ItemInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_ItemInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public ItemInfo GetItemInfo(int id)
    {
        if (m_ItemInfoList.ContainsKey(id))
        {
            return m_ItemInfoList[id];
        }
        return null;
    }
	/**
	 * 装备表
	 */
	private Dictionary<int, EquipInfo> m_EquipInfoList = new Dictionary<int, EquipInfo>();	

    private bool LoadEquipInfoFile(string fileName)
    {
         string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        EquipInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new EquipInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.nType = Convert.ToInt32(row["Type"].ToString());
            pInfo.nPos = Convert.ToInt32(row["Pos"].ToString());
            pInfo.Image = row["Image"].ToString();
            pInfo.Attr1 = Convert.ToInt32(row["Attr1"].ToString());
			pInfo.Num1attr1 = Convert.ToInt32(row["Num1attr1"].ToString());
			pInfo.Attr2 = Convert.ToInt32(row["Attr2"].ToString());
			pInfo.Num2attr2 = Convert.ToInt32(row["Num2attr2"].ToString());
			pInfo.Addattr1 = Convert.ToInt32(row["Addattr1"].ToString());
			pInfo.Num1Addattr1 = Convert.ToInt32(row["Num1Addattr1"].ToString());
			pInfo.Addattr2 = Convert.ToInt32(row["Addattr2"].ToString());
			pInfo.Num2Addattr2 = Convert.ToInt32(row["Num2Addattr2"].ToString());
            if (m_EquipInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. EquipInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_EquipInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public EquipInfo GetEquipInfo(int id)
    {
        if (m_EquipInfoList.ContainsKey(id))
        {
            return m_EquipInfoList[id];
        }
        return null;
    }

	/**
	 * 装备升级表
	 */
	private Dictionary<int, EquipUpgradeInfo> m_EquipUpgradeInfoList = new Dictionary<int, EquipUpgradeInfo>();	

    private bool LoadEquipUpgradeInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        EquipUpgradeInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new EquipUpgradeInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
          
            pInfo.Num1attrup1 = Convert.ToInt32(row["Num1attrup1"].ToString());
			pInfo.Num2attrup2 = Convert.ToInt32(row["Num2attrup2"].ToString());
            pInfo.Num1Addattrup1 = Convert.ToInt32(row["Num1Addattrup1"].ToString());
			pInfo.Num2Addattrup2 = Convert.ToInt32(row["Num2Addattrup2"].ToString());
            
			if (m_EquipUpgradeInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. EquipUpgradeInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_EquipUpgradeInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public EquipUpgradeInfo GetEquipUpgradeInfo(int id)
    {
        if (m_EquipUpgradeInfoList.ContainsKey(id))
        {
            return m_EquipUpgradeInfoList[id];
        }
        return null;
    }
	
	/**
	 * 阵法信息
	 */
	private Dictionary<int, FormationInfo> m_FormationInfoList = new Dictionary<int, FormationInfo>();

    private bool LoadFormationInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        FormationInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new FormationInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Lv = Convert.ToInt32(row["Lv"].ToString());
            pInfo.Type = Convert.ToInt32(row["Type"].ToString());
            pInfo.Des = row["Des"].ToString();
			pInfo.Icon = Convert.ToInt32(row["Icon"].ToString());	
			pInfo.FormationPosX = new int[5];
			pInfo.FormationPosY = new int[5];
			for (int i = 0; i < 5; i++)
			{
				string strXColumn = string.Format("FormationposX{0:d}", (i + 1));
                string strYColumn = string.Format("FormationposY{0:d}", (i + 1));
				pInfo.FormationPosX[i] = Convert.ToInt32(row[strXColumn].ToString());
				pInfo.FormationPosY[i] = Convert.ToInt32(row[strYColumn].ToString());
			}	
			pInfo.GeneralposX = Convert.ToInt32(row["GeneralposX"].ToString());	
			pInfo.GeneralposY = Convert.ToInt32(row["GeneralposY"].ToString());	
			pInfo.AddHp = Convert.ToInt32(row["AddHp"].ToString());	
			pInfo.AddAtk = Convert.ToInt32(row["AddAtk"].ToString());	
			pInfo.AddSpeed = Convert.ToInt32(row["AddSpeed"].ToString());
			pInfo.PreFormation = Convert.ToInt32(row["PreFormation"].ToString());
			pInfo.RequireLv = Convert.ToInt32(row["RequireLv"].ToString());	
			pInfo.CostCrystal = Convert.ToInt32(row["CostCrystal"].ToString());	
			pInfo.formationPos = Convert.ToInt32(row["Position"].ToString());
            if (m_FormationInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. FormationInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_FormationInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public FormationInfo GetFormationInfo(int id)
    {
        if (m_FormationInfoList.ContainsKey(id))
        {
            return m_FormationInfoList[id];
        }
        return null;
    }

    /// <summary>
    /// Appends to the caller's list. The returned count includes any earlier contents.
    /// </summary>
    public int GetFormationList(ref List<FormationInfo> formationList)
    {
        foreach (KeyValuePair<int, FormationInfo> pair in m_FormationInfoList)
        {
            FormationInfo info = pair.Value;
            
            formationList.Add(info);
        }

        return formationList.Count;
    }

    /// <summary>
    /// Keeps only formations whose Lv is exactly level, and appends them to the caller's list.
    /// </summary>
    public int GetFormationList(ref List<FormationInfo> formationList, int level)
    {
        foreach (KeyValuePair<int, FormationInfo> pair in m_FormationInfoList)
        {
            FormationInfo info = pair.Value;
            if (info.Lv != level)
            {
                continue;
            }
            formationList.Add(info);
        }

        return formationList.Count;
    }

    public FormationInfo getNextLevelFormation(int id)
    {
        // Returns null when id itself is not loaded, even if id + 1 is.
        FormationInfo Cur_Formation = GetFormationInfo(id);
        if (Cur_Formation == null)
        {
            return null; 
        }
        // Splitting off the last digit and adding one back always gives id + 1. Formation levels
        // must therefore use consecutive ids: 1203 is followed by 1204, and an id ending in 9
        // continues into the next ten.
        int formationType = id / 10;
        int index = id % 10;
        if (index >= 60)
        {
            return null; 
        }

        int formationId = formationType * 10 + index + 1;
        FormationInfo Next_Formation = GetFormationInfo(formationId);

        return Next_Formation;
    }

    public bool isSameFormation(int id1, int id2)
    {
        // Formations are grouped by the part of the id above the last two digits, so 1203 and 1250
        // count as the same formation.
        return (id1 / 100 == id2 / 100 ? true : false);
    }

    public bool isFormationRestriction(FormationInfo formation1, FormationInfo formation2)
    {
        // A missing formation on either side means no counter.
        if (formation1 == null || formation2 == null)
        {
            return false; 
        }

        // The relation is one-way. Type 1 counters 3, 2 counters 1, and 3 counters 2, while type 0
        // counters every non-zero type. Swapping the arguments usually changes the answer. Every
        // other pair gives false, including two formations of the same type.
        if (formation1.Type == 1)
        {
            if (formation2.Type == 3)
            {
                return true; 
            }

        }
        else if (formation1.Type == 2)
        {
            if (formation2.Type == 1)
            {
                return true; 
            }
        }
        else if (formation1.Type == 3)
        {
            if (formation2.Type == 2)
            {
                return true; 
            }
        }
        else if (formation1.Type == 0 && formation2.Type != 0)//“无阵型者”相克所有阵型
        { 
            return true; 
        }
        return false; 
    }

	/**
	 * 伤害修正值
	 */
	private Dictionary<int, HitModulusInfo> m_HitModulusInfoList = new Dictionary<int, HitModulusInfo>();

    private bool LoadHitModulusInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        HitModulusInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new HitModulusInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Modulus_Sword = Convert.ToInt32(row["Modulus_Sword"].ToString());
            pInfo.Modulus_Bow = Convert.ToInt32(row["Modulus_Bow"].ToString());
            pInfo.Modulus_Spear = Convert.ToInt32(row["Modulus_Spear"].ToString());
            pInfo.Modulus_Mallet = Convert.ToInt32(row["Modulus_Mallet"].ToString());
            pInfo.Modulus_General = Convert.ToInt32(row["Modulus_General"].ToString());
        }
        return true;
    }
    private bool addHitModulusInfo(HitModulusInfo info)
    {
        if (m_HitModulusInfoList.ContainsKey(info.ID))
        {
            Util.Log(string.Format("Error. HitModulusInfo already exist. id = {0}", info.ID));
            return false;
        }
        m_HitModulusInfoList[info.ID] = info;
        return true;
    }
	
    public HitModulusInfo GetHitModulusInfo(int id)
    {
        if (m_HitModulusInfoList.ContainsKey(id))
        {
            return m_HitModulusInfoList[id];
        }
        return null;
    }
	
	/**
	 * 子弹表
	 */
	private Dictionary<int, BulletInfo> m_BulletInfoList = new Dictionary<int, BulletInfo>();

    private bool LoadBulletInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        BulletInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new BulletInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.BirthFx = Convert.ToInt32(row["BirthFx"].ToString());
            pInfo.Fx = Convert.ToInt32(row["Fx"].ToString());
            pInfo.Method = row["Method"].ToString();
            pInfo.BodySizeX = Convert.ToInt32(row["BodySizeX"].ToString());
            pInfo.BodySizeY = Convert.ToInt32(row["BodySizeY"].ToString());
            // Flag columns must hold integers. Any non-zero value means true, and text such as
            // "true" makes Convert.ToInt32 throw.
            pInfo.Follow = Convert.ToBoolean(Convert.ToInt32(row["Follow"].ToString()));
            pInfo.Break = Convert.ToBoolean(Convert.ToInt32(row["Break"].ToString()));
            pInfo.Speed = Convert.ToInt32(row["Speed"].ToString());
            pInfo.DX = Convert.ToInt32(row["DX"].ToString());
            pInfo.DY = Convert.ToInt32(row["DY"].ToString());
            pInfo.nTargetType = Convert.ToInt32(row["TargetType"].ToString());
            pInfo.nTargetNum = Convert.ToInt32(row["TargetNum"].ToString());
            // Both times are converted from milliseconds to seconds, so 250 becomes 0.25.
            pInfo.Effect_STime = Convert.ToInt32(row["EffectSTime"].ToString()) / 1000.0f;
            pInfo.Effect_ETime = Convert.ToInt32(row["EffectETime"].ToString()) / 1000.0f;
            pInfo.Hurt_Result = row["Hurt_Result"].ToString();
            pInfo.Hurt_Ani = Convert.ToInt32(row["Hurt_Ani"].ToString());
            pInfo.Hurt_Sound = Convert.ToInt32(row["Hurt_Sound"].ToString());
            pInfo.Hurt_Fx = Convert.ToInt32(row["Hurt_Fx"].ToString());
            pInfo.EndFx = Convert.ToInt32(row["EndFx"].ToString());
            pInfo.NextBulletID = Convert.ToInt32(row["NextBulletID"].ToString());
            pInfo.GeneralEnd = Convert.ToInt32(row["GeneralEnd"].ToString());
            // Only two effect columns are read, Effect1 and Effect2.
            pInfo.Effects = new EffectInfo[2];
            for (int i = 0; i < pInfo.Effects.Length; i++)
            {
                string strEffectColumn = string.Format("Effect{0:d}", (i + 1));
                int effectID = Convert.ToInt32(row[strEffectColumn].ToString());
                // An id of 0 or below leaves the slot null. So does an id that is not in the
                // effect table, so callers must check each slot.
                if (effectID > 0)
                {
                    pInfo.Effects[i] = instance.GetEffectInfo(effectID);
                }
            }
            if (m_BulletInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. BulletInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_BulletInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public BulletInfo GetBulletInfo(int id)
    {
        if (m_BulletInfoList.ContainsKey(id))
        {
            return m_BulletInfoList[id];
        }
        return null;
    }
	
	/**
	 * 技能
	 */
	private Dictionary<int, SkillInfo> m_SkillInfoList = new Dictionary<int, SkillInfo>();

    private bool LoadSkillInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        SkillInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new SkillInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Des = row["Des"].ToString();
            pInfo.Icon = Convert.ToInt32(row["Icon"].ToString());
            pInfo.ButtonIcon = Convert.ToInt32(row["ButtonIcon"].ToString());
            pInfo.Lv = Convert.ToInt32(row["Lv"].ToString());
            pInfo.nSkillType = Convert.ToInt32(row["SkillType"].ToString());
            pInfo.LearnLv = Convert.ToInt32(row["LearnLv"].ToString());
            pInfo.PreSkill = Convert.ToInt32(row["PreSkill"].ToString());
            pInfo.CostCrystal = Convert.ToInt32(row["CostCrystal"].ToString());
            pInfo.nTargetType = Convert.ToInt32(row["TargetType"].ToString());
            pInfo.NeedMp = Convert.ToInt32(row["NeedMp"].ToString());
            pInfo.Fx = Convert.ToInt32(row["Fx"].ToString());
            pInfo.Ani = Convert.ToInt32(row["Ani"].ToString());
            pInfo.Sound = Convert.ToInt32(row["Sound"].ToString());
            pInfo.LockTime = Convert.ToInt32(row["LockTime"].ToString());
            pInfo.RangeX = Convert.ToInt32(row["RangeX"].ToString());
            pInfo.RangeY = Convert.ToInt32(row["RangeY"].ToString());
            pInfo.CastTime = Convert.ToInt32(row["CastTime"].ToString());
            pInfo.Effect_Type = Convert.ToInt32(row["ResultType"].ToString());
            pInfo.EffectParams = new int[4];
            for (int i = 0; i < 4; i++)
            {
                string strArgColumn = string.Format("Num{0:d}Result", (i + 1));
                pInfo.EffectParams[i] = Convert.ToInt32(row[strArgColumn].ToString());
            }
            pInfo.Effects = new EffectInfo[2];
            for (int i = 0; i < pInfo.Effects.Length; i++)
            {
                string strEffectColumn = string.Format("SkillEffect{0:d}", (i + 1));
                int effectID = Convert.ToInt32(row[strEffectColumn].ToString());
                // Same as for bullets: a non-positive or unknown effect id leaves that slot null.
                if (effectID > 0)
                {
                    pInfo.Effects[i] = instance.GetEffectInfo(effectID);
                }
            }
            pInfo.Hurt_Ani = Convert.ToInt32(row["Hurt_Ani"].ToString());
            pInfo.Hurt_Sound = Convert.ToInt32(row["Hurt_Sound"].ToString());
            pInfo.Hurt_Fx = Convert.ToInt32(row["Hurt_Fx"].ToString());
			pInfo.TriggerCondition = Convert.ToInt32(row["TriggerCondition"].ToString());
			pInfo.TriggerTimes = Convert.ToInt32(row["TriggerTimes"].ToString());
			pInfo.bCheckTarget = Convert.ToBoolean(Convert.ToInt32(row["CheckTarget"].ToString()));
            if (m_SkillInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. SkillInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_SkillInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }

    /// <summary>
    /// Steps upward through consecutive skill ids from attackID and returns the highest one whose
    /// LearnLv is not above generalLevel. For example, with 5001, 5002 and 5003 learned at levels
    /// 1, 10 and 20, level 15 gives 5002. Only the starting id is checked for being an attack
    /// skill. The walk stops at the first missing id. If the starting skill itself needs a higher
    /// level, it is still returned.
    /// </summary>
    public int getAttackID(int attackID, int generalLevel)
    {
        SkillInfo info = instance.GetSkillInfo(attackID);
        if (info == null || info.nSkillType != (int)SkillType.Type_Attack)
        {
            return attackID;
        }
        while (info != null)
        {
            if (info.LearnLv > generalLevel)
            {
                break;
            }
            attackID = info.ID;
            info = instance.GetSkillInfo(attackID + 1);
        }
        return attackID;
    }
	
    public SkillInfo GetSkillInfo(int id)
    {
        if (m_SkillInfoList.ContainsKey(id))
        {
            return m_SkillInfoList[id];
        }
        return null;
    }

    public SkillInfo getNextLevelSkill(int id)
    {
        // Returns null when id itself is not loaded, even if id + 1 is.
        SkillInfo Cur_Skill = GetSkillInfo(id);
        if (Cur_Skill == null)
        {
            return null; 
        }
        // The last decimal digit is the level and the rest names the skill, so the next level is
        // always id + 1: 3014 gives 3015. Ids ending in 5 through 9 return null, so no chain
        // continues past an id ending in 5.
        int SkillType = id / 10;
        int index = id % 10;
        if (index >= 5)
        {
            return null; 
        }

        int SkillId = SkillType * 10 + index + 1;
        SkillInfo Next_Skill = GetSkillInfo(SkillId);

        return Next_Skill;
    }

    public bool isSameSkill(int id1, int id2)
    {
        // Two ids count as the same skill when they differ only in the last digit. 3012 and 3015
        // match, but 3015 and 3021 do not.
        return id1 / 10 == id2 / 10? true : false;
    }

    /**
	 * 技能语音
	 */
    private Dictionary<int, SkillSoundInfo> m_SkillSoundInfoList = new Dictionary<int, SkillSoundInfo>();

    private bool LoadSkillSoundInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        SkillSoundInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new SkillSoundInfo();
            pInfo.generalID = Convert.ToInt32(row["ID"].ToString());
            pInfo.skillIDs = new int[3];
            pInfo.soundIDs = new int[3];
            for (int i = 0; i < 3; i++)
            {
                pInfo.skillIDs[i] = Convert.ToInt32(row["skillID" + (i + 1)].ToString());
                pInfo.soundIDs[i] = Convert.ToInt32(row["soundskill" + (i + 1)].ToString());
            }
            if (m_SkillSoundInfoList.ContainsKey(pInfo.generalID))
            {
                Util.Log(string.Format("Error. SkillSoundInfo already exist. id = {0}", pInfo.generalID));
                continue;
            }
            m_SkillSoundInfoList[pInfo.generalID] = pInfo;
        }
        return true;
    }

    /// <summary>
    /// Returns 0 both when the general has no entry and when none of its three skill slots holds
    /// skillID.
    /// </summary>
    public int getSkillSoundID(int generalID, int skillID)
    {
        if (!m_SkillSoundInfoList.ContainsKey(generalID))
        {
            return 0;
        }
        SkillSoundInfo info =  m_SkillSoundInfoList[generalID];
        if (info == null)
        {
            return 0;
        }

        for (int i = 0; i < 3; i++)
        {
            if (info.skillIDs[i] == skillID)
            {
                return info.soundIDs[i];
            }
        }
        return 0;
    }

    /**
	 * buff
	 */
    private Dictionary<int, BuffInfo> m_BuffInfoList = new Dictionary<int, BuffInfo>();

    private bool LoadBuffInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        BuffInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new BuffInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Des = row["Des"].ToString();
            pInfo.FX = Convert.ToInt32(row["FX"].ToString());
            pInfo.EndFX = Convert.ToInt32(row["EndFX"].ToString());
            pInfo.Sound = Convert.ToInt32(row["Sound"].ToString());
            pInfo.EndSound = Convert.ToInt32(row["EndSound"].ToString());
            pInfo.TriggerType = Convert.ToInt32(row["TriggerType"].ToString());
            pInfo.iLeftTime = Convert.ToInt32(row["LeftTime"].ToString());
            pInfo.ExecCount = Convert.ToInt32(row["ExecCount"].ToString());
            pInfo.iIntervalTime = Convert.ToInt32(row["IntervalTime"].ToString());
            int effectID = Convert.ToInt32(row["Effect"].ToString());
            if (effectID > 0)
            {
                // Effect stays null when the id is 0 or below, or is not among the loaded effects.
                pInfo.Effect = instance.GetEffectInfo(effectID);
            }
            if (m_BuffInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. BuffInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_BuffInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }
	
    public BuffInfo GetBuffInfo(int id)
    {
        if (m_BuffInfoList.ContainsKey(id))
        {
            return m_BuffInfoList[id];
        }
        return null;
    }
	
    /** 
	 * 战役信息表 
	 */
    private Dictionary<int, RegionalMapInfo> m_RegionalMapInfoList = new Dictionary<int, RegionalMapInfo>();

    private bool LoadRegionalMapInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        RegionalMapInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new RegionalMapInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Des = row["Des"].ToString();
            pInfo.StageName = row["StageName"].ToString();
            pInfo.StageMusic = Convert.ToInt32(row["StageMusic"].ToString());
            pInfo.WorldMapID = Convert.ToInt32(row["WorldMapID"].ToString());
			pInfo.BossImage = Convert.ToInt32(row["BossImage"].ToString());
            pInfo.Generals = new int[3];
            for (int i = 0; i < 3; i++)
            {
                string strArgColumn = string.Format("General{0}", (i + 1));
                pInfo.Generals[i] = Convert.ToInt32(row[strArgColumn].ToString());
            }
			pInfo.RewardExp = Convert.ToInt32(row["RewardExp"].ToString());
			pInfo.RewardCrystal = Convert.ToInt32(row["RewardCrystal"].ToString());
			pInfo.Rewardmoney = Convert.ToInt32(row["Rewardmoney"].ToString());
			pInfo.PreFB = Convert.ToInt32(row["PreFB"].ToString());
			pInfo.CostAction = Convert.ToInt32(row["CostAction"].ToString());
			pInfo.DrawRewardID = Convert.ToInt32(row["DrawRewardID"].ToString());
			pInfo.TalkBegin = Convert.ToInt32(row["TalkBegin"].ToString());
			pInfo.TalkEnd = Convert.ToInt32(row["TalkEnd"].ToString());
			pInfo.RequiredLv = Convert.ToInt32(row["RequiredLv"].ToString());

			pInfo.DropShow1 = Convert.ToInt32(row["DropShow1"].ToString());
			pInfo.DropShow2 = Convert.ToInt32(row["DropShow2"].ToString());
			pInfo.IsPvP = Convert.ToBoolean(Convert.ToInt32(row["IsPvP"].ToString()));

			pInfo.Record = Convert.ToInt32(Convert.ToInt32(row["Record"].ToString()));
			pInfo.ChallengeFlag = Convert.ToInt32(row["ChallengeFlag"].ToString());
            if (m_RegionalMapInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. RegionalMapInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_RegionalMapInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }

    public RegionalMapInfo GetRegionalMapInfo(int id)
    {
        if (m_RegionalMapInfoList.ContainsKey(id))
        {
            return m_RegionalMapInfoList[id];
        }
        return null;
    }

    public RegionalMapInfo GetNextRegionalMap(int id)
    {
        foreach (KeyValuePair<int, RegionalMapInfo> pair in m_RegionalMapInfoList)
        {
            RegionalMapInfo info = pair.Value;
            // Returns the first map that names id as its predecessor. If several do, enumeration
            // order decides which one comes back.
            if (info.PreFB == id)
            {
                return info;
            }
        }

        return null;
    }

    public List<RegionalMapInfo> GetRegionalMapList(int worldMapID)
    {
        List<RegionalMapInfo> mapList = new List<RegionalMapInfo>();
        
        foreach (KeyValuePair<int, RegionalMapInfo> pair in m_RegionalMapInfoList)
        {
            RegionalMapInfo info = pair.Value;
            // A worldMapID of 0 returns every regional map.
            if (info.WorldMapID == worldMapID || worldMapID == 0)
            {
                mapList.Add(info);
            }
        }

        return mapList;
    }

    
	/**
	 * 世界地图信息表
	 */
	private Dictionary<int, WorldMapInfo> m_WorldMapInfoList = new Dictionary<int, WorldMapInfo>();
	
	private bool LoadWorldMapInfoFile(string fileName)
	{
		string strFilePath = fileName;
		DataTable mycsvdt = null;
		if(!OpenCSVFile(ref mycsvdt, strFilePath))
		{
			Util.Log(string.Format("load '{0}' error.", fileName));
			return false;
		}
		if(mycsvdt.Rows.Count <= 0)
		{
			Util.Log(string.Format("Parse '{0}' error.", fileName));
			return false;
		}
		WorldMapInfo pInfo;
		foreach(DataRow row in mycsvdt.Rows)
		{
			pInfo = new WorldMapInfo();
			pInfo.ID = Convert.ToInt32(row["ID"].ToString());
			pInfo.Name = row["Name"].ToString();
			pInfo.Difficulty = Convert.ToInt32(row["Type"].ToString());
			pInfo.RegionalImage1 = Convert.ToInt32(row["RegionalImage1"].ToString());
			pInfo.RegionalImage2 = Convert.ToInt32(row["RegionalImage2"].ToString());
			pInfo.RegionalImage3 = Convert.ToInt32(row["RegionalImage3"].ToString());
			pInfo.PreWorldMap = Convert.ToInt32(row["PreRegional"].ToString());
			pInfo.BossFB = Convert.ToInt32(row["BossFB"].ToString());
			pInfo.BossID = Convert.ToInt32(row["BossID"].ToString());
            pInfo.SurrenderTalk = Convert.ToInt32(row["SurrenderTalk"].ToString());
            pInfo.UnSurrenderTalk = Convert.ToInt32(row["UnSurrenderTalk"].ToString());
            pInfo.DecapitateTalk = Convert.ToInt32(row["DecapitateTalk"].ToString());
            pInfo.ReleaseTalk = Convert.ToInt32(row["ReleaseTalk"].ToString());

			if(m_WorldMapInfoList.ContainsKey(pInfo.ID))
			{
				Util.Log(string.Format("Error. WorldMapInfo already exist. id = {0}", pInfo.ID));
				continue;
			}
			m_WorldMapInfoList[pInfo.ID] = pInfo;
		}
		return true;
	}
	
	public WorldMapInfo GetWorldMapInfo(int id)
	{
		if(m_WorldMapInfoList.ContainsKey(id))
		{
			return m_WorldMapInfoList[id];
		}
		return null;
	}

    public int[] GetDefaultWorldMapID()
    {
        List<WorldMapInfo> mapList = new List<WorldMapInfo>();
        foreach (KeyValuePair<int, WorldMapInfo> pair in m_WorldMapInfoList)
        {
            WorldMapInfo info = pair.Value;
            // Maps with PreWorldMap 0 have no predecessor and form the starting set. An empty
            // table gives a zero-length array.
            if (info.PreWorldMap == 0)
            {
                mapList.Add(info);
            }
        }

        int[] mapArray = new int[mapList.Count];

        for (int i = 0; i < mapList.Count; i++)
        {
            mapArray[i] = mapList[i].ID;
        }

        return mapArray;
    }


    public WorldMapInfo GetNextWorldMap(int id)
    {
        foreach (KeyValuePair<int, WorldMapInfo> pair in m_WorldMapInfoList)
        {
            WorldMapInfo info = pair.Value;
            if (info.PreWorldMap == id)
            {
                return info;
            }
        }
        return null;
    }

    public int GetEliteWorldMap(int WMapID)
    {
        // An elite map id is the normal id with a 1 appended, so 3 becomes 31. GetNormalWorldMap
        // drops the last digit again, so 31 becomes 3, and so does any id from 30 to 39.
        return WMapID * 10 + 1;
    }
    public int GetNormalWorldMap(int WMapID)
    {
        return WMapID / 10;
    }

    public List<WorldMapInfo> GetWorldMapList()
    {
        List<WorldMapInfo> mapList = new List<WorldMapInfo>();
        foreach (KeyValuePair<int, WorldMapInfo> pair in m_WorldMapInfoList)
        {
            WorldMapInfo info = pair.Value;
            mapList.Add(info);
        }
        return mapList;
    }

    public List<WorldMapInfo> GetDifficultyWorldMapList(GameDifficulty diff)
    {
        List<WorldMapInfo> mapList = new List<WorldMapInfo>();
        foreach (KeyValuePair<int, WorldMapInfo> pair in m_WorldMapInfoList)
        {
            WorldMapInfo info = pair.Value;
            // Map id 1 is never listed, whatever its difficulty.
            if (info.ID == 1)
            { 
                continue;
            }

            if (info.Difficulty == (int)diff)
            {
                mapList.Add(info);
            }
        }
        return mapList;
    }
   
    /**
	 * 奖励表
	 */
    private Dictionary<int, GameReward> m_GameRewardList = new Dictionary<int, GameReward>();

    private bool LoadGameRewardFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        GameReward pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new GameReward();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());

            pInfo.RewardType1 = Convert.ToInt32(row["RewardType1"].ToString());
            pInfo.RewardID1 = Convert.ToInt32(row["RewardID1"].ToString());
            pInfo.RewardCount1 = Convert.ToInt32(row["RewardCount1"].ToString());
            pInfo.RewardWeight1 = Convert.ToInt32(row["RewardWeight1"].ToString());

            pInfo.RewardType2 = Convert.ToInt32(row["RewardType2"].ToString());
            pInfo.RewardID2 = Convert.ToInt32(row["RewardID2"].ToString());
            pInfo.RewardCount2 = Convert.ToInt32(row["RewardCount2"].ToString());
            pInfo.RewardWeight2 = Convert.ToInt32(row["RewardWeight2"].ToString());

            pInfo.RewardType3 = Convert.ToInt32(row["RewardType3"].ToString());
            pInfo.RewardID3 = Convert.ToInt32(row["RewardID3"].ToString());
            pInfo.RewardCount3 = Convert.ToInt32(row["RewardCount3"].ToString());
            pInfo.RewardWeight3 = Convert.ToInt32(row["RewardWeight3"].ToString());

            if (m_GameRewardList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. GameReward already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_GameRewardList[pInfo.ID] = pInfo;
        }
        return true;
    }

    public GameReward GetGameRewardInfo(int id)
    {
        if (m_GameRewardList.ContainsKey(id))
        {
            return m_GameRewardList[id];
        }
        return null;
    }

    /**
	 * UI图片表
	 */
    private Dictionary<int, UIImage> m_UIImageInfoList = new Dictionary<int, UIImage>();

    private bool LoadUIImageInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        UIImage pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new UIImage();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());

            pInfo.AtlasName = row["AtlasName"].ToString();
            pInfo.ResName = row["ResName"].ToString();

            if (m_UIImageInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. UIImage already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_UIImageInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }

    public UIImage GetUIImageInfo(int id)
    {
        if (m_UIImageInfoList.ContainsKey(id))
        {
            return m_UIImageInfoList[id];
        }
        return null;
    }

    /**
	 * UI特效表
	 */
    private Dictionary<int, FXInfo> m_FXInfoList = new Dictionary<int, FXInfo>();

    private bool LoadFXInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        FXInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new FXInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());

            pInfo.ResType = Convert.ToInt32(row["ResType"].ToString());
            pInfo.ResName = row["ResName"].ToString();

            if (m_FXInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. FXInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_FXInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }

    public FXInfo GetFXInfo(int id)
    {
        if (m_FXInfoList.ContainsKey(id))
        {
            return m_FXInfoList[id];
        }
        return null;
    }

    /**
	 * 声音表
	 */
    private Dictionary<int, SoundInfo> m_SoundInfoList = new Dictionary<int, SoundInfo>();

    private bool LoadSoundInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        SoundInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new SoundInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());

            pInfo.ResType = Convert.ToInt32(row["ResType"].ToString());
            pInfo.ResName = row["ResName"].ToString();

            if (m_SoundInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. SoundInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_SoundInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }

    public SoundInfo GetSoundInfo(int id)
    {
        if (m_SoundInfoList.ContainsKey(id))
        {
            return m_SoundInfoList[id];
        }
        return null;
    }

    /**
	 * 全局文字表
	 */
    private Dictionary<int, GloableString> m_GloableStringList = new Dictionary<int, GloableString>();

    private bool LoadGloableStringFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        GloableString pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new GloableString();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());

			pInfo.Text = row["String"].ToString();

            if (m_GloableStringList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. GloableString already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_GloableStringList[pInfo.ID] = pInfo;
        }
        return true;
    }

    /// <summary>
    /// Returns null, not an empty string, for an unknown id, so callers that display the result
    /// must handle it.
    /// </summary>
    public string GetGloableString(int id)
    {
        if (m_GloableStringList.ContainsKey(id))
        {
            return m_GloableStringList[id].Text;
        }
        return null;
    }



    /**
	 * 错误代码表
	 */
    private Dictionary<int, ErrcodeText> m_ErrcodeTextList = new Dictionary<int, ErrcodeText>();

    private bool LoadErrorCodeFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        ErrcodeText pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new ErrcodeText();
            pInfo.Errcode = Convert.ToInt32(row["Errcode"].ToString());
            pInfo.Text = row["Text"].ToString();

            if (m_ErrcodeTextList.ContainsKey(pInfo.Errcode))
            {
                Util.Log(string.Format("Error. ErrorCode already exist. Errcode = {0}", pInfo.Errcode));
                continue;
            }
            m_ErrcodeTextList[pInfo.Errcode] = pInfo;
        }
        return true;
    }

    /// <summary>
    /// Returns null for an error code that has no text.
    /// </summary>
    public string GetErrcodeText(int Errcode)
    {
        if (m_ErrcodeTextList.ContainsKey(Errcode))
        {
            return m_ErrcodeTextList[Errcode].Text;
        }
        return null;
    }

    /** 
	 * 会谈信息表 
	 */
    private Dictionary<int, TalkInfo> m_TalkInfoList = new Dictionary<int, TalkInfo>();

    private bool LoadTalkInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        TalkInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new TalkInfo();
            pInfo.TalkID = Convert.ToInt32(row["TalkID"].ToString());
            pInfo.Belong = Convert.ToInt32(row["Belong"].ToString());
            pInfo.HeadImage = Convert.ToInt32(row["HeadImage"].ToString());
            pInfo.Text = row["Text"].ToString();
            pInfo.Name = row["Name"].ToString();
            pInfo.NextTalk = Convert.ToInt32(row["NextTalk"].ToString());
			pInfo.Guide = Convert.ToInt32(row["Guide"].ToString());
            if (m_TalkInfoList.ContainsKey(pInfo.TalkID))
            {
                Util.Log(string.Format("Error. TalkInfo already exist. id = {0}", pInfo.TalkID));
                continue;
            }
            m_TalkInfoList[pInfo.TalkID] = pInfo;
        }

        return true;
    }

    public TalkInfo GetTalkInfo(int id)
    {
        if (m_TalkInfoList.ContainsKey(id))
        {
            return m_TalkInfoList[id];
        }
        return null;
    }

	public int GetTalkGuide(int talkID)
	{
		TalkInfo info = GetTalkInfo(talkID);

		// Follows NextTalk links until it finds a line with a positive Guide. A link to an id that
		// is not in the table ends the search with 0. Talk chains must end in such an id, because
		// a loop of lines with no guide never returns.
		while(info != null)
		{
			if(info.Guide > 0)
			{
				return info.Guide;
			}
			info = GetTalkInfo(info.NextTalk);
		}

		return 0;
	}
	
	/**
	 * 武将升星属性增量表
	 */
	private Dictionary<int, GeneralStarInfo> m_GeneralStarInfoList = new Dictionary<int, GeneralStarInfo>();
	
	private bool LoadGeneralStarInfoFile(string fileName)
	{
		string strFilePath = fileName;
		DataTable mycsvdt = null;
		if(!OpenCSVFile(ref mycsvdt, strFilePath))
		{
			Util.Log(string.Format("load '{0}' error.", fileName));
			return false;
		}
		if(mycsvdt.Rows.Count <= 0)
		{
			Util.Log(string.Format("Parse '{0}' error.", fileName));
			return false;
		}
		GeneralStarInfo pInfo;
		foreach(DataRow row in mycsvdt.Rows)
		{
			pInfo = new GeneralStarInfo();
			pInfo.StarLv = Convert.ToInt32(row["StarLv"].ToString());
			pInfo.AttrUp = Convert.ToInt32(row["Attrup"].ToString());

			if(m_GeneralStarInfoList.ContainsKey(pInfo.StarLv))
			{
				Util.Log(string.Format("Error. GeneralStarInfo already exist. id = {0}", pInfo.StarLv));
				continue;
			}
			m_GeneralStarInfoList[pInfo.StarLv] = pInfo;
		}
		return true;
	}
	
	public GeneralStarInfo GetGeneralStarInfo(int star)
	{
		if(m_GeneralStarInfoList.ContainsKey(star))
		{
			return m_GeneralStarInfoList[star];
		}
		return null;
	}

	/// <summary>
	/// A star level missing from the table adds 0.
	/// </summary>
	public int getStarAttrUp(int star)
	{
		GeneralStarInfo pInfo = instance.GetGeneralStarInfo(star);
		if(pInfo != null)
		{
			return pInfo.AttrUp;
		}

		return 0;
	}
	
	/**
	 * 装备升级信息表
	 */
	Dictionary<int, EquipUpExpCost> m_EquipExpList = new Dictionary<int, EquipUpExpCost>();
	
	private bool LoadEquipExpFile(string fileName)
	{
		string strFilePath = fileName;
		DataTable mycsvdt = null;
		if(!OpenCSVFile(ref mycsvdt, strFilePath))
		{
			Util.Log(string.Format("load '{0}' error.", fileName));
			return false;
		}
		if(mycsvdt.Rows.Count <= 0)
		{
			Util.Log(string.Format("Parse '{0}' error.", fileName));
			return false;
		}
		EquipUpExpCost pInfo;
		foreach(DataRow row in mycsvdt.Rows)
		{
			pInfo = new EquipUpExpCost();
			pInfo.ID = Convert.ToInt32(row["ID"].ToString());
			pInfo.Lv = Convert.ToInt32(row["Lv"].ToString());
			pInfo.Type = row["Type"].ToString();

			// Slots are indexed by quality. Slot 2 holds Exp1 and so on up to slot 6, which holds
			// Exp5. Slots 0 and 1 stay 0, so qualities 0 and 1 need no experience.
			pInfo.Exp = new long[7];
			pInfo.Exp[1] = 0;
            pInfo.Exp[2] = Convert.ToInt64(row["Exp1"].ToString());
			pInfo.Exp[3] = Convert.ToInt64(row["Exp2"].ToString());
			pInfo.Exp[4] = Convert.ToInt64(row["Exp3"].ToString());
			pInfo.Exp[5] = Convert.ToInt64(row["Exp4"].ToString());
			pInfo.Exp[6] = Convert.ToInt64(row["Exp5"].ToString());
			pInfo.Cost =  Convert.ToInt32(row["Cost"].ToString());

			if(m_EquipExpList.ContainsKey(pInfo.ID))
			{
				Util.Log(string.Format("Error. EquipExp already exist. id = {0}", pInfo.ID));
				continue;
			}
			m_EquipExpList[pInfo.ID] = pInfo;
		}
		
		return true;
	}
	
	
	public EquipUpExpCost GetEquipUpExpCost(int iLevel, int iSubType)
	{
        // Equipment experience rows are keyed as subtype times 1000 plus level, so subtype 3 at
        // level 25 is 3025. A level of 1000 or more runs into the next subtype's keys.
        int id = iSubType * 1000 + iLevel;
		
		if(m_EquipExpList.ContainsKey(id))
		{
			return m_EquipExpList[id];
		}
		
		return null;
	}
	
	public long GetEquipExpValue(int iLevel, int iType, int iQuality)
	{
		EquipUpExpCost pInfo = GetEquipUpExpCost(iLevel, iType);
		
		if(pInfo == null)
		{
			return 0;
		}
			
		// iQuality indexes the seven-slot array directly. A value outside 0 to 6 throws
		// IndexOutOfRangeException instead of returning 0.
		return pInfo.Exp[iQuality];
	}
	
	
	Dictionary<int, EquipComposeInfo> m_EquipComposeInfoList = new Dictionary<int, EquipComposeInfo>();
	
	private bool LoadEquipComposeInfoFile(string fileName)
	{
		string strFilePath = fileName;
		DataTable mycsvdt = null;
		if(!OpenCSVFile(ref mycsvdt, strFilePath))
		{
			Util.Log(string.Format("load '{0}' error.", fileName));
			return false;
		}
		if(mycsvdt.Rows.Count <= 0)
		{
			Util.Log(string.Format("Parse '{0}' error.", fileName));
			return false;
		}
		EquipComposeInfo pInfo;
		foreach(DataRow row in mycsvdt.Rows)
		{
			pInfo = new EquipComposeInfo();
			pInfo.ID = Convert.ToInt32(row["ID"].ToString());
			pInfo.ConsumeItemArray = new int[6];
			for (int i= 0; i<6; i++)
			{
				string colName = "ConsumeItemID" + (i + 1);
				pInfo.ConsumeItemArray[i] = Convert.ToInt32(row[colName].ToString());
			}

			if(m_EquipComposeInfoList.ContainsKey(pInfo.ID))
			{
				Util.Log(string.Format("Error. GameReward already exist. id = {0}", pInfo.ID));
				continue;
			}
			m_EquipComposeInfoList[pInfo.ID] = pInfo;
		}
		
		return true;
	}
	
	public EquipComposeInfo GetEquipComposeInfo(int id)
	{
		if(m_EquipComposeInfoList.ContainsKey(id))
		{
			return m_EquipComposeInfoList[id];
		}
		return null;
	}
	
	public List<EquipComposeInfo> GetEquipComposeInfoList()
	{
		List<EquipComposeInfo> mapList = new List<EquipComposeInfo>();
		
		foreach (KeyValuePair<int, EquipComposeInfo> pair in m_EquipComposeInfoList)
		{
			EquipComposeInfo info = pair.Value;

			mapList.Add(info);
		}
		
		return mapList;
	}

    /// <summary>
    /// 获取招募信息
    /// </summary>
    /// <returns></returns>
    public RecruitInfo GetRecruitInfo(RecruitTypes type)
    {
        // Returns the first recruit row of this type in enumeration order. Any other rows of the
        // same type cannot be reached through this method.
        foreach (KeyValuePair<int, RecruitInfo> pair in m_RecruitInfoList)
        {
            RecruitInfo pInfo = pair.Value;
            if (pInfo.RecruitType == (int)type)
            {
                return pInfo;
            }
        }
        return null;
    }

    public RecruitInfo GetRecruitInfoByID(int id)
    {
        foreach (KeyValuePair<int, RecruitInfo> pair in m_RecruitInfoList)
        {
            RecruitInfo pInfo = pair.Value;
            // A linear scan that gives the same result as a keyed lookup, because rows are stored
            // under RecruitID.
            if (pInfo.RecruitID == id)
            {
                return pInfo;
            }
        }
        return null;
    }

	
	//----------------商店---------------
	Dictionary<int, CashShopItemInfo> m_CashShopItemInfoList = new Dictionary<int, CashShopItemInfo>();

    private bool LoadCashShopInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        CashShopItemInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new CashShopItemInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Description = row["Description"].ToString();

            pInfo.Icon = Convert.ToInt32(row["Icon"].ToString());
            pInfo.TableType = Convert.ToInt32(row["TableType"].ToString());
            pInfo.PositionIndex = Convert.ToInt32(row["PositionIndex"].ToString());
            pInfo.EventPage = Convert.ToInt32(row["EventPage"].ToString());
            pInfo.PriceType = Convert.ToInt32(row["PriceType"].ToString());
            pInfo.OriginalPrice = Convert.ToInt32(row["OriginalPrice"].ToString());
            pInfo.CurrentPrice = Convert.ToInt32(row["CurrentPrice"].ToString());
            pInfo.ItemID1 = Convert.ToInt32(row["ItemID1"].ToString());
            pInfo.ItemCount1 = Convert.ToInt32(row["ItemCount1"].ToString());
            pInfo.ItemID2 = Convert.ToInt32(row["ItemID2"].ToString());
            pInfo.ItemCount2 = Convert.ToInt32(row["ItemCount2"].ToString());
            pInfo.ItemID3 = Convert.ToInt32(row["ItemID3"].ToString());
            pInfo.ItemCount3 = Convert.ToInt32(row["ItemCount3"].ToString());
            pInfo.CategoryView = Convert.ToInt32(row["CategoryView"].ToString());
            pInfo.flag = Convert.ToInt32(row["flag"].ToString());
            pInfo.flagbit = Convert.ToInt32(row["flagbit"].ToString());
            pInfo.viplv = Convert.ToInt32(row["viplv"].ToString());
            pInfo.quality = Convert.ToInt32(row["quality"].ToString());
            if (m_CashShopItemInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. CashShopItem already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_CashShopItemInfoList[pInfo.ID] = pInfo;
        }

        return true;
    }

	/// <summary>
	/// Each call builds a new list, but its entries are the stored objects themselves.
	/// </summary>
	public List<CashShopItemInfo> GetCashShopItemInfoList()
	{
		List<CashShopItemInfo> shopItemList = new List<CashShopItemInfo>();
		
		foreach (KeyValuePair<int, CashShopItemInfo> pair in m_CashShopItemInfoList)
		{
			CashShopItemInfo info = pair.Value;

			shopItemList.Add(info);
		}
		
		return shopItemList;
	}

    public CashShopItemInfo GetCashShopItemInfo(int id)
    {
        if (m_CashShopItemInfoList.ContainsKey(id))
        {
            return m_CashShopItemInfoList[id];
        }
        return null;
    }


	//---------------充值---------------
	Dictionary<string, PayItemInfo> m_PayItemInfoList = new Dictionary<string, PayItemInfo>();

    private bool LoadPayInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        PayItemInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new PayItemInfo();
			pInfo.productId = row["productID"].ToString();
			pInfo.Name = row["Name"].ToString();
            pInfo.Description = row["Description"].ToString();

            pInfo.Icon = Convert.ToInt32(row["Icon"].ToString());

			pInfo.Price = Convert.ToInt32(row["Price"].ToString());
			pInfo.yuanbao = Convert.ToInt32(row["yuanbao"].ToString());
            
            // Payment rows are keyed by the product id text exactly as written, so lookups are
            // case-sensitive and spaces count.
            if (m_PayItemInfoList.ContainsKey(pInfo.productId))
            {
                Util.Log(string.Format("Error. PayItemInfo already exist. id = {0}", pInfo.productId));
                continue;
            }
            m_PayItemInfoList[pInfo.productId] = pInfo;
        }

        return true;
    }

	public List<PayItemInfo> GetPayItemInfoList()
	{
		List<PayItemInfo> payItemList = new List<PayItemInfo>();
		
		foreach (KeyValuePair<string, PayItemInfo> pair in m_PayItemInfoList)
		{
			PayItemInfo info = pair.Value;

			payItemList.Add(info);
		}
		
		return payItemList;
	}

    public PayItemInfo GetPayItemInfo(string productId)
    {
        if (m_PayItemInfoList.ContainsKey(productId))
        {
            return m_PayItemInfoList[productId];
        }
        return null;
    }

	//---------------庄园---------------
	Dictionary<int, ManorInfo> m_ManorInfoList = new Dictionary<int, ManorInfo>();
	
	private bool LoadManorInfoFile(string fileName)
	{
		
		string strFilePath = fileName;
		DataTable mycsvdt = null;
		if(!OpenCSVFile(ref mycsvdt, strFilePath))
		{
			Util.Log(string.Format("load '{0}' error.", fileName));
			return false;
		}
		if(mycsvdt.Rows.Count <= 0)
		{
			Util.Log(string.Format("Parse '{0}' error.", fileName));
			return false;
		}
		
		ManorInfo pInfo;
		foreach(DataRow row in mycsvdt.Rows)
		{
			pInfo = new ManorInfo();
			pInfo.BuildID = Convert.ToInt32(row["ID"].ToString());
			pInfo.Name = row["Name"].ToString();
			pInfo.Lv = Convert.ToInt32(row["Lv"].ToString());
			pInfo.LearnLv = Convert.ToInt32(row["LearnLv"].ToString());
			pInfo.PreBuild = Convert.ToInt32(row["PreBuild"].ToString());
			pInfo.CostMoney = Convert.ToInt32(row["CostMoney"].ToString());
			pInfo.CostCash = Convert.ToInt32(row["CostCash"].ToString());
			pInfo.YieldMoney = Convert.ToInt32(row["YieldMoney"].ToString());
			pInfo.YieldFood = Convert.ToInt32(row["YieldFood"].ToString());
			
			if(m_ManorInfoList.ContainsKey(pInfo.BuildID))
			{
				Util.Log(string.Format("Error. ManorInfo already exist. id = {0}", pInfo.BuildID));
				continue;
			}
			m_ManorInfoList[pInfo.BuildID] = pInfo;
		}
		return true;
	}
	
	public List<ManorInfo> GetManorInfoList()
	{
		List<ManorInfo> mapList = new List<ManorInfo>();
		
		foreach (KeyValuePair<int, ManorInfo> pair in m_ManorInfoList)
		{
			ManorInfo info = pair.Value;
			
			mapList.Add(info);
		}
		
		return mapList;
	}

    public ManorInfo GetManorInfo(int id)
    {
        if (m_ManorInfoList.ContainsKey(id))
        {
            return m_ManorInfoList[id];
        }
        return null;
    }

    public ManorInfo GetManorInfo(int id, int lv)
    {
        foreach (KeyValuePair<int, ManorInfo> pair in m_ManorInfoList)
        {
            ManorInfo info = pair.Value;
            // This scans every row. The result is the first row, in enumeration order, that shares
            // id's building group and has level lv. id itself does not need to exist in the table.
            if (!isSameManor(info.BuildID, id))
            {
                continue;
            }
            if (info.Lv == lv)
            {
                return info;
            }
        }

        return null;
    }

	/// <summary>
	/// Keeps only buildings whose Lv is exactly level, and appends them to the caller's list.
	/// </summary>
	public int GetManorInfoList(ref List<ManorInfo> manorList, int level)
	{
        foreach (KeyValuePair<int, ManorInfo> pair in m_ManorInfoList)
        {
            ManorInfo info = pair.Value;
            if (info.Lv != level)
            {
                continue;
            }
            manorList.Add(info);
        }

        return manorList.Count; 
	}
	

    public ManorInfo getNextLevelManor(int id)
    {
        ManorInfo Cur_Manor = GetManorInfo(id);
        if (Cur_Manor == null)
        {
            return null;
        }
        // The last two digits are the building level and the rest names the building, so the next
        // level is id + 1: 507 gives 508. When the last two digits are 10 or more the result is
        // null, so a building tops out at level slot 10.
        int ManorType = id / 100;
        int index = id % 100;
        if (index >= 10)
        {
            return null;
        }

        int ManorId = ManorType * 100 + index + 1;
        ManorInfo Next_Manor = GetManorInfo(ManorId);

        return Next_Manor;
    }

    public bool isSameManor(int id1, int id2)
    {
        // Two ids are the same building when they agree above the last two digits, so 507 and 510
        // match.
        return (id1 / 100 == id2 / 100 ? true : false);
    }

    //---------------辅助技能---------------
    Dictionary<int, AidSkillInfo> m_AidSkillInfoList = new Dictionary<int, AidSkillInfo>();

    private bool LoadAidSkillInfoFile(string fileName)
    {
        
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if(!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if(mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        
        AidSkillInfo pInfo;
        foreach(DataRow row in mycsvdt.Rows)
        {
            pInfo = new AidSkillInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Name = row["Name"].ToString();
            pInfo.Des = row["Des"].ToString();

            // Only ids 2001, 2002 and 2003 get a general type. Every other aid skill keeps
            // whatever generalType AidSkillInfo starts with.
            if (pInfo.ID == 2001)
            {
                pInfo.generalType = (int)GeneralType.GeneralType_Technique;
            }
            else if (pInfo.ID == 2002)
            {
                pInfo.generalType = (int)GeneralType.GeneralType_Warrior;
            }
            else if (pInfo.ID == 2003)
            {
                pInfo.generalType = (int)GeneralType.GeneralType_Physical;
            }

            int iffectID = Convert.ToInt32(row["Num1Result"].ToString());
            if (iffectID > 0)
            {
                pInfo.effectInfo = instance.GetEffectInfo(iffectID);
            }
            if (m_AidSkillInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. AidSkillInfo already exist. id = {0}", pInfo.ID));
                continue;
            }
            m_AidSkillInfoList[pInfo.ID] = pInfo;
        }
        return true;
    }

    public List<AidSkillInfo> GetAidSkillInfoList()
    {
        List<AidSkillInfo> ailSkillList = new List<AidSkillInfo>();

        foreach(KeyValuePair<int, AidSkillInfo> pair in m_AidSkillInfoList)
        {
            AidSkillInfo info = pair.Value;

            ailSkillList.Add(info);
        }

        return ailSkillList;
    }

    /// <summary>
    /// Returns the first aid skill of the matching type in enumeration order, or null if there is
    /// none.
    /// </summary>
    public AidSkillInfo GetAidSkillInfoByGeneralType(int generalType)
    {
        List<AidSkillInfo> aidSkillList = new List<AidSkillInfo>();

        foreach(KeyValuePair<int, AidSkillInfo> pair in m_AidSkillInfoList)
        {
            AidSkillInfo info = pair.Value;
            if (info.generalType == generalType)
            {
                return info;
            }
        }

        return null;
    }


    //---------------引导信息表---------------
    private Dictionary<int, GuideInfo> m_GuideInfoList = new Dictionary<int, GuideInfo>();

    private bool LoadGuideInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        GuideInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new GuideInfo();
            pInfo.GuideID = Convert.ToInt32(row["GuideID"].ToString());
            pInfo.GuideType = Convert.ToInt32(row["GuideType"].ToString());
            pInfo.TypeID = Convert.ToInt32(row["TypeID"].ToString());
            pInfo.Stage = Convert.ToInt32(row["Stage"].ToString());
            pInfo.ChangeStage = Convert.ToInt32(row["ChangeStage"].ToString());
            pInfo.NextGuide = Convert.ToInt32(row["NextGuide"].ToString());
            if (m_GuideInfoList.ContainsKey(pInfo.GuideID))
            {
                Util.Log(string.Format("Error. GuideInfo already exist. id = {0}", pInfo.GuideID));
                continue;
            }
            m_GuideInfoList[pInfo.GuideID] = pInfo;
        }
        return true;
    }

    public GuideInfo GetGuideInfo(int id)
    {
        if (m_GuideInfoList.ContainsKey(id))
        {
            return m_GuideInfoList[id];
        }
        return null;
    }

    /// <summary>
    /// Returns the live dictionary itself, not a copy.
    /// </summary>
    public Dictionary<int, GuideInfo> getGuideInfoList()
    {
        return m_GuideInfoList;
    }


    //---------------动作表现---------------
    Dictionary<int, MotionInfo> m_MotionInfoList = new Dictionary<int, MotionInfo>();

    private bool LoadMotionInfoFile(string fileName)
    {

        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        foreach (DataRow row in mycsvdt.Rows)
        {
            int ID = Convert.ToInt32(row["ID"].ToString());
            // Each row must have the columns Action1 to Action4 and Sound1 to Sound4. Every row
            // produces four motion entries.
            for (int i = 1; i <= 4; i++)
            {
                MotionInfo info = new MotionInfo();
                string arg_A = "Action" + i;
                string arg_S = "Sound" + i;
                int action = Convert.ToInt32(row[arg_A].ToString());
                int sound = Convert.ToInt32(row[arg_S].ToString());
                // The key is the row id times 100 plus the action number, so id 7 with action 3
                // gives 703. Action numbers must stay below 100, or they collide with the keys of
                // the next id. If a row repeats an action, the first sound is kept.
                info.motionID = ID * 100 + action;
                info.soundID = sound;
                if (m_MotionInfoList.ContainsKey(info.motionID))
                {
                    Util.Log(string.Format("Error. MotionInfo already exist. motionID = {0}", info.motionID));
                    continue;
                }
                m_MotionInfoList[info.motionID] = info;
            }
        }
        return true;
    }

    /// <summary>
    /// This builds the key the same way LoadMotionInfoFile does, so the two formulas must change
    /// together.
    /// </summary>
    public MotionInfo GetMotionInfo(int id, int action)
    {
        int motionID = id * 100 + action;
        if (m_MotionInfoList.ContainsKey(motionID))
        {
            return m_MotionInfoList[motionID];
        }
        return null;
    }

    private Dictionary<int, sceneBGM> m_SceneBGMInfoList = new Dictionary<int, sceneBGM>();
    private bool LoadSceneBGMFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }

        foreach (DataRow row in mycsvdt.Rows)
        {
            sceneBGM info = new sceneBGM();
            info.sceneID  = Convert.ToInt32(row["ID"].ToString());
            info.soundID = Convert.ToInt32(row["Bgm"].ToString());
            if (m_SceneBGMInfoList.ContainsKey(info.sceneID))
            {
                Util.Log(string.Format("Error. sceneBGM already exist. sceneID = {0}", info.sceneID));
                continue;
            }
            m_SceneBGMInfoList[info.sceneID] = info;
        }
        return true;
    }

    /**
    * 任务信息表
    */
    private Dictionary<int, AchievementInfo> m_AchievementInfoList = new Dictionary<int, AchievementInfo>();
    private bool LoadAchievementFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        AchievementInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new AchievementInfo();
            pInfo.ID = Convert.ToInt32(row["ID"].ToString());
            pInfo.Type = Convert.ToInt32(row["type"].ToString());
            pInfo.Desp = row["desp"].ToString();
            pInfo.Param1 = Convert.ToInt32(row["param1"].ToString());
            pInfo.Param2 = Convert.ToInt32(row["param2"].ToString());
            pInfo.Param3 = Convert.ToInt32(row["param3"].ToString());
            pInfo.Param4 = Convert.ToInt32(row["param4"].ToString());
            pInfo.Gold = Convert.ToInt32(row["gold"].ToString());
            pInfo.Crystal = Convert.ToInt32(row["crystal"].ToString());
            pInfo.Ingot = Convert.ToInt32(row["yuanbao"].ToString());
            pInfo.ActionPoint = Convert.ToInt32(row["actionpoint"].ToString());
            pInfo.Item1ID = Convert.ToInt32(row["item1ID"].ToString());
            pInfo.Item1Count = Convert.ToInt32(row["item1Count"].ToString());
            pInfo.Item1Level = Convert.ToInt32(row["item1LV"].ToString());
            pInfo.Item2ID = Convert.ToInt32(row["item2ID"].ToString());
            pInfo.Item2Count = Convert.ToInt32(row["item2Count"].ToString());
            pInfo.Item2Level = Convert.ToInt32(row["item2LV"].ToString());
            pInfo.Flag = Convert.ToInt32(row["flag"].ToString());
            pInfo.FlagBit = Convert.ToInt32(row["flagbit"].ToString());
            pInfo.Show = Convert.ToInt32(row["show"].ToString());
            pInfo.GroupID = Convert.ToInt32(row["groupid"].ToString());
            pInfo.Level = Convert.ToInt32(row["level"].ToString());
            pInfo.SceneInterface = Convert.ToInt32(row["interface"].ToString());
            if (m_AchievementInfoList.ContainsKey(pInfo.ID))
            {
                Util.Log(string.Format("Error. Achievement already exist. ID = {0}", pInfo.ID));
                continue;
            }

            m_AchievementInfoList[pInfo.ID] = pInfo;
        }

        return true;
    }

    private Dictionary<int, AssistantInfo> m_AssistantInfo = new Dictionary<int, AssistantInfo>();
    private bool LoadAssistantInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        AssistantInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new AssistantInfo();
            pInfo.id = Convert.ToInt32(row["ID"].ToString());
            pInfo.assistant1 = Convert.ToInt32(row["Assistant1"].ToString());
            pInfo.assistant2 = Convert.ToInt32(row["Assistant2"].ToString());
            pInfo.assistant3 = Convert.ToInt32(row["Assistant3"].ToString());

            if (m_AssistantInfo.ContainsKey(pInfo.id))
            {
                Util.Log(string.Format("Error. Achievement already exist. ID = {0}", pInfo.id));
                continue;
            }

            m_AssistantInfo[pInfo.id] = pInfo;
        }

        return true;
    }

    

    //---------------VIP信息表---------------
    private Dictionary<int, VipInfo> m_VipInfo = new Dictionary<int, VipInfo>();
    private bool LoadVIPInfoFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        VipInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new VipInfo();
            pInfo.Level = Convert.ToInt32(row["VIP"].ToString());
            pInfo.Physical = Convert.ToInt32(row["Physical"].ToString());
            pInfo.PhysicalPrice = Convert.ToInt32(row["Physicalprice"].ToString());
            pInfo.Challenge = Convert.ToInt32(row["Challenge"].ToString());
            pInfo.ChallengePrice = Convert.ToInt32(row["Challengeprice"].ToString());
            
            pInfo.Normalnum = Convert.ToInt32(row["Normalnum"].ToString());
            pInfo.Hardnum = Convert.ToInt32(row["Hardnum"].ToString());

            pInfo.Contest = Convert.ToInt32(row["Contest"].ToString());
            pInfo.ContestPrice = Convert.ToInt32(row["Contestprice"].ToString());


            pInfo.FiefTime = Convert.ToInt32(row["fiefTime"].ToString());
            pInfo.FiefIncome = Convert.ToInt32(row["fiefIncome"].ToString());
            pInfo.FiefBattle = Convert.ToInt32(row["fiefbattle"].ToString());
            pInfo.FiefBattlePrice = Convert.ToInt32(row["fiefbattleprice"].ToString());
            pInfo.FiefBattleRatio = Convert.ToInt32(row["fiefbattleratio"].ToString());
            pInfo.Book = Convert.ToInt32(row["Book"].ToString());
            pInfo.BookPrice = Convert.ToInt32(row["Bookprice"].ToString());
            pInfo.Store = Convert.ToInt32(row["store"].ToString());;
            
            pInfo.Pay = Convert.ToInt32(row["Pay"].ToString());
            pInfo.Describe = row["describe"].ToString();
            
            pInfo.Gold = Convert.ToInt32(row["gold"].ToString());
            pInfo.Crystal = Convert.ToInt32(row["crystal"].ToString());
            pInfo.Yuanbao = Convert.ToInt32(row["yuanbao"].ToString());
            pInfo.Item1 = Convert.ToInt32(row["item1"].ToString());
            pInfo.Item1LV = Convert.ToInt32(row["item1LV"].ToString());
            pInfo.Item1Count = Convert.ToInt32(row["item1count"].ToString());
            pInfo.Item2 = Convert.ToInt32(row["item2"].ToString());
            pInfo.Item2LV = Convert.ToInt32(row["item2LV"].ToString());
            pInfo.Item2Count = Convert.ToInt32(row["item2count"].ToString());
            pInfo.Realvalue = Convert.ToInt32(row["realvalue"].ToString());
            pInfo.Fakevalue = Convert.ToInt32(row["fakevalue"].ToString());

            pInfo.treasureDes = row["treasureDes"].ToString();

            if (m_VipInfo.ContainsKey(pInfo.Level))
            {
                Util.Log(string.Format("Error. Achievement already exist. ID = {0}", pInfo.Level));
                continue;
            }
            m_VipInfo[pInfo.Level] = pInfo;
        }

        return true;
    }

    //---------------每日任务表---------------
    private Dictionary<int, MissionRewardInfo> m_MissionRewardInfo = new Dictionary<int, MissionRewardInfo>();
    private bool LoadMissionRewardFile(string fileName)
    {
        string strFilePath = fileName;
        DataTable mycsvdt = null;
        if (!OpenCSVFile(ref mycsvdt, strFilePath))
        {
            Util.Log(string.Format("load '{0}' error.", fileName));
            return false;
        }
        if (mycsvdt.Rows.Count <= 0)
        {
            Util.Log(string.Format("Parse '{0}' error.", fileName));
            return false;
        }
        MissionRewardInfo pInfo;
        foreach (DataRow row in mycsvdt.Rows)
        {
            pInfo = new MissionRewardInfo();
            pInfo.id = Convert.ToInt32(row["id"].ToString());
            pInfo.type = Convert.ToInt32(row["type"].ToString());
            pInfo.des = row["des"].ToString();
            int paramCount = 14;
            // Daily mission rows must have every column from param1 to param14.
            pInfo.arrParam = new int[paramCount];
            for (int i = 0; i < paramCount; i++)
            {
                pInfo.arrParam[i] = Convert.ToInt32(row["param" + (i + 1)].ToString());
            }

            if (m_MissionRewardInfo.ContainsKey(pInfo.id))
            {
                Util.Log(string.Format("Error. MissionRewardInfo already exist. ID = {0}", pInfo.id));
                continue;
            }

            m_MissionRewardInfo[pInfo.id] = pInfo;
        }

        return true;
    }

    /// <summary>
    /// The arrays returned are the ones stored in the table, so changing an element changes it for
    /// every later caller. An unknown type gives an empty list.
    /// </summary>
    public List<int[]> GetMissionRewardByType(int type)
    {
        List<int[]> reward = new List<int[]>();
        foreach (KeyValuePair<int, MissionRewardInfo> var in m_MissionRewardInfo)
        {
            if(var.Value.type == type){
                reward.Add(var.Value.arrParam);
            }
        }
        
        return reward;
    }

    public string GetMissionDesByType(int type)
    {
        foreach (KeyValuePair<int, MissionRewardInfo> var in m_MissionRewardInfo)
        {
            if (var.Value.type == type)
            {
                return var.Value.des;
            }
        }
        // Returns an empty string, not null, when no mission has this type.
        return "";
    }

    public MissionRewardInfo GetMissionRewardInfo(int id)
    {
        if (m_MissionRewardInfo.ContainsKey(id))
        {
            return m_MissionRewardInfo[id];
        }
        return null;
    }
    #region 屏敝字

    /// <summary>
    /// The list is public and mutable. Words added after loading take effect in FilterText at once.
    /// </summary>
    public List<string> m_forbiddenword = new List<string>();
    private bool LoadForbiddenWord(string fileName)
     {
         string strFilePath = fileName;
         DataTable mycsvdt = null;
         if (!OpenCSVFile(ref mycsvdt, strFilePath))
         {
             Util.Log(string.Format("load '{0}' error.", fileName));
             return false;
         }
         if (mycsvdt.Rows.Count <= 0)
         {
             Util.Log(string.Format("Parse '{0}' error.", fileName));
             return false;
         }

         foreach (DataRow row in mycsvdt.Rows)
         {
             string word = row["word"].ToString();
             // Every row is kept, including blanks and repeats. FilterText skips the blank ones.
             m_forbiddenword.Add(word);
         }

         return true;
     }

    /// <summary>
    /// 过滤文本内容
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public string FilterText(string text)
    {
        // Each forbidden word, in file order, is replaced by as many asterisks as it has
        // characters: with the word "bc", "abcd" becomes "a**d". Matching is ordinal and
        // case-sensitive. A word masked earlier can break up a later word that overlaps it. A null
        // text throws ArgumentNullException from string.Copy.
        string newText = string.Copy(text);

        foreach (string word in m_forbiddenword)
        {
            // String.Replace throws ArgumentException when the search string is empty, so blank
            // rows from the word file are skipped here.
            if (string.IsNullOrEmpty(word))
            {
                continue;
            }
            string replace = string.Empty;
            // PadRight on an empty string builds a run of asterisks as long as the word, so the
            // masked text keeps its length.
            newText = newText.Replace(word, replace.PadRight(word.Length, '*'));
        }

        return newText;
    }
    
    /// <summary>
    /// 判断字符串中是否包含屏敝字
    /// </summary>
    /// <param name="text"></param>
    /// <returns>true 包含 false 不包含</returns>
    public bool IsContainFilterWord(string text)
    {
        string newText = FilterText(text);
        // True exactly when masking changed the text. The whole text is filtered even though one
        // hit would settle the answer.
        return !newText.Equals(text);
    }

    #endregion

    /// <summary>
    /// Returns null for a scene that has no background music entry.
    /// </summary>
    public sceneBGM GetSceneBGM(int sceneID)
    {
        if (m_SceneBGMInfoList.ContainsKey(sceneID))
        {
            return m_SceneBGMInfoList[sceneID];
        }
        return null;
    }
}
