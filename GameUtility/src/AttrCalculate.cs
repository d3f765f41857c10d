/*
 * Computes the stats of generals, soldiers, formations and equipment, the hit rate between soldier
 * kinds, and the money a manor yields, by combining static table records with lookups in
 * GameConfig.Instance. General stats build in three layers: the raw table value, then per-level
 * growth capped at level 60, then a star percentage on attack and max HP. Equipment stats follow
 * the same growth pattern and may add a fate bonus from the wearing general. The display helper
 * pairs the current level with the next one, and manor income adds the player's VIP fief bonus
 * from Player.Instance.
 */
using System;
using System.Collections.Generic;

public static class AttrCalculate
{
    /// <summary>
    /// Full base value for a general. It takes the level-grown value from getGeneralLevelAttr and
    /// then applies the star bonus, but only to max HP and attack.
    /// </summary>
    public static int getGeneralBaseAttr(uint attrType, GeneralInfo generalInfo, int lv, int star)
    {
        int baseAttr = getGeneralLevelAttr(attrType, generalInfo, lv);

        //星级附加的加成属性
        if (attrType == (uint)GOBAttrType.Type_hp_max || attrType == (uint)GOBAttrType.Type_atk)
        {
            int addValue = GameConfig.Instance.getStarAttrUp(star);
            // The star bonus is a percent. For example, a bonus of 50 on a grown attack of 200
            // gives 200 * 1.5 = 300, and the float product is truncated back to int.
            baseAttr = (int)(baseAttr * (1.0f + addValue / 100.0f));
        }

        return baseAttr;
    }

    /// <summary>
    /// Raw table value for a general with no growth. Both max HP and current HP read HP, and both
    /// max MP and current MP read MP. Types with no case here, or set to 0, give 0.
    /// </summary>
    public static int getGeneralBaseAttr(uint attrType, GeneralInfo generalInfo)
    {
        int baseAttr = 0;
        switch (attrType)
        {
            case (int)GOBAttrType.Type_atk:
                baseAttr = generalInfo.ATK;
                break;

            case (int)GOBAttrType.Type_hp_max:
            case (int)GOBAttrType.Type_hp:
                baseAttr = generalInfo.HP;
                break;

            case (int)GOBAttrType.Type_mp_max:
            case (int)GOBAttrType.Type_mp:
                baseAttr = generalInfo.MP;
                break;

            case (int)GOBAttrType.Type_excRecover:
                baseAttr = 0;
                break;

            case (int)GOBAttrType.Type_energy_recover:
                baseAttr = generalInfo.EnergyRecover;
                break;

            case (int)GOBAttrType.Type_mpUse:
                baseAttr = 0;
                break;

            case (int)GOBAttrType.Type_leadNum:
                baseAttr = generalInfo.LeadNum;
                break;

            case (int)GOBAttrType.Type_speed:
                baseAttr = generalInfo.Speed;
                break;

            default:
                break;
        }

        return baseAttr;
    }

    public static int getGeneralLevelAttr(uint attrType, GeneralInfo generalInfo, int lv)
    {
        // Levels above 60 count as 60. The growth terms below use (lv - 1), so level 1 adds
        // nothing.
        lv = Math.Min(lv, 60);
        int baseAttr = getGeneralBaseAttr(attrType, generalInfo);

        //武将属性成长
        UpgradeAttrInfo upgradeAttrInfo = GameConfig.Instance.GetUpgradeAttrInfo(generalInfo.ID);
        // When no growth record exists for this general ID, the raw table value is used at every
        // level.
        if (upgradeAttrInfo == null)
        {
            return baseAttr;
        }

        switch (attrType)
        {
            case (int)GOBAttrType.Type_atk:
                // Growth is stored in hundredths per level. For example, ATK growth 150 at level
                // 11 adds 150 * 10 / 100 = 15.
                baseAttr += (int)(upgradeAttrInfo.ATK * (lv - 1) / 100);
                break;

            case (int)GOBAttrType.Type_hp_max:
            case (int)GOBAttrType.Type_hp:
                baseAttr += (int)(upgradeAttrInfo.HP * (lv - 1) / 100);
                break;

            case (int)GOBAttrType.Type_mp_max:
            case (int)GOBAttrType.Type_mp:
                baseAttr += (int)(upgradeAttrInfo.MP * (lv - 1) / 100);
                break;

            case (int)GOBAttrType.Type_excRecover:
                baseAttr = baseAttr;
                break;

            case (int)GOBAttrType.Type_energy_recover:
                // Energy recovery grows by its full table value per level, with no division by
                // 100, unlike attack, HP and MP.
                baseAttr += (int)(upgradeAttrInfo.EnergyRecover * (lv - 1));
                break;

            case (int)GOBAttrType.Type_mpUse:
                baseAttr = baseAttr;
                break;

            case (int)GOBAttrType.Type_leadNum:
                // Lead count also grows by a whole amount per level. Speed, extra recovery and MP
                // use get no growth.
                baseAttr += upgradeAttrInfo.LeadNum * (lv - 1);
                break;

            case (int)GOBAttrType.Type_speed:
                baseAttr = baseAttr;
                break;

            default:
                break;
        }

        return baseAttr;
    }

