using System.Collections.Generic;
using System;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;

public class skill_info
{
	private int m_id;					// 스킬ID
	private int m_lv;					// 스킬레벨
	private SkillInfo m_SkillInfo;		// 스킬 정보

	public skill_info()
	{
	}

	public skill_info(int _id, int _lv)
	{
		id = _id;
		lv = _lv;
	}

	/// <summary>
	/// 아이디
	/// </summary>
	public int id
	{
		get { return m_id; }
		set
		{
			m_id = value;
			// skillInfo always follows id; an ID that is not in the config leaves it null.
			m_SkillInfo = GameConfig.Instance.GetSkillInfo(id);
		}
	}

	/// <summary>
	/// 스킬레벨
	/// </summary>
	public int lv
	{
		get { return m_lv; }
		set { m_lv = value; }
	}

	/// <summary>
	/// 스킬정보
	/// </summary>
	public SkillInfo skillInfo
	{
		get { return m_SkillInfo; }
	}

	/// <summary>
	/// 스킬생성 (Lv1)
	/// </summary>
	/// <param name="_id">스킬ID</param>
	/// <returns></returns>
	public static skill_info create(int _id)
	{
		SkillInfo skillInfo = GameConfig.Instance.GetSkillInfo(_id);
		if (skillInfo == null)
			return null;
		else
			return create(skillInfo.ID, skillInfo.Lv);
	}

	public static skill_info create(int _id, int _lv)
	{
		return new skill_info(_id, _lv);
	}

	public static skill_info createTempSkill(int _id)
	{
		return create(_id);
	}

	/// <summary>
	/// 업그레이드가능 판정.
	/// </summary>
	/// <param name="playerGeneral"></param>
	/// <returns></returns>
	public bool isCanUpgrade(PlayerGeneral playerGeneral)
	{
		// A skill with no config entry can never be upgraded.
		if (playerGeneral == null || skillInfo == null)
			return false;

		// 운명의 기술인 경우 업그레이드할수 없다.
		if (playerGeneral.isFateSkill(id))
			return false;

		// 해당장수의 레벨보다 낮아야 한다.
		if (lv >= playerGeneral.getLevel())
			return false;

		// 다음에 습득가능한 스킬인가 해당 장수의 레벨이 습득레벨이상인가 판정한다.
		SkillInfo nextLevelSkillInfo = GameConfig.Instance.getNextLevelSkill(id);
		// When there is no next level, the learn-level and crystal checks are skipped. The final
		// check below then decides.
		if (nextLevelSkillInfo != null)
		{
			if (playerGeneral.level < nextLevelSkillInfo.LearnLv)
				return false;

			// 크리스탈수량판정
			int costCrystal = nextLevelSkillInfo.CostCrystal;
			if (costCrystal > Player.Instance.crystal)
				return false;
		}

		// 업그레이드정보가 제대로 있는가 판정
		SkillInfo chkSkill = null;
		// Level 0 means not yet learned, so the skill's own entry is enough. Otherwise a
		// next-level entry must exist.
		if (lv == 0)
			chkSkill = skillInfo;
		else
			chkSkill = GameConfig.Instance.getNextLevelSkill(id);

		if (chkSkill == null)
			return false;
		else
			return true;
	}
}

/// <summary>
/// 군단(부대)정보
/// </summary>
public class corps_info
{
	public int id;						// 군단ID
	public int lv;						// 군단레벨

	public corps_info()
	{
	}

	public corps_info(int _id, int _lv)
	{
		id = _id;
		lv = _lv;
	}

	public static corps_info create(int _id, int _lv)
	{
		return new corps_info(_id, _lv);
	}

	/// <summary>
	/// 업그레이드 가능판정
	/// </summary>
	/// <param name="playerGeneral"></param>
	/// <returns></returns>
	public bool isCanUpgrade(PlayerGeneral playerGeneral)
	{
		if (playerGeneral == null)
			return false;

		// 장수레벨보다 낮아야 한다.
		if (lv >= playerGeneral.getLevel())
			return false;

		SoldierInfo soldieInfo = GameConfig.Instance.GetSoldierInfo(id);
		if (soldieInfo != null)
		{
			// 크리스탈판정
			UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo((int)CharUpgradeCostType.soldier, lv);
			if (upgradeCostInfo != null)
			{
				int costCrystal = upgradeCostInfo.CostMoney;
				if (costCrystal > Player.Instance.crystal)
					return false;
			}
		}
		return true;
	}
}

/// <summary>
/// 진법 정보
/// </summary>
public class formation_info
{
	public int id;						// 진법ID
	public int lv;						// 진법레벨

	public formation_info()
	{
	}

	public formation_info(int _id, int _lv)
	{
		id = _id;
		lv = _lv;
	}

	public static formation_info create(int _id)
	{
		FormationInfo fi = GameConfig.Instance.GetFormationInfo(_id);
		if (fi == null)
			return null;

		return create(fi.ID, fi.Lv);
	}

	public static formation_info create(int _id, int _lv)
	{
		return new formation_info(_id, _lv);
	}

	public bool isCanUpgrade(PlayerGeneral playerGeneral)
	{
		if (playerGeneral == null)
			return false;

		// 해당장수의 레벨보다 낮아야 한다.
		if (lv >= playerGeneral.getLevel())
			return false;

		// 크리스탈수량 판정
		FormationInfo formationInfo = GameConfig.Instance.GetFormationInfo(id);
		if (formationInfo != null)
		{
			// The crystal cost is read from the current formation entry, not from the next level's
			// entry.
			int costCrystal = formationInfo.CostCrystal;
			if (costCrystal > Player.Instance.crystal)
				return false;
		}

		// 업그레이드정보가 제대로 있는가 판정
		FormationInfo chkFormation = null;
		// Level 0 means not yet learned, so the current entry suffices; otherwise a next-level
		// formation must exist.
		if (lv == 0)
			chkFormation = formationInfo;
		else
			chkFormation = GameConfig.Instance.getNextLevelFormation(id);

		if (chkFormation == null)
			return false;
		else
			return true;
	}
}

