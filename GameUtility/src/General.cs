using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 武将对象类: the general on the battlefield, set from its tables (setGeneral) and then from its
/// BattleGeneral (updateGeneral).
/// </summary>
public class General : MovableObject
{
    int m_iGeneralID;
    GeneralInfo m_pGeneralInfo;
    BattleGeneral m_pBattleGeneral;
    int m_iSoldierNum;
    bool m_bReinforcements;
    float m_fEnergy;
    Dictionary<int, skillcd> m_SkillCDs = new Dictionary<int, skillcd>();

    public override void Init()
    {
        base.Init();
        m_gobPhysics = new AssaultPhysics(this);
        m_gobPhysics.Init();
    }

    public static General Create()
    {
        GameObject obj = GameObj.CreateObject("Character/general");
        if (obj != null)
        {
            return obj.GetComponent<General>();
        }
        return null;
    }

    public static General CreateCeneral(int camp)
    {
        General general = Create();
        if (general != null)
        {
            general.setCamp((uint)camp);
        }
        return general;
    }

    public override bool isGeneral() { return true; }
    public override bool isReinGeneral() { return m_bReinforcements; }
    public override int getID() { return m_iGeneralID; }
    public GeneralInfo getGeneralInfo() { return m_pGeneralInfo; }

    public bool reinforcements
    {
        get { return m_bReinforcements; }
        set { m_bReinforcements = value; }
    }

    /// <summary>
    /// Soldiers the general leads; GOBManager counts it down as they die.
    /// </summary>
    public int soldierNum
    {
        get { return m_iSoldierNum; }
        set { m_iSoldierNum = value; }
    }

    /// <summary>
    /// Returns false and leaves the general unchanged when the id has no config. Attributes come
    /// from the table at the given level and star, attacks from the level's attack ids.
    /// </summary>
    public bool setGeneral(int id, int lv, int star)
    {
        GeneralInfo info = GameConfig.Instance.GetGeneralInfo(id);
        if (info == null)
            return false;

        m_pGeneralInfo = info;
        m_iGeneralID = id;
        setLevel(lv);
        setStar(star);
        setName(info.Name);
        setPart(GOBDefine.GOBPart.GOBPart_body, info.Image);
        setPart(GOBDefine.GOBPart.GOBPart_weapon, info.WeaponImage);
        setPart(GOBDefine.GOBPart.GOBPart_mount, info.MountImage);

        uint[] types = { GOBAttrType.Type_atk, GOBAttrType.Type_hp_max, GOBAttrType.Type_mp_max, GOBAttrType.Type_speed, GOBAttrType.Type_leadNum, GOBAttrType.Type_energy_recover };
        foreach (uint type in types)
        {
            setAttr(type, AttrCalculate.getGeneralBaseAttr(type, info, lv, star), GOBAttrOp.AttrOp_Base);
        }
        setAttr(GOBAttrType.Type_hp, getAttr(GOBAttrType.Type_hp_max), GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_mp, getAttr(GOBAttrType.Type_mp_max), GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_leadNum_max, getAttr(GOBAttrType.Type_leadNum), GOBAttrOp.AttrOp_Base);
        m_iSoldierNum = getAttr(GOBAttrType.Type_leadNum);

        m_spells.Clear();
        for (int i = 0; i < info.Attacks.Length; i++)
        {
            m_spells[attack_index_s + 1 + i] = skill_info.create(GameConfig.Instance.getAttackID(info.Attacks[i], lv));
        }
        skill_info[] skills = new skill_info[info.Skills.Length];
        for (int i = 0; i < info.Skills.Length; i++)
        {
            skills[i] = skill_info.create(info.Skills[i]);
        }
        setSkills(skills);
        return true;
    }

    /// <summary>
    /// Takes the battle values of the general's profile: attributes with equipment, formation and
    /// assistants, the learned skills, corps and formation.
    /// </summary>
    public void updateGeneral(BattleGeneral battleGeneral)
    {
        m_pBattleGeneral = battleGeneral;
        setAttr(GOBAttrType.Type_atk, battleGeneral.atk, GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_hp_max, battleGeneral.maxHp, GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_hp, battleGeneral.hp, GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_mp_max, battleGeneral.maxMp, GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_mp, battleGeneral.mp, GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_leadNum, battleGeneral.soldierNum, GOBAttrOp.AttrOp_Base);
        setAttr(GOBAttrType.Type_leadNum_max, battleGeneral.maxSoldierNum, GOBAttrOp.AttrOp_Base);
        setSpeed(battleGeneral.speed);
        m_iSoldierNum = battleGeneral.soldierNum;
        setSkills(battleGeneral.getSkills());
    }

    /// <summary>
    /// Skills take the slots after skill_index_s in list order; each keeps the cooldown configured
    /// for its skill group.
    /// </summary>
    void setSkills(skill_info[] skills)
    {
        m_SkillCDs.Clear();
        for (int i = 0; i < ConfigDefine.Skill_Num; i++)
        {
            skill_info skill = i < skills.Length ? skills[i] : null;
            m_spells[skill_index_s + 1 + i] = skill;
            if (skill != null)
            {
                m_SkillCDs[skill.id] = new skillcd(skill.id, getSkillCoolTime(skill.id), 0);
            }
        }
    }