    /// <summary>
    /// Share of an assist general's stat that passes to the general it supports. A general that is
    /// itself an assist gets 0.
    /// </summary>
    public static int getAssistGeneralAttr(PlayerGeneral general, PlayerGeneral assistGeneral, uint attrType)
    {
        if (general.isAssistGeneral())
        {
            return 0;
        }

        // The share is 10%, or 20% when the two generals are related. For example, an assist
        // attack of 100 gives 10, or 20 when related.
        float oppgColRatio = 0.1f;
        if (general.isRelation(assistGeneral))
        {
            oppgColRatio = 0.2f;
        }

        int baseAttr = assistGeneral.getAttr(attrType);
        int colAttr = (int)(baseAttr * oppgColRatio);
        // The result is at least 1, even when the assist's stat is 0 or the truncated share rounds
        // down to 0.
        int rtnAttr = Math.Max(1, colAttr);

        return rtnAttr;
    }

    /// <summary>
    /// Raw soldier value. Only attack, HP (max and current) and speed are read. Every other type
    /// gives 0.
    /// </summary>
    static int getSoldierBaseAttr(uint attrType, SoldierInfo soldierInfo)
    {
        int baseAttr = 0;
        switch (attrType)
        {
            case (int)GOBAttrType.Type_atk:
                baseAttr = soldierInfo.ATK;
                break;

            case (int)GOBAttrType.Type_hp_max:
            case (int)GOBAttrType.Type_hp:
                baseAttr = soldierInfo.HP;
                break;

            case (int)GOBAttrType.Type_speed:
                baseAttr = soldierInfo.Speed;
                break;
        }

        return baseAttr;
    }

    /// <summary>
    /// Soldier stats at a level, capped at 60. Growth uses the same hundredths-per-level rule as
    /// generals, but only for attack and HP, so speed never grows.
    /// </summary>
    public static int getSoldierLevelAttr(uint attrType, SoldierInfo soldierInfo, int lv)
    {
        lv = Math.Min(lv, 60);
        int baseAttr = getSoldierBaseAttr(attrType, soldierInfo);

        UpgradeAttrInfo upgradeAttrInfo = GameConfig.Instance.GetUpgradeAttrInfo(soldierInfo.ID);
        if (upgradeAttrInfo == null)
        {
            return baseAttr;
        }

        switch (attrType)
        {
            case (int)GOBAttrType.Type_atk:
                baseAttr += (int)(upgradeAttrInfo.ATK * (lv - 1) / 100);
                break;

            case (int)GOBAttrType.Type_hp_max:
            case (int)GOBAttrType.Type_hp:
                baseAttr += (int)(upgradeAttrInfo.HP * (lv - 1) / 100);
                break;

            default:
                break;
        }

        return baseAttr;
    }

    /// <summary>
    /// Bonus a formation gives to one type. Only max HP, attack and speed have bonuses; any other
    /// type gives 0.
    /// </summary>
    static int getFormationAttr(uint attrType, FormationInfo formationInfo)
    {
        int attr = 0;
        switch (attrType)
        {
            case (int)GOBAttrType.Type_hp_max:
                attr = formationInfo.AddHp;
                break;

            case (int)GOBAttrType.Type_atk:
                attr = formationInfo.AddAtk;
                break;

            case (int)GOBAttrType.Type_speed:
                attr = formationInfo.AddSpeed;
                break;
        }

        return attr;
    }