/// <summary>
/// 플레이어 (보유)장수
/// </summary>
public class PlayerGeneral
{
	protected uint					m_uid;					// 장수Unit_ID(장수ID아님)
	protected int					m_iGeneralID;			// 장수ID
	protected GeneralInfo			m_pGeneralInfo;			// 장수 정보

	protected PlayerGeneral			          m_MainGeneral;              // 主帥 主将的ID
	protected Dictionary<int, PlayerGeneral> m_assistGeneral;             // 만약 main_general >= 0 인 경우, (0,1,2)순서로 보조무장 ＩＤ를 삽입한다.
	protected int					                     m_assist_general_hp;   // 보조무장으로 부터의 체력 INC값
	protected int					                     m_assist_general_atk;  // 보조무장으로 부터의 공격력 INC값

	protected List<skill_info>		m_SkillList;			// 스킬리스트((유지)스킬포함)
	protected List<corps_info>		m_CorpsList;			// 군단리스트
	protected List<formation_info>	m_FormationsList;		// 진법리스트
	protected corps_info			m_CurrCorps;			// 현재 장수의 군단값
	protected formation_info		m_CurrFormations;		// 현재 진법
	protected Dictionary<EquipPos, equip_info>	m_Equips;	// 장비장착 리스트

	protected GOBAttr				m_attr;					// 속성관리
	protected bool					m_bUpdateAttr;			// 자동속성업로드모드

	public PlayerGeneral()
	{
		m_attr = new GOBAttr();

		m_SkillList = new List<skill_info>();
		m_CorpsList = new List<corps_info>();
		m_FormationsList = new List<formation_info>();
		m_Equips = new Dictionary<EquipPos, equip_info>();
		// Every position from Null up to Max - 1 gets a key, so the indexer reads in equipLvup and
		// updateAttr never throw for that range.
		for (EquipPos equipPos = EquipPos.EquipPos_Null; equipPos < EquipPos.EquipPos_Max; equipPos++)
			m_Equips[equipPos] = null;

		m_MainGeneral = null;
		m_assistGeneral = new Dictionary<int, PlayerGeneral>();
		// Assist slots are keyed 0 to MAX_PARTNER - 2 and start empty.
		for (int i = 0; i < (int)(GameConstant.MAX_PARTNER - 1); i++)
			m_assistGeneral[i] = null;
	}
	
	public static PlayerGeneral newGeneral(int id)
	{
		PlayerGeneral pg = new PlayerGeneral();
		if (pg.Init(id))
			return pg;
		return null;
	}
	public static PlayerGeneral newGeneral(int id, int iStar)
	{
		PlayerGeneral pg = newGeneral(id);
		if (pg != null)
		{
			// Setting star after Init goes through checkUpdateAttr, so the attributes are
			// recalculated for the new star.
			pg.star = iStar;
		}
		return pg;
	}
	public static PlayerGeneral newGeneral(int id, int level, int iStar)
	{
		PlayerGeneral pg = newGeneral(id, iStar);
		if (pg != null)
		{
			// Setting the level likewise triggers a full recalculation.
			pg.level = level;
		}
		return pg;
	}
	public static PlayerGeneral newGeneral(uint uid, int id, int level, int iStar)
	{
		PlayerGeneral pg = newGeneral(id, level, iStar);
		if (pg != null)
		{
			// The uid is replaced here, and equipment set during Init is tied to the new uid.
			pg.uid = uid;
			for (EquipPos equipPos = EquipPos.EquipPos_Null; equipPos < EquipPos.EquipPos_Max; equipPos++)
			{
				equip_info equip = pg.getEquip(equipPos);
				if (equip != null)
					equip.ownerUID = uid;
			}
		}
		return pg;
	}
	