    // The table gives milliseconds, as for the lock, cast and attack times.
    float getSkillCoolTime(int skillID)
    {
        for (int i = 0; i < m_pGeneralInfo.Skills.Length; i++)
        {
            if (GameConfig.Instance.isSameSkill(m_pGeneralInfo.Skills[i], skillID))
                return m_pGeneralInfo.SkillsCoolTime[i] / 1000f;
        }
        return 0;
    }

    corps_info getCorpsInfo()
    {
        if (m_pBattleGeneral != null && m_pBattleGeneral.corps != null)
            return m_pBattleGeneral.corps;
        return corps_info.create(m_pGeneralInfo.Corps, m_pGeneralInfo.CorpsLv);
    }

    public int getCorps()
    {
        return getCorpsInfo().id;
    }

    /// <summary>
    /// 0 means no formation.
    /// </summary>
    public int getFormation()
    {
        if (m_pBattleGeneral == null)
            return m_pGeneralInfo.Formation;
        formation_info formation = m_pBattleGeneral.formations;
        return formation == null ? 0 : formation.id;
    }

    /// <summary>
    /// Takes back the bonuses that the formation added to the attributes, as when the enemy's
    /// formation counters it.
    /// </summary>
    public void removeFormationAttrs()
    {
        FormationInfo info = GameConfig.Instance.GetFormationInfo(getFormation());
        if (info == null)
            return;

        foreach (KeyValuePair<uint, int> pair in AttrCalculate.getFormationAttr(info))
        {
            changeAttr(pair.Key, -pair.Value, GOBAttrOp.AttrOp_Base);
            if (pair.Key == GOBAttrType.Type_hp_max)
                changeAttr(GOBAttrType.Type_hp, -pair.Value, GOBAttrOp.AttrOp_Base);
        }
    }

    public bool isFataSkill(int skillID)
    {
        return m_pGeneralInfo != null && m_pGeneralInfo.Skills[2] == skillID;
    }

    public bool isFateEquipByPos(EquipPos pos)
    {
        if (m_pGeneralInfo == null || m_pBattleGeneral == null)
            return false;

        int fateEquipID = 0;
        if (pos == EquipPos.EquipPos_Weapon)
            fateEquipID = m_pGeneralInfo.FateWeapon;
        else if (pos == EquipPos.EquipPos_Mount)
            fateEquipID = m_pGeneralInfo.FateMount;

        equip_info equip = m_pBattleGeneral.getEquip(pos);
        return fateEquipID > 0 && equip != null && equip.id == fateEquipID;
    }

    /// <summary>
    /// PVE: the general stands at its formation's place and its soldiers fill the five blocks of
    /// the formation, one block after the other in turn.
    /// </summary>
    public void startPlayed_PVE()
    {
        bool bRight = getCamp() == GOBDefine.CAMP_Enemy;
        setDirection(bRight ? GOBDefine.OBJ_DIR_LEFT : GOBDefine.OBJ_DIR_RIGHT);

        MapStage stage = SceneManager.Instance.getMapStage();
        FormationInfo info = GameConfig.Instance.GetFormationInfo(getFormation());
        if (stage != null && info != null)
        {
            MapStage.Point2 pos = stage.getGeneralBirthPos(new MapStage.Point2(info.GeneralposX, info.GeneralposY), bRight);
            setPosition(pos.x, pos.y);
        }
        GOBManager.Instance.addGeneral(this, true);

        if (stage == null || info == null)
            return;

        int blocks = info.FormationPosX.Length;
        int count = Mathf.Min(m_iSoldierNum, blocks * MapStage.formation_size_x * MapStage.formation_size_y);
        for (int i = 0; i < count; i++)
        {
            Soldier soldier = createSoldier();
            if (soldier == null)
                break;

            MapStage.Point2 block = new MapStage.Point2(info.FormationPosX[i % blocks], info.FormationPosY[i % blocks]);
            MapStage.Point2 pos = stage.getSoldierBirthPos(block, i / blocks + 1, bRight);
            soldier.setPosition(pos.x, pos.y);
            GOBManager.Instance.addSoldier(soldier);
        }
    }

    /// <summary>
    /// PVP: the generals of a side queue one grid behind the other by index and fight without
    /// soldiers; GOBManager sends them in one at a time.
    /// </summary>
    public void startPlayed_PVP(int index)
    {
        bool bRight = getCamp() == GOBDefine.CAMP_Enemy;
        setDirection(bRight ? GOBDefine.OBJ_DIR_LEFT : GOBDefine.OBJ_DIR_RIGHT);

        MapStage stage = SceneManager.Instance.getMapStage();
        FormationInfo info = GameConfig.Instance.GetFormationInfo(getFormation());
        if (stage != null && info != null)
        {
            MapStage.Point2 pos = stage.getGeneralBirthPos(new MapStage.Point2(info.GeneralposX - index, info.GeneralposY), bRight);
            setPosition(pos.x, pos.y);
        }
        GOBManager.Instance.addGeneral(this, true);
    }