    /// <summary>
    /// Only positive bonuses become entries, so a formation with no bonuses returns an empty
    /// dictionary.
    /// </summary>
    public static Dictionary<uint, int> getFormationAttr(FormationInfo formationInfo)
    {
        Dictionary<uint, int> attrDic = new Dictionary<uint, int>();

        if (formationInfo.AddHp > 0)
        {
            attrDic[(int)GOBAttrType.Type_hp_max] = formationInfo.AddHp;
        }

        if (formationInfo.AddAtk > 0)
        {
            attrDic[(int)GOBAttrType.Type_atk] = formationInfo.AddAtk;
        }

        if (formationInfo.AddSpeed > 0)
        {
            attrDic[(int)GOBAttrType.Type_speed] = formationInfo.AddSpeed;
        }

        return attrDic;
    }

    /// <summary>
    /// Hit rate in percent, 100 by default. The row is looked up by the attacker's soldier ID, and
    /// the column is chosen by the target's soldier type. An attacker with no row, or a target of
    /// another type, keeps 100.
    /// </summary>
    public static int calculateHitRate(SoldierInfo attackerSoldierInfo, SoldierInfo targetSoldierInfo)
    {
        int rate = 100;
        HitModulusInfo hitModulusInfo = GameConfig.Instance.GetHitModulusInfo(attackerSoldierInfo.ID);
        if (hitModulusInfo != null)
        {
            if (targetSoldierInfo.nType == (int)SoldierType.SoldierType_Sword)
            {
                rate = hitModulusInfo.Modulus_Sword;
            }
            else if (targetSoldierInfo.nType == (int)SoldierType.SoldierType_Bow)
            {
                rate = hitModulusInfo.Modulus_Bow;
            }
            else if (targetSoldierInfo.nType == (int)SoldierType.SoldierType_Spear)
            {
                rate = hitModulusInfo.Modulus_Spear;
            } 
            else if (targetSoldierInfo.nType == (int)SoldierType.SoldierType_Mallet)
            {
                rate = hitModulusInfo.Modulus_Mallet;
            }
        }

        return rate;
    }

    public static Dictionary<uint, int> getEquipLevelAttr(EquipInfo equipInfo, int lv)
    {
        return getEquipLevelAttr(equipInfo, lv, null);
    }

    /// <summary>
    /// Equipment stats at a level, capped at 60, keyed by attribute type. Each of the two main
    /// slots and the two extra slots adds an entry only when its type is nonzero. If two slots
    /// share a type, the later slot overwrites the earlier one. With no upgrade record for the
    /// equipment, the result is empty.
    /// </summary>
    public static Dictionary<uint, int> getEquipLevelAttr(EquipInfo equipInfo, int lv, PlayerGeneral playerGeneral)
    {
        lv = Math.Min(lv, 60);

        bool bFateEquip = false;
        if (playerGeneral != null)
        {
            bFateEquip = playerGeneral.isFateEquip(equipInfo.ID);
        }

        int attrValue = 0;
        Dictionary<uint, int> lvAttr = new Dictionary<uint, int>();
        EquipUpgradeInfo equipUpgradeInfo = GameConfig.Instance.GetEquipUpgradeInfo(equipInfo.ID);
        if (equipUpgradeInfo == null)
        {
            return lvAttr;
        }

        //宿命装备加成
        float fateAddRatio = 0.0f;
        // The fate bonus applies only when a general was passed in and reports this equipment as
        // fate equipment. It then comes from the weapon bonus or the mount bonus, whichever ID
        // matches. If neither matches, the ratio stays 0.
        if (bFateEquip && playerGeneral != null)
        {
            if (equipInfo.ID == playerGeneral.generalInfo.FateWeapon)
            {
                fateAddRatio = playerGeneral.generalInfo.FateWeaponBonus / 100.0f;
            }
            else if (equipInfo.ID == playerGeneral.generalInfo.FateMount)
            {
                fateAddRatio = playerGeneral.generalInfo.FateMountBonus / 100.0f;
            }
        }

        //装备属性成长
        if (equipInfo.Attr1 != 0)
        {
            // Integer growth in hundredths per level, then the fate bonus, truncated. For example,
            // with a base of 50, growth of 250 and level 5, the value is 50 + 250 * 4 / 100 = 60.
            // A 20% fate bonus then makes it 72.
            attrValue = equipInfo.Num1attr1 + equipUpgradeInfo.Num1attrup1 * (lv - 1) / 100;
            if (bFateEquip)
            {
                attrValue += (int)(attrValue * fateAddRatio);
            }

            lvAttr[(uint)equipInfo.Attr1] = attrValue;
        }

        if (equipInfo.Attr2 != 0)
        {
            attrValue = equipInfo.Num2attr2 + equipUpgradeInfo.Num2attrup2 * (lv - 1) / 100;
            if (bFateEquip)
            {
                attrValue += (int)(attrValue * fateAddRatio);
            }

            lvAttr[(uint)equipInfo.Attr2] = attrValue;
        }

        if (equipInfo.Addattr1 != 0)
        {
            attrValue = equipInfo.Num1Addattr1 + equipUpgradeInfo.Num1Addattrup1 * (lv - 1) / 100;
            if (bFateEquip)
            {
                attrValue += (int)(attrValue * fateAddRatio);
            }

            lvAttr[(uint)equipInfo.Addattr1] = attrValue;
        }

        if (equipInfo.Addattr2 != 0)
        {
            attrValue = equipInfo.Num2Addattr2 + equipUpgradeInfo.Num2Addattrup2 * (lv - 1) / 100;
            if (bFateEquip)
            {
                attrValue += (int)(attrValue * fateAddRatio);
            }

            lvAttr[(uint)equipInfo.Addattr2] = attrValue;
        }

        return lvAttr;
    }