	public bool Init(int id)
	{
		uid = Counter.NEW_GENERAL_UID();                                                    // 장수고유ID
		m_iGeneralID = id;                                                                  // 장수ID
		level = 1;
		star = 1;

		// 장수메뉴얼정보
		m_pGeneralInfo = GameConfig.Instance.GetGeneralInfo(id);
		// A general ID with no config entry makes Init fail, and newGeneral then returns null.
		if (m_pGeneralInfo == null) return false;

		// 레벨
		level = m_pGeneralInfo.Lv ;
		// 레벨에 맞는 경험치 정보 설정
		UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo(1, level) ;
		if (upgradeCostInfo != null) 
			Exp = upgradeCostInfo.Exp;

		// 성급에 맞는 경험치 정보 설정
		GeneralStarInfo generalStarInfo = GameConfig.Instance.GetGeneralStarInfo(star);
		if (generalStarInfo != null)
			starExp = generalStarInfo.Exp;

		// 장수가 가지고 있는 스킬에 대한 정보 설정
		m_SkillList.Clear();
		for (int i = 0; i < m_pGeneralInfo.Skills.Length; i++)
		{
			int skillID = m_pGeneralInfo.Skills[i];

			SkillInfo skillInfo = GameConfig.Instance.GetSkillInfo(skillID);
			if (skillInfo == null)
				continue;

			skill_info skilli = new skill_info(skillID, skillInfo.Lv) ;
			m_SkillList.Add(skilli);
		}

		// 게임 기본설정에 따른 군단설정
		m_CorpsList.Clear();
		{
			corps_info cInfo = new corps_info(m_pGeneralInfo.Corps, m_pGeneralInfo.CorpsLv);
			m_CorpsList.Add(cInfo);
		}
		// The general's configured corps is always added first, so it becomes the current corps.
		m_CurrCorps = m_CorpsList[0];

		// 그 외 병종은 레벨1 군단으로 추가
		List<SoldierInfo> soldierList = new List<SoldierInfo>();
		GameConfig.Instance.GetSoldierList(ref soldierList);
		for (int i = 0; i < soldierList.Count; i++)
		{
			// Every other soldier type is available at level 1. The configured corps is skipped so
			// the list holds no duplicate id.
			if (soldierList[i].ID != m_pGeneralInfo.Corps)
				m_CorpsList.Add(new corps_info(soldierList[i].ID, 1));
		}

		// 진법설정
		m_FormationsList.Clear();
		{
			formation_info fInfo = new formation_info(m_pGeneralInfo.Formation, m_pGeneralInfo.FormationLv);
			m_FormationsList.Add(fInfo);
		}
		// The configured formation is the only starting formation and becomes the current one.
		m_CurrFormations = m_FormationsList[0];

		// 무기 (장비) 셋트
		if (m_pGeneralInfo.Weapon > 0)
			setEquip(EquipPos.EquipPos_Weapon, new equip_info(m_pGeneralInfo.Weapon, m_pGeneralInfo.WeaponLv));
		// 탈것 (장비) 셋트
		if (m_pGeneralInfo.Mount > 0)
			setEquip(EquipPos.EquipPos_Mount, new equip_info(m_pGeneralInfo.Mount, m_pGeneralInfo.MountLv));

		// 보조무장에 부과하는 속성
		m_assist_general_hp  = 0 ;
		m_assist_general_atk = 0 ;

		// 속성업데이트
		m_bUpdateAttr = true;
		updateAttr();
		return true;
	}

	public bool isUpdateAttr
	{
		set { m_bUpdateAttr = value; }
		get { return m_bUpdateAttr; }
	}

	/// <summary>
	/// 보조무장으로 부터의 체력 INC값
	/// </summary>
	public int assist_general_hp
	{
		set { m_assist_general_hp = value; }
		get { return m_assist_general_hp; }
	}

	/// <summary>
	/// 보조무장으로 부터의 공격력 INC값
	/// </summary>
	public int assist_general_atk
	{
		set { m_assist_general_atk = value; }
		get { return m_assist_general_atk; }
	}

	public uint uid
	{
		get { return m_uid ; } 
		set { m_uid = value ; }
	}
	
	public int getID()
	{ 
		return m_iGeneralID; 
	}
	
	public int getLevel()
	{ 
		return level; 
	}

	public GeneralInfo generalInfo
	{
		get { return m_pGeneralInfo; }
	}

	/// <summary>
	/// 특정위치의 장비 가져오기
	/// </summary>
	/// <param name="pos"></param>
	/// <returns></returns>
	public equip_info getEquip(EquipPos pos)
	{
		// Null and Max are not real positions; asking for either gives null rather than reaching
		// into the dictionary.
		if (pos <= EquipPos.EquipPos_Null || pos >= EquipPos.EquipPos_Max)
			return null;

		return m_Equips[pos];
	}

	public int getEquipID(EquipPos pos)
	{
		if (pos <= EquipPos.EquipPos_Null || pos >= EquipPos.EquipPos_Max)
			return 0;

		if (m_Equips[pos] == null)
			return 0;

		return m_Equips[pos].id;
	}

	public bool setEquip(EquipPos pos, equip_info equip)
	{
		// The item is tied to this general's uid before it is stored. A null equip clears the slot
		// without touching the previous item's owner.
		if (equip != null)
		{
			// The item it replaces is no longer worn by this general. It stays where it is: a
			// package item is still in the package, and a config default or a battle copy never was.
			equip_info oldEquip = getEquip(pos);
			if (oldEquip != null && oldEquip != equip && oldEquip.ownerUID == uid)
				oldEquip.ownerUID = 0;
			equip.ownerUID = uid;
		}

		m_Equips[pos] = equip;
		updateAttr();
		return true;
	}

	public bool setEquip(uint itemUid)
	{
		// The cast throws if the package item with this uid is not an equip_info.
		equip_info equip = (equip_info)Player.Instance.playerPackage.getItem(itemUid);
		if (equip == null)
			return false;

		return setEquip(equip);
	}
	/// <summary>
	/// 장착
	/// </summary>
	/// <param name="equip"></param>
	/// <returns></returns>
	public bool setEquip(equip_info equip)
	{
		if (equip == null || equip.equipInfo == null)
			return false;

		EquipInfo eInfo = equip.equipInfo;
		// The slot comes from the item's config position, not from the caller.
		return setEquip((EquipPos)eInfo.nPos, equip);
	}

	public void UnloadEquip(EquipPos pos)
	{
		UnloadEquip(getEquip(pos));
	}

	public void UnloadEquip(uint itemUid)
	{
		equip_info equip = (equip_info)Player.Instance.playerPackage.getItem(itemUid);
		if (equip == null)
			return ;

		UnloadEquip(equip);
	}
	public void UnloadEquip(equip_info equip)
	{
		if (equip == null)
			return;

		// 장수와 아이템의 연계를 끊는다.
		equip.ownerUID = 0;
		setEquip((EquipPos)equip.equipInfo.nPos, null);

		// 가방에 없는 아이템인 경우 가방에 넣는다.
		if (Player.Instance.playerPackage.getItem(equip.uid) == null)
			Player.Instance.playerPackage.addItem(equip);
	}