    /// <summary>
    /// New soldiers of the general's corps, laid out around pos in the formation's 5x5 spiral.
    /// </summary>
    public List<MovableObject> addSoldier(int num, Vector3 pos)
    {
        List<MovableObject> list = new List<MovableObject>();
        int size = MapStage.formation_size_x * MapStage.formation_size_y;
        for (int i = 0; i < num; i++)
        {
            Soldier soldier = createSoldier();
            if (soldier == null)
                break;

            int cell = System.Array.IndexOf(MapStage.formation_char_index, i % size + 1);
            soldier.setPosition(pos.x + (cell % MapStage.formation_size_x - 2) * MapStage.MAP_GRID_SX, pos.y, pos.z + (cell / MapStage.formation_size_x - 2) * MapStage.MAP_GRID_SY);
            GOBManager.Instance.addSoldier(soldier);
            list.Add(soldier);
        }
        m_iSoldierNum += list.Count;
        return list;
    }

    Soldier createSoldier()
    {
        Soldier soldier = Soldier.Create();
        if (soldier == null)
            return null;

        corps_info corps = getCorpsInfo();
        soldier.setGUID(Counter.NEW_OBJ_GUID());
        soldier.setCamp(getCamp());
        soldier.setSoldier(corps.id, corps.lv);
        soldier.setDirection(getDirection());
        return soldier;
    }

    // 士兵前进
    public void Soldier_Forward()
    {
        setSoldierBattleState(GOBDefine.BATTLE_STATE_MoveForward);
    }

    // 武将前进
    public void General_Forward()
    {
        setBattleState(GOBDefine.BATTLE_STATE_MoveForward);
    }

    // 士兵突击
    public void Soldier_Assault()
    {
        setSoldierBattleState(GOBDefine.BATTLE_STATE_MoveAssault);
    }

    /// <summary>
    /// Uses skill slot index (1 to 3) on the target its skill looks for.
    /// </summary>
    public bool _useSkill(int index)
    {
        return UseSkill(index, searchSkillIndexTarget(index));
    }

    public void _useSkillID(int skillID)
    {
        Use_Skill(skillID, searchSkillTarget(skillID));
    }

    public void SkillCD(int skillID)
    {
        if (m_SkillCDs.ContainsKey(skillID))
            m_SkillCDs[skillID].resetcd();
    }

    public void ClearSkillCD()
    {
        foreach (skillcd cd in m_SkillCDs.Values)
        {
            cd.cdTime = 0;
        }
    }

    /// <summary>
    /// Seconds until the skill is ready; 0 for a skill without cooldown.
    /// </summary>
    public float GetSkillCDRecoverTime(int skillID)
    {
        return m_SkillCDs.ContainsKey(skillID) ? m_SkillCDs[skillID].cdTime : 0f;
    }

    public float GetSkillCDRecoverRate(int skillID)
    {
        return m_SkillCDs.ContainsKey(skillID) ? m_SkillCDs[skillID].recoverRate() : 1f;
    }

    public void ConsumeEnergy()
    {
        m_fEnergy = 0;
        setAttr(GOBAttrType.Type_energy, 0, GOBAttrOp.Attrop_Current);
    }

    /// <summary>
    /// How full the energy is, 0 to 1.
    /// </summary>
    public float getEnergyRecoverRate()
    {
        return getAttr(GOBAttrType.Type_energy) >= 1 ? 1f : m_fEnergy;
    }

    /// <summary>
    /// In PVP nobody presses the skill buttons, so the general uses the first active skill that is
    /// ready and has a target.
    /// </summary>
    public void OnAIProcess()
    {
        if (BattleManager.Instance.getBattleMode() != BattleMode.BattleMode_PVP || !isCanControl() || isAttacking())
            return;

        for (int i = 1; i <= ConfigDefine.Skill_Num; i++)
        {
            skill_info skill = getSkill(skill_index_s + i);
            if (skill != null && skill.skillInfo != null && !skill.skillInfo.isPassivitySkill() && isCanUseSkill(i, true))
            {
                _useSkill(i);
                return;
            }
        }
    }

    public override void doUpdate()
    {
        base.doUpdate();

        foreach (skillcd cd in m_SkillCDs.Values)
        {
            cd.update();
        }

        if (getAttr(GOBAttrType.Type_energy) < 1)
        {
            m_fEnergy += getAttr(GOBAttrType.Type_energy_recover) / 100f * Time.deltaTime;
            if (m_fEnergy >= 1)
            {
                m_fEnergy = 0;
                setAttr(GOBAttrType.Type_energy, 1, GOBAttrOp.Attrop_Current);
            }
        }
    }
} // END OF CLASS.