    public static Dictionary<uint, string> getEquipUpgradeAttr(EquipInfo equipInfo, int lv)
    {
        return getEquipUpgradeAttr(equipInfo, lv, null);
    }

    /// <summary>
    /// Display strings in the form "current-next" for each attribute, for example "60-62". At level
    /// 60 or above, the next level is capped to the same value, so both halves match.
    /// </summary>
    public static Dictionary<uint, string> getEquipUpgradeAttr(EquipInfo equipInfo, int lv, PlayerGeneral playerGeneral)
    {
        Dictionary<uint, string> rtnDic = new Dictionary<uint, string>();
        Dictionary<uint, int> curAttr = getEquipLevelAttr(equipInfo, lv, playerGeneral);
        Dictionary<uint, int> nextLvAttr = getEquipLevelAttr(equipInfo, lv + 1, playerGeneral);
        EquipUpgradeInfo equipUpgradeInfo = GameConfig.Instance.GetEquipUpgradeInfo(equipInfo.ID);

        if (curAttr == null)
        {
            return rtnDic;
        }

        // When the next level has a different number of entries, the current values are reused,
        // giving strings like "60-60". The next loop can then look up each key already written.
        if (nextLvAttr == null || nextLvAttr.Count != curAttr.Count)
        {
            nextLvAttr = curAttr;
        }

        foreach (KeyValuePair<uint, int> kvpair in curAttr)
        {
            rtnDic[kvpair.Key] = string.Format("{0:d}", kvpair.Value);
        }

        foreach (KeyValuePair<uint, int> kvpair in nextLvAttr)
        {
            string oldStr = rtnDic[kvpair.Key];
            rtnDic[kvpair.Key] = string.Format("{0}-{1:d}", oldStr, kvpair.Value);
        }

        return rtnDic;
    }

    /// <summary>
    /// Extension method giving the money a manor yields over a number of minutes at a given level.
    /// A level of 0 or below yields nothing.
    /// </summary>
    public static int getManorYieldMoney(this ManorInfo manorInfo, int lv, int minute)
    {
        if (lv <= 0)
        {
            return 0;
        }

        ManorInfo useManorInfo = manorInfo;
        // When the requested level differs from this record's level, the config record for the
        // same building at that level is used instead.
        if (manorInfo.Lv != lv)
        {
            useManorInfo = GameConfig.Instance.GetManorInfo(manorInfo.BuildID, lv);
        }

        int yieldMoney = useManorInfo.YieldMoney * minute;
        // The VIP fief income is a percent added on top and then truncated. For example, a yield
        // of 5 per minute over 60 minutes gives 300, and a 10% bonus adds 30, for 330.
        yieldMoney += (int)(yieldMoney * Player.Instance.vip.VIPCusInfo.FiefIncome / 100.0f);

        return yieldMoney;
    }

    public static int getManorHourYieldMoney(this ManorInfo manorInfo, int lv)
    {
        return getManorYieldMoney(manorInfo, lv, 60);
    }

    public static int getManorMaxYieldMoney(this ManorInfo manorInfo, int lv)
    {
        // The maximum uses 60 minutes times MAX_MANOR_YIELD_TIME, so that constant counts hours
        // here.
        return getManorYieldMoney(manorInfo, lv, 60 * AttrDefine.MAX_MANOR_YIELD_TIME);
    }
}