	public void UnloadAllEquip()
	{
		// Starting at Null is harmless, because getEquip returns null there and UnloadEquip
		// ignores null.
		for (EquipPos equipPos = EquipPos.EquipPos_Null; equipPos < EquipPos.EquipPos_Max; equipPos++)
			UnloadEquip(equipPos);
	}

	/// <summary>
	/// 운명의 장비ID 가져오기.
	/// </summary>
	/// <param name="pos"></param>
	/// <returns></returns>
	public int getFateEquipID(EquipPos pos)
	{
		if (m_pGeneralInfo == null)
			return 0;

		if (pos == EquipPos.EquipPos_Weapon)
			return m_pGeneralInfo.FateWeapon;
		else if (pos == EquipPos.EquipPos_Mount)
			return m_pGeneralInfo.FateMount;

		return 0;
	}

	/// <summary>
	/// 운명의 장비를 장착하고 있는가 판정.
	/// </summary>
	/// <param name="pos"></param>
	/// <returns></returns>
	public bool isHaveFateEquip(EquipPos pos)
	{
		int fateEquipID = getFateEquipID(pos);
		// A fate equipment ID of 0 means none, so an empty slot (ID 0) never counts as fate
		// equipment.
		return (fateEquipID > 0 && fateEquipID == getEquipID(pos));
	}

	/// <summary>
	/// 운명의 장비인가 판정.
	/// </summary>
	/// <param name="equipID">장비ID</param>
	/// <returns></returns>
	public bool isFateEquip(int equipID)
	{
		if (m_pGeneralInfo == null)
			return false;

		// 운명의 무기 | 운명의 탈것(말)인 경우
		if (m_pGeneralInfo.FateWeapon == equipID || m_pGeneralInfo.FateMount == equipID)
			return true;

		return false;
	}

	/// <summary>
	/// 운명의 스킬인가 판정.
	/// </summary>
	/// <param name="skillID"></param>
	/// <returns></returns>
	public bool isFateSkill(int skillID)
	{
		if (m_pGeneralInfo == null)
			return false;

		// The third configured skill is treated as the fate skill. This needs Skills to have at
		// least three entries, or the index throws.
		if (m_pGeneralInfo.Skills[2] == skillID)
			return true;

		return false;
	}

	/// <summary>
	/// 현재 출전하고있는 군단 설정
	/// </summary>
	/// <returns></returns>
	public void setCurrCorps(corps_info corps)
	{
		m_CurrCorps = corps;
	}

	public void setCurrCorps(int _id)
	{
		m_CurrCorps = getCorps(_id);
	}

	public corps_info getCurrCorps()
	{
		return m_CurrCorps;
	}

	public corps_info getCorps(int _id)
	{
		for (int i = 0; i < m_CorpsList.Count; i++)
		{
			if (m_CorpsList[i].id == _id)
				return m_CorpsList[i];
		}
		return null;
	}

	/// <summary>
	/// 현재 출전하고있는 진법 설정
	/// </summary>
	/// <returns></returns>
	public void setCurrFormation(formation_info formation)
	{
		m_CurrFormations = formation;
		updateAttr();
	}

	public void setCurrFormation(int _id)
	{
		// The formation is matched by group, so passing any level's ID of a formation selects the
		// owned entry of that group. An unowned group leaves the current formation null.
		m_CurrFormations = getSameFormation(_id);
		updateAttr();
	}

	/// <summary>
	/// 현재 출전하고있는 진법 가져오기
	/// </summary>
	/// <returns></returns>
	public formation_info getCurrFormation()
	{
		return m_CurrFormations;
	}

	public formation_info getFormation(int _id)
	{
		for (int i = 0; i < m_FormationsList.Count; i++)
		{
			if (m_FormationsList[i].id == _id)
				return m_FormationsList[i];
		}
		return null;
	}

	/// <summary>
	/// 게임config에 설정된 공동 ID(그룹ID)가 동일한 진법을 반환힌다.
	/// </summary>
	/// <param name="_id"></param>
	/// <returns></returns>
	public formation_info getSameFormation(int _id)
	{
		for (int i = 0; i < m_FormationsList.Count; i++)
		{
			if (GameConfig.Instance.isSameFormation(m_FormationsList[i].id, _id))
				return m_FormationsList[i];
		}
		return null;
	}

	/// <summary>
	/// 스킬리스트 반환
	/// </summary>
	/// <returns></returns>
	public List<skill_info> getSkills()
	{
		return m_SkillList;
	}

	/// <summary>
	/// 스킬 가져오기
	/// </summary>
	/// <param name="_id"></param>
	/// <returns></returns>
	public skill_info getSkill(int _id)
	{
		for (int i = 0; i < m_SkillList.Count; i++)
		{
			if (m_SkillList[i].id == _id)
				return m_SkillList[i];
		}
		return null;
	}

	public void clearSkill()
	{
		m_SkillList.Clear();
	}

	public void addSkill(int skillID)
	{
		skill_info skillI = skill_info.create(skillID);
		if (skillI != null)
		{
			skillLvup(skillI.id, skillI.lv);
		}
	}

	public void skillLvup(int _id, int _lv)
	{
		// 동일한 스킬이 존재하는지 체크
		for (int i = 0; i < m_SkillList.Count; i++)
		{
			// Skills in the same config group replace each other. The owned entry takes the new ID
			// and level instead of a second entry being added.
			if (GameConfig.Instance.isSameSkill(m_SkillList[i].id, _id))
			{
				// 업그레이드
				m_SkillList[i].id = _id;
				m_SkillList[i].lv = _lv;
				return;
			}
		}

		// 없으면 추가
		m_SkillList.Add(new skill_info(_id, _lv));
	}

	public void clearCorps()
	{
		m_CorpsList.Clear();
	}

	public void addCorps(int _id, int _lv)
	{
		corps_info corpsI = corps_info.create(_id, _lv);
		if (corpsI != null)
		{
			corpsLvup(corpsI.id, corpsI.lv);
		}
	}

	/// <summary>
	/// 군단레벨업
	/// </summary>
	/// <param name="_id"></param>
	/// <param name="_lv"></param>
	public void corpsLvup(int _id, int _lv)
	{
		// 동일한 군단이 존재하는지 체크
		for (int i = 0; i < m_CorpsList.Count; i++)
		{
			// Corps are matched by exact ID, unlike skills and formations.
			if (m_CorpsList[i].id == _id)
			{
				// 업그레이드
				m_CorpsList[i].lv = _lv;
				return;
			}
		}

		// 없으면 추가
		m_CorpsList.Add(new corps_info(_id, _lv));
	}

	public void clearFormation()
	{
		m_FormationsList.Clear();
	}

	public void addFormation(int _id)
	{
		formation_info formationI = formation_info.create(_id);
		if (formationI != null)
		{
			formationLvup(formationI.id, formationI.lv);
		}
	}

	/// <summary>
	/// 진법레벨업
	/// </summary>
	/// <param name="_id"></param>
	/// <param name="_lv"></param>
	public void formationLvup(int _id, int _lv)
	{
		// 동일한 진법이 존재하는지 체크
		for (int i = 0; i < m_FormationsList.Count; i++)
		{
			// config에 설정된 공동 ID(그룹ID)가 동일한 경우 업그레이드
			if (GameConfig.Instance.isSameFormation(m_FormationsList[i].id, _id))
			{
				// 업그레이드
				m_FormationsList[i].id = _id;
				m_FormationsList[i].lv = _lv;

				// Only a change to the formation in use affects attributes.
				if (getCurrFormation() != null && getCurrFormation().id == _id)
					updateAttr();
				return;
			}
		}

		// 없으면 추가
		m_FormationsList.Add(new formation_info(_id, _lv));
	}

	/// <summary>
	/// 장비레벨업
	/// </summary>
	/// <param name="_id"></param>
	/// <param name="_lv"></param>
	public void equipLvup(int _id, int _lv)
	{
		for (EquipPos equipPos = EquipPos.EquipPos_Null; equipPos < EquipPos.EquipPos_Max; equipPos++)
		{
			// Only the first slot holding this equipment ID is raised.
			if (m_Equips[equipPos] != null && m_Equips[equipPos].id == _id)
			{
				m_Equips[equipPos].lv = _lv;
				updateAttr();
				break;
			}
		}
	}

	public bool isActive()
	{
		return Player.Instance.isActiveGeneral(this);
	}

	public bool isManorGeneral()
	{
		return Player.Instance.playerManor.isManorGeneral(this);
	}

	public bool quitManorGeneral()
	{
		return Player.Instance.playerManor.setManorGenerals(uid, false);
	}

    public int getMaxLevel()
	{
		return Player.Instance.level;
	}

	/// <summary>
	/// Returns 0 when the general info is missing.
	/// </summary>
	public int getSellMoney()
	{
		// 장수확장형 가격
		if (m_pGeneralInfo == null)
			return 0;

		int money = m_pGeneralInfo.ExtraSellMoney;

		// (해당장수 확장경험치에 의한 레벨)
		for (int currLevel = getLevel(); currLevel > 0; currLevel--)
		{
			// The sell price is the extra sell money plus the cost of every level step up to the
			// current level. For example, at level 3 it adds the general-level costs indexed 2, 1
			// and 0. The sum stops at the first missing cost entry.
			UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo((int)CharUpgradeCostType.general, currLevel-1);
			if (upgradeCostInfo == null)
				break;

			money += upgradeCostInfo.CostMoney;
		}
			
		// 보유화폐에 계산하여 반환
		return money;
	}

	/// <summary>
	/// 장수의 속성을 계산한다.
	/// </summary>
	public int getBaseAttr(uint attrType)
	{
		switch (attrType)
		{
			case 4:
			case (uint)GOBAttrType.Type_atk:				// 무력
			case (uint)GOBAttrType.Type_hp:				// 현재체력
			case (uint)GOBAttrType.Type_hp_max:			// 체력
			case (uint)GOBAttrType.Type_mp:				// 현재기력
			case (uint)GOBAttrType.Type_mp_max:			// 기력
			case 11:
			case 12:
			case (uint)GOBAttrType.Type_leadNum:		// 병사수
			case (uint)GOBAttrType.Type_speed:		// 이동속도
				// These types come from config, level and star only, without equipment, formation
				// or assist bonuses. Every other type is read from the current attribute store.
				return AttrCalculate.getGeneralBaseAttr(attrType, m_pGeneralInfo, level, star);

			default:
				return getAttr(attrType);
		}
	}

	/// <summary>
	/// 메인 장수를 돌려준다.
	/// </summary>
	public PlayerGeneral mainGeneral
	{
		get { return m_MainGeneral; }
	}
    /// <summary>
    /// 연계무장 해제.
    /// </summary>
    /// <param name="generalUID"></param>
    /// <returns></returns>
    public bool removeAssistGeneral(uint generalUID)
    {
        // An unknown uid gives -1, which setAssistGeneral rejects and answers with false.
        int pos = getAssistGeneralIndex(generalUID);
        return setAssistGeneral(pos, null);
    }

	/// <summary>
	/// 연계무장을 얻어온다.
	/// </summary>
	public PlayerGeneral getAssistGeneral(int pos)
	{
		if (pos < 0 || pos >= (int)(GameConstant.MAX_PARTNER - 1))
			return null;

		return m_assistGeneral[pos];
	}

	/// <summary>
	/// 연계무장 위치 얻어오기.
	/// </summary>
	/// <param name="generalUID"></param>
	/// <returns></returns>
	public int getAssistGeneralIndex(uint generalUID)
	{
		for (int i = 0; i < (int)(GameConstant.MAX_PARTNER - 1); i++)
		{
			PlayerGeneral general = m_assistGeneral[i];
			if (general != null && general.uid == generalUID)
				return i;
		}
		return -1;
	}

	public List<PlayerGeneral> getAssistGeneralList()
	{
		List<PlayerGeneral> generalList = new List<PlayerGeneral>();
		for (int i = 0; i < (int)(GameConstant.MAX_PARTNER - 1); i++)
		{
			PlayerGeneral general = m_assistGeneral[i];
			if (general == null)
				continue;

			generalList.Add(general);
		}
		return generalList;
	}

	public bool setAssistGeneral(int pos, PlayerGeneral general)
	{
		if (pos < 0 || pos >= (int)(GameConstant.MAX_PARTNER - 1))
			return false;

		if (general != null)
		{
			// The new assistant gets its main general before the old occupant of the slot is
			// detached. Its updateAttr then already sees this general as its main.
			general.m_MainGeneral = this;
			general.updateAttr();
		}

		// 연계무장에 부과되어 있는 속성 삭제
		PlayerGeneral assistGenral = m_assistGeneral[pos];
		if (assistGenral != null && assistGenral != general)
		{
			assistGenral.m_MainGeneral = null;
			assistGenral.updateAttr();
		}

		// The slot is stored before this general recalculates, so the assist loop in updateAttr
		// includes the new assistant.
		m_assistGeneral[pos] = general;
		updateAttr();
		return true;
	}

	public bool setAssistGeneral(int pos, uint generalUid)
	{
		// A uid of 0 means clear the slot.
		if (generalUid == 0)
			return setAssistGeneral(pos, null);

		PlayerGeneral general = Player.Instance.getGeneral(generalUid);
		return setAssistGeneral(pos, general);
	}

	/// <summary>
	/// 연계무장상태 판정
	/// </summary>
	public bool isAssistGeneral()
	{
		if (m_MainGeneral != null)
			return true;

		return false;
	}

	/// <summary>
	/// 연계무장 퇴출.
	/// </summary>
	public bool quitAssistGeneral()
	{
		if (isAssistGeneral())
		{
			// The main general clears its own slot; that also resets this general's back reference
			// and recalculates both.
			return mainGeneral.removeAssistGeneral(uid);
		}
		return false;
	}

	/// <summary>
	/// 등록된 연계무장이 존재하는가 판정.
	/// </summary>
	/// <param name="generalID"></param>
	/// <returns></returns>
	public bool isExistAssistGeneral(int generalID = 0)
	{
		// A generalID of 0 matches any occupied slot.
		for (int i = 0; i < (int)(GameConstant.MAX_PARTNER - 1); i++)
		{
			if (m_assistGeneral[i] != null)
			{
				// This dereferences generalInfo of each occupied slot when a specific ID is asked
				// for.
				if (generalID == 0 || m_assistGeneral[i].generalInfo.ID == generalID)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 주장이 신장에는 연계무장인가 판정한다.
	/// </summary>
	/// <param name="general"></param>
	/// <returns></returns>
	public bool isRelation(PlayerGeneral general)
	{
		if (general == null)
			return false;

		return isRelation(general.generalInfo.ID);
	}

	/// <summary>
	/// 주장이 보좌역 무장인가 판정한다.
	/// </summary>
	/// <param name="generalID"></param>
	/// <returns></returns>
	public bool isRelation(int generalID)
	{
		// The lookup is keyed by this general's own config ID. The argument counts as related only
		// if it is one of the three assistants listed for this general.
		if (!GameConfig.Instance.AssistantInfo.ContainsKey(generalInfo.ID))
			return false;

		AssistantInfo assistantInfo = GameConfig.Instance.AssistantInfo[generalInfo.ID];
		if (assistantInfo != null)
		{
			if (assistantInfo.assistant1 == generalID ||
				assistantInfo.assistant2 == generalID ||
				assistantInfo.assistant3 == generalID)
				return true;
		}

		return false;
	}

	#region 속성계산

	/// <summary>
	/// 갱신
	/// </summary>
	public void updateAttr()
	{
		// Until this flag is set, every call does nothing. Init sets level and star before the
		// general info is loaded, and each of those setters reaches here through checkUpdateAttr.
		// The constructor leaves the flag false, so those early calls return at once instead of
		// calculating with a null generalInfo. Init turns the flag on only at the end.
		if (!m_bUpdateAttr)
			return;

		// 속성 클리어
		clearAttr();

		// 성급에 의한 베이스 속성 부과
		int starAttrUp = GameConfig.Instance.getStarAttrUp(star);
		// The star bonus is stored as a percent on max HP and attack. It is set right after
		// clearAttr and before the base values, so later Base writes do not wipe it.
		setAttr((uint)(GOBAttrType.Type_hp_max), starAttrUp, GOBAttrOp.AttrOp_Percent);						// 체력
		setAttr((uint)(GOBAttrType.Type_atk), starAttrUp, GOBAttrOp.AttrOp_Percent);							// 무력

		// 체력
		hp = AttrCalculate.getGeneralLevelAttr((uint)(GOBAttrType.Type_hp), generalInfo, level);
		// 기력
		mp = AttrCalculate.getGeneralLevelAttr((uint)(GOBAttrType.Type_mp), generalInfo, level);
		// 무력
		atk = AttrCalculate.getGeneralLevelAttr((uint)(GOBAttrType.Type_atk), generalInfo, level);
		// 병사수
		soldierNum = AttrCalculate.getGeneralLevelAttr((uint)(GOBAttrType.Type_leadNum), generalInfo, level);
		// 이동속도
		speed = AttrCalculate.getGeneralLevelAttr((uint)(GOBAttrType.Type_speed), generalInfo, level);

		// The level-based HP and MP values become the base of the maxima. Equipment, formation and
		// assist changes are then applied on top.
		maxHp = hp;
		maxMp = mp;

		// 장비에 부과되어 있는 속성
		for (EquipPos equipPos = EquipPos.EquipPos_Null; equipPos < EquipPos.EquipPos_Max; equipPos++)
		{
			equip_info equip = getEquip(equipPos);
			// Items with ID 0 or level 0 add no attributes.
			if (equip != null && equip.id > 0 && equip.lv > 0)
			{
				EquipInfo equipInfo = equip.equipInfo;
				if (equipInfo != null)
				{
					Dictionary<uint, int> attrs = AttrCalculate.getEquipLevelAttr(equipInfo, equip.lv, this);
					foreach (KeyValuePair<uint, int> pair in attrs)
					{
						changeAttr(pair.Key, pair.Value, GOBAttrOp.AttrOp_Base);
					}
				}
			}
		}

		// 진법에 부과되어 있는 속성
		if (m_CurrFormations != null)
		{
			FormationInfo fInfo = GameConfig.Instance.GetFormationInfo(m_CurrFormations.id);
			if (fInfo != null)
			{
				Dictionary<uint, int> attrs = AttrCalculate.getFormationAttr(fInfo);
				foreach (KeyValuePair<uint, int> pair in attrs)
				{
					changeAttr(pair.Key, pair.Value, GOBAttrOp.AttrOp_Base);
				}
			}
		}

        // 연계무장이 부과하는 속성
        for (int i = 0; i < (int)(GameConstant.MAX_PARTNER - 1); i++ )
        {
            PlayerGeneral assistGeneral = m_assistGeneral[i];
            if (assistGeneral == null)
                continue;

            int atkINC = AttrCalculate.getAssistGeneralAttr(this, assistGeneral, (uint)(GOBAttrType.Type_atk));
            int maxHpINC = AttrCalculate.getAssistGeneralAttr(this, assistGeneral, (uint)(GOBAttrType.Type_hp_max));
            changeAttr((uint)(GOBAttrType.Type_atk), atkINC, GOBAttrOp.AttrOp_Value);
            changeAttr((uint)(GOBAttrType.Type_hp_max), maxHpINC, GOBAttrOp.AttrOp_Value);
        }
        // The flat assist increments stored on this general are added once, after the per-slot
        // assist bonuses.
        changeAttr((uint)(GOBAttrType.Type_atk), m_assist_general_atk, GOBAttrOp.AttrOp_Value);
        changeAttr((uint)(GOBAttrType.Type_hp_max), m_assist_general_hp, GOBAttrOp.AttrOp_Value);

		// 체력계산
		setAttr((uint)(GOBAttrType.Type_hp), getAttr((uint)GOBAttrType.Type_hp_max, GOBAttrOp.AttrOp_Base), GOBAttrOp.AttrOp_Base);
		setAttr((uint)(GOBAttrType.Type_hp), getAttr((uint)GOBAttrType.Type_hp_max, GOBAttrOp.AttrOp_Value), GOBAttrOp.AttrOp_Value);
		setAttr((uint)(GOBAttrType.Type_hp), getAttr((uint)GOBAttrType.Type_hp_max, GOBAttrOp.AttrOp_Percent), GOBAttrOp.AttrOp_Percent);
		setAttr((uint)(GOBAttrType.Type_hp), getAttr((uint)GOBAttrType.Type_hp_max, GOBAttrOp.Attrop_Current), GOBAttrOp.Attrop_Current);

		// 기력계산
		setAttr((uint)(GOBAttrType.Type_mp), getAttr((uint)GOBAttrType.Type_mp_max, GOBAttrOp.AttrOp_Base), GOBAttrOp.AttrOp_Base);
		setAttr((uint)(GOBAttrType.Type_mp), getAttr((uint)GOBAttrType.Type_mp_max, GOBAttrOp.AttrOp_Value), GOBAttrOp.AttrOp_Value);
		setAttr((uint)(GOBAttrType.Type_mp), getAttr((uint)GOBAttrType.Type_mp_max, GOBAttrOp.AttrOp_Percent), GOBAttrOp.AttrOp_Percent);
		setAttr((uint)(GOBAttrType.Type_mp), getAttr((uint)GOBAttrType.Type_mp_max, GOBAttrOp.Attrop_Current), GOBAttrOp.Attrop_Current);

		// 연계무장에 속성 갱신을 통지한다.
		// 연계무장이나 보좌의 경우 기본속정값 계산을 하는 단계에서 무장의 연계 (부대전투력)을 수정해야 한다.
		if (m_MainGeneral != null && m_MainGeneral.mainGeneral == null)
			m_MainGeneral.updateAttr();
	}

	/// <summary>
	/// Only level and star writes trigger a full recalculation. Any other attribute written during
	/// updateAttr itself must not re-enter it.
	/// </summary>
	private void checkUpdateAttr(uint attrType)
	{
		// 레벨과 장비품 이외를 변경하는 경우는 체크하지 않도록 한다. 
		// 체크하는 경우 성급에 의한 변화처리가 되지 않는다. 
		// 베이스값 계산이 실시되어, 성급에 의한 증가처리가 무시되어 버린다. 
		// 계산순서를 고쳐도 좋지만, 좀더 변경의 영향이 크기 때문에 이것으로 대응한다.
		if (attrType == (uint)GOBAttrType.Type_level ||
			attrType == (uint)GOBAttrType.Type_star)
			updateAttr();
	}

	/// <summary>
	/// 속성 클리어
	/// 레벨, 성급을 제외하고 클리어.
	/// </summary>
	private void clearAttr()
	{
		m_attr.clearAttr();
	}

	/// <summary>
	/// 속성가져오기
	/// </summary>
	/// <param name="attrType"></param>
	/// <returns></returns>
	public int getAttr(uint attrType)
	{
		return m_attr.getAttr(attrType);
	}

	/// <summary>
	/// 속성가져오기
	/// </summary>
	/// <param name="attrType"></param>
	/// <param name="attrOp"></param>
	/// <returns></returns>
	public int getAttr(uint attrType, GOBAttrOp attrOp)
	{
		return m_attr.getAttr(attrType, attrOp);
	}

	/// <summary>
	/// 속성설정
	/// </summary>
	/// <param name="attrType"></param>
	/// <param name="value"></param>
	/// <returns></returns>
	public void setAttr(uint attrType, int value)
	{
		setAttr(attrType, value, GOBAttrOp.AttrOp_Base);
	}
	public void setAttr(uint attrType, int value, GOBAttrOp attrOp)
	{
		m_attr.setAttr(attrOp, attrType, value);
		checkUpdateAttr(attrType);
	}

	/// <summary>
	/// 속성변경
	/// </summary>
	/// <param name="attrType"></param>
	/// <param name="value"></param>
	/// <returns></returns>
	public void changeAttr(uint attrType, int value)
	{
		changeAttr(attrType, value, GOBAttrOp.AttrOp_Base);
	}
	public void changeAttr(uint attrType, int value, GOBAttrOp attrOp)
	{
		m_attr.changeAttr(attrOp, attrType, value);
		checkUpdateAttr(attrType);
	}

	/// <summary>
	/// 레벨
	/// </summary>
	public int level
	{
		get { return getAttr((uint)GOBAttrType.Type_level); }
		set { setAttr((uint)GOBAttrType.Type_level, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 현재체력
	/// </summary>
	public int hp
	{
		get { return getAttr((uint)GOBAttrType.Type_hp); }
		set { setAttr((uint)GOBAttrType.Type_hp, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 최대체력
	/// </summary>
	public int maxHp
	{
		get { return getAttr((uint)GOBAttrType.Type_hp_max); }
		set { setAttr((uint)GOBAttrType.Type_hp_max, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 현재기력
	/// </summary>
	public int mp
	{
		get { return getAttr((uint)GOBAttrType.Type_mp); }
		set { setAttr((uint)GOBAttrType.Type_mp, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 최대기력
	/// </summary>
	public int maxMp
	{
		get { return getAttr((uint)GOBAttrType.Type_mp_max); }
		set { setAttr((uint)GOBAttrType.Type_mp_max, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 공격력
	/// </summary>
	public int atk
	{
		get { return getAttr((uint)GOBAttrType.Type_atk); }
		set { setAttr((uint)GOBAttrType.Type_atk, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 병사수
	/// </summary>
	public int soldierNum
	{
		get { return getAttr((uint)GOBAttrType.Type_leadNum); }
		set { setAttr((uint)GOBAttrType.Type_leadNum, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 최대 병사수(무력 xp로 인해 늘어난 수치를 추가함)
	/// </summary>
	public int maxSoldierNum
	{
		get
		{
			// The larger of the level-based soldier count and the current count is used. For
			// example, level gives 100 and current is 120, so the result is 120.
			int normalSoldierNum = AttrCalculate.getGeneralLevelAttr((uint)GOBAttrType.Type_leadNum, generalInfo, level);
			return Math.Max(normalSoldierNum, soldierNum);
		}
	}

	/// <summary>
	/// 이동속도
	/// </summary>
	public int speed
	{
		get { return getAttr((uint)GOBAttrType.Type_speed); }
		set { setAttr((uint)GOBAttrType.Type_speed, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 성급
	/// </summary>
	public int star
	{
		get { return getAttr((uint)GOBAttrType.Type_star); }
		set { setAttr((uint)GOBAttrType.Type_star, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 성급경험값
	/// </summary>
	public int starExp
	{
		get { return getAttr((uint)GOBAttrType.Type_starExp); }
		set { setAttr((uint)GOBAttrType.Type_starExp, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 경험치
	/// </summary>
	public int Exp
	{
		get { return getAttr((uint)GOBAttrType.Type_exp); }
		set { setAttr((uint)GOBAttrType.Type_exp, value, GOBAttrOp.AttrOp_Base); }
	}

	/// <summary>
	/// 약탈력
	/// </summary>
	public int Exploit
	{
		get { return getAttr((uint)GOBAttrType.Type_exploit); }
		set { setAttr((uint)GOBAttrType.Type_exploit, value, GOBAttrOp.AttrOp_Base); }
	}
	#endregion
}
