/*
 * Resolves and applies skills in battle. An instance holds one owner plus a pending skill and
 * target. setSkill stores the pair, and cast_spell applies it through the static overload and then
 * calls endSkill. endSkill clears the skill and, for a general's active skill, moves the battle
 * from the skill sub-state back to normal battle. The static cast_spell collects targets with
 * getTargets, rolls hits for attack skills and runs the skill's effects through EffectManager. It
 * then plays hurt, damage or death feedback by comparing each target's HP before and after.
 * calculateHitRate picks a per-attacker modulus from config by target kind, and isHit rolls
 * against it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillProxy
{
    /// <summary>
    /// Fixed at construction. endSkill only changes the battle state when this owner is a general.
    /// </summary>
    private MovableObject m_pOwner                  = null;
    private MovableObject m_pTarget                 = null;
    /// <summary>
    /// Null when no skill is pending, and the parameterless cast_spell then does nothing.
    /// </summary>
    private SkillInfo     m_pCurSkillInfo           = null;

    public SkillProxy(MovableObject owner)
    {
        m_pOwner                    = owner;
        m_pTarget                   = null;
        m_pCurSkillInfo             = null;
    }

    public SkillInfo getSkillInfo()
    {
        return m_pCurSkillInfo;
    }

    /// <summary>
    /// endSkill must run before the fields are cleared, because it reads the current skill to
    /// decide whether to leave the skill sub-state.
    /// </summary>
    public void reset()
    {
        endSkill();
        
        m_pTarget                   = null;
        m_pCurSkillInfo             = null;
    }

    /// <summary>
    /// Only stores the pair; nothing is cast until cast_spell. The target is used only by the
    /// displacement branch, which searches for one when it is null. All other effects act on the
    /// list from getTargets.
    /// </summary>
    public void setSkill(SkillInfo info, MovableObject target)
    {
        m_pCurSkillInfo             = info;
        m_pTarget                   = target;
    }
    /// <summary>
    /// The skill sub-state is left only for a general casting a Type_Skill while that sub-state is
    /// current. Any other owner or skill type just drops the skill.
    /// </summary>
    public void endSkill()
    {
        if (m_pOwner != null)
        {
            if (m_pOwner.isGeneral())
            {
                if (m_pCurSkillInfo != null)
                {
                    if (m_pCurSkillInfo.nSkillType == (int) SkillType.Type_Skill)
                    {
                        if (BattleManager.Instance.currSubBattleState == SubBattleState.SubBattleState_Skill)
                        {
                            BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Battle;
                        }
                    }
                }
            }
        }
        
        m_pCurSkillInfo = null;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the roll is 1 to 99 and the
    /// attack misses only when the rate is below the roll. A rate of 99 or more always hits, 0
    /// always misses, and 50 hits on rolls 1 to 50, which is 50 of 99.
    /// </summary>
    public static bool isHit(MovableObject attacker, MovableObject target)
    {
        int nHitRate = calculateHitRate(attacker, target);

        if (nHitRate < Random.Range(1, 100))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns 100 when the attacker's ID has no HitModulusInfo, or when the target is neither a
    /// general nor a soldier of the four listed corps. Generals use Modulus_General, and soldiers
    /// use the column for their corps.
    /// </summary>
    public static int calculateHitRate(MovableObject attacker, MovableObject target)
    {
        int nModulus = 100;
        HitModulusInfo hitModulusInfo = GameConfig.Instance.GetHitModulusInfo(attacker.getID());
        if (hitModulusInfo != null)
        {
            if (target.isGeneral())
            {
                nModulus = hitModulusInfo.Modulus_General;
            }
            else if (target.isSoldier())
            {
                Soldier cardinfo = (Soldier)(object)target;
                if (cardinfo.GetCorps() == (int) SoldierType.SoldierType_Sword)
                {
                    nModulus = hitModulusInfo.Modulus_Sword;
                }
                else if (cardinfo.GetCorps() == (int) SoldierType.SoldierType_Bow)
                {
                    nModulus = hitModulusInfo.Modulus_Bow;
                }
                else if (cardinfo.GetCorps() == (int) SoldierType.SoldierType_Spear)
                {
                    nModulus = hitModulusInfo.Modulus_Spear;
                }
                else if (cardinfo.GetCorps() == (int) SoldierType.SoldierType_Mallet)
                {
                    nModulus = hitModulusInfo.Modulus_Mallet;
                }
            }
        }

        return nModulus;
    }

    /// <summary>
    /// The same lookup for two soldier configs. There is no general column here, so a target type
    /// outside the four corps keeps 100.
    /// </summary>
    public static int calculateHitRate(SoldierInfo attackInfo, SoldierInfo targetInfo)
    {
        int nModulus = 100;
        HitModulusInfo hitModulusInfo = GameConfig.Instance.GetHitModulusInfo(attackInfo.ID);
        if (hitModulusInfo != null)
        {
            if (targetInfo.nType == (int) SoldierType.SoldierType_Sword)
            {
                nModulus = hitModulusInfo.Modulus_Sword;
            }
            else if (targetInfo.nType == (int) SoldierType.SoldierType_Bow)
            {
                nModulus = hitModulusInfo.Modulus_Bow;
            }
            else if (targetInfo.nType == (int) SoldierType.SoldierType_Spear)
            {
                nModulus = hitModulusInfo.Modulus_Spear;
            }
            else if (targetInfo.nType == (int) SoldierType.SoldierType_Mallet)
            {
                nModulus = hitModulusInfo.Modulus_Mallet;
            }
        }

        return nModulus;
    }

    /// <summary>
    /// The skill is ended right after casting, so each setSkill is used by exactly one cast.
    /// </summary>
    public void cast_spell()
    {
        if (m_pCurSkillInfo == null)
        {
            return;
        }

        cast_spell(m_pCurSkillInfo, m_pOwner, m_pTarget);
        endSkill();
    }

    public static void cast_spell(SkillInfo skillInfo, MovableObject pOwner, MovableObject pTarget)
    {
        // Nothing is applied once the battle state reaches Completed or any later value in the
        // enum.
        if (BattleManager.Instance.currBattleState >= BattleState.BattleState_Completed)
        {
            return;
        }

        if (skillInfo == null)
        {
            return;
        }

        // Displacement runs once, before the per-target loop, on the given target or on one
        // searched from the owner. The loop below skips this effect type, so it is not applied a
        // second time.
        if (skillInfo.Effect_Type == (uint) EffectType.Type_Displacement)
        {
            if (pTarget == null)
            {
                pTarget = pOwner.searchSkillTarget(skillInfo, true);
            }

            SkillEffect effect = new SkillEffect();

            effect.effectType   = (EffectType)skillInfo.Effect_Type;
            effect.effectParams = skillInfo.EffectParams;
            effect.pOwner       = pOwner;
            effect.pTarget      = pTarget;
            EffectManager.Instance.ExecEffect(effect);
        }

        // A Type_Null skill returns here when isExistEffect reports false. Otherwise it continues,
        // and only its Effects array is applied.
        if (skillInfo.Effect_Type == (uint) EffectType.Type_Null)
        {
            if (!skillInfo.isExistEffect())
            {
                return;
            }
        }

        int nHP = 0;
        int nNewHP = 0;

        MovableObject ptemp = null;
        // Targets come from getTargets, not from pTarget.
        List<MovableObject> listTargets = getTargets(skillInfo, pOwner);

        for (int i = 0; i < listTargets.Count; i++)
        {
            ptemp = listTargets[i];

            // Only Type_Attack skills can miss. In simulation, the roll comes from BattleSimulator
            // after SwitchAttacker, and a value above the rate misses. Otherwise isHit rolls with
            // Unity's Random.
            if (skillInfo.nSkillType == (int) SkillType.Type_Attack)
            {
                if (BattleManager.Instance.battleSimulation == true)
                {
                    //模拟
                    BattleSimulator.Instance.SwitchAttacker();

                    int nHitRate = calculateHitRate(pOwner, ptemp);
                    int nRandom = BattleSimulator.Instance.GetRandom();

                    if (nRandom > nHitRate)
                    {
                        continue;
                    }
                }
                else
                {
                    //正常
                    if (isHit(pOwner, ptemp) == false)
                    {
                        continue;
                    }
                }
            }

            // HP is read before and after all effects, so the feedback below depends on the actual
            // change, whatever the effects did.
            nHP = ptemp.getAttr((int) GOBAttrType.Type_hp);

            if (skillInfo.Effect_Type != (uint) EffectType.Type_Null)
            {
                if (skillInfo.Effect_Type != (uint) EffectType.Type_Displacement)
                {
                    SkillEffect effect_0 = new SkillEffect();
                    effect_0.effectType       = (EffectType) skillInfo.Effect_Type;
                    effect_0.effectParams     = skillInfo.EffectParams;

                    effect_0.pOwner           = pOwner;
                    effect_0.pTarget          = ptemp;
                    EffectManager.Instance.ExecEffect(effect_0);
                }
            }

            // Null entries and entries with Effect_Type 0 are skipped. The rest run on this target
            // in array order.
            for (int j = 0; j < skillInfo.Effects.Length; j++)
            {
                EffectInfo effectInfo = skillInfo.Effects[j];
                if (effectInfo == null)
                {
                    continue;
                }

                if (effectInfo.Effect_Type == 0)
                {
                    continue;
                }

                SkillEffect effect = new SkillEffect();
                effect.setEffect(pOwner, ptemp, effectInfo);

                EffectManager.Instance.ExecEffect(effect);
            }

            nNewHP = ptemp.getAttr((int) GOBAttrType.Type_hp);

            // If no HP was lost and the target is alive, only the hurt fx and sound play, and only
            // when the skill has no hurt effect of its own. No attacker, damage number or
            // animation is set. A heal from 40 to 60 lands here.
            if (nHP <= nNewHP && nNewHP > 0)
            {
                if (skillInfo.isExistHurtEffect() == false)
                {
                    ptemp.PlayFx(skillInfo.Hurt_Fx, false);
                    ptemp.PlaySound(skillInfo.Hurt_Sound, false);
                }

                continue;
            }

            // A target hit by its own skill does not record itself as the attacker.
            if (ptemp != pOwner)
            {
                ptemp.setAttacker(pOwner);
            }

            //特效
            ptemp.PlayFx(skillInfo.Hurt_Fx, false);

            //声音
            ptemp.PlaySound(skillInfo.Hurt_Sound, false);

            // Damage numbers always show when a general is on either side. Soldier-on-soldier
            // numbers go through FXObject.CheckFXPlayTime with the value 8, which can suppress
            // them. The number is the HP drop, so 120 to 85 shows 35.
            if (ptemp.isGeneral() || pOwner.isGeneral())
            {
                ptemp.PlayDamageFx((int) HurtFxType.HurtFxType_Skill, nHP - nNewHP);
            }
            else
            {
                if (FXObject.CheckFXPlayTime((int) HurtFxType.HurtFxType_Skill, 8))
                {
                    ptemp.PlayDamageFx((int) HurtFxType.HurtFxType_Skill, nHP - nNewHP);
                }
            }

            // At 0 HP or below, the target enters the death action. A general gets a block of 0.0;
            // for a soldier, both the target and the owner get 0.15.
            if (nNewHP <= 0)
            {
                ptemp.checkBreak();
                ptemp.setAction(GOBDefine.OBJ_ACTION_DEATH);
                if (ptemp.isGeneral())
                {
                    ptemp.BlockAnim(0.0f);
                }
                else
                {
                    ptemp.BlockAnim(0.15f);
                    pOwner.BlockAnim(0.15f);
                }

                continue;
            }

            // A surviving target plays the hurt animation only if isPlayHurtAni allows it and the
            // skill's Hurt_Ani is above 0.
            if (nNewHP < nHP)
            {
                if (ptemp.isPlayHurtAni() == true)
                {
                    if (skillInfo.Hurt_Ani > 0)
                    {
                        ptemp.checkBreak();
                        ptemp.setNextAnim(skillInfo.Hurt_Ani);
                        ptemp.setAction(GOBDefine.OBJ_ACTION_DAMAGE);
                        ptemp.BlockAnim(0.15f);
                        pOwner.BlockAnim(0.15f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns an empty list for a null skill or when there is no map stage.
    /// </summary>
    public static List<MovableObject> getTargets(SkillInfo skillInfo, MovableObject pOwner)
    {
        MovableObject ptemp                 = null;

        List<MovableObject> listTargets     = new List<MovableObject>();

        if (skillInfo == null)
        {
            return listTargets;
        }

        MapStage mapStage = SceneManager.Instance.getMapStage();
        if (mapStage == null)
        {
            return listTargets;
        }

        List<MovableObject> listPos = new List<MovableObject>();

        // With RangeX of -1 no grid is scanned. Targets are taken from the flags alone, in the
        // order self, friendly soldiers, enemy general, enemy soldiers.
        if (skillInfo.RangeX == -1)
        {
            if ((skillInfo.nTargetType & (uint) TargetType.TargetType_Self) != 0)
            {
                listTargets.Add(pOwner);
            }

            if ((skillInfo.nTargetType & (uint) TargetType.TargetType_SelfNpc) != 0)
            {
                List<MovableObject> listFriendSoldier = GOBManager.Instance.getSoldierList(pOwner);

                listTargets.AddRange(listFriendSoldier);
            }

            if ((skillInfo.nTargetType & (uint) TargetType.TargetType_Enemy) != 0)
            {
                MovableObject pGeneral = GOBManager.Instance.getEnemyPlayer(pOwner);
                // Here the enemy general is skipped while it is casting, for normal attacks, or
                // while isShenDun is true. The grid branch instead accepts a normal attack against
                // it even then.
                if (pGeneral != null && pGeneral.isSkillCasting() == false && skillInfo.isNormalAttack() == false && pGeneral.buffProxy.isShenDun() == false)
                {
                    listTargets.Add(pGeneral);
                }
            }

            if ((skillInfo.nTargetType & (uint) TargetType.TargetType_EnemyNpc) != 0)
            {
                List<MovableObject> listEnemySoldier = GOBManager.Instance.getEnemySoldierList(pOwner);

                listTargets.AddRange(listEnemySoldier);
            }
        }
        else
        {
            int nLocalRow           = 0;
            int nLocalCol           = 0;
            MapStage.Point2 grid    = pOwner.getGrid();
            MapStage.Point2 pos;

            pos                     = new MapStage.Point2();

            // Scans a (RangeX+1) by (RangeY+1) block of cells starting at the owner's cell. Rows
            // step along x in the facing direction, reversed when the owner is a general and the
            // skill's ID equals getSkillID(2). Columns alternate on y: j = 1, 2, 3, 4 give offsets
            // -1, +1, -2, +2.
            for (int i = 0; i <= skillInfo.RangeX; i++)
            {
                for (int j = 0; j <= skillInfo.RangeY; j++)
                {
                    if (pOwner.getDirection() == GOBDefine.OBJ_DIR_LEFT)
                    {
                        nLocalRow = -i;
                    }
                    else
                    {
                        nLocalRow = i;
                    }
                    nLocalCol = j;

                    if (pOwner.isGeneral())
                    {
                        if (skillInfo.ID == pOwner.getSkillID(2))
                        {
                            nLocalRow = -nLocalRow;
                        }
                    }

                    pos.x = grid.x + nLocalRow;

                    if (nLocalCol % 2 != 0)
                    {
                        pos.y = grid.y - (nLocalCol / 2 + nLocalCol % 2);
                    }
                    else
                    {
                        pos.y = grid.y + (nLocalCol / 2 + nLocalCol % 2);
                    }

                    // Occupied cells holding a living object are collected first and filtered by
                    // target flags afterwards.
                    ptemp = mapStage.getGridObj(pos);
                    if (ptemp != null && ptemp.isDeath() == false)
                    {
                        listPos.Add(ptemp);
                    }
                }
            }

            // Each candidate is tested against every flag, and any matching flag adds it. Objects
            // for which isReinGeneral is true are never targeted here.
            for (int i = 0; i < listPos.Count; i++)
            {
                ptemp = listPos[i];
                if (ptemp != null && ptemp.isDeath() == false)
                {
                    if(ptemp.isReinGeneral()==true)
                        continue;

                    bool bAdd = false;

                    if ((skillInfo.nTargetType & (uint) TargetType.TargetType_Self) != 0)
                    {
                        if (ptemp == pOwner)
                        {
                            bAdd = true;
                        }
                    }

                    if ((skillInfo.nTargetType & (uint) TargetType.TargetType_SelfNpc) != 0)
                    {
                        if (ptemp != pOwner)
                        {
                            if (ptemp.getCamp() == pOwner.getCamp())
                            {
                                bAdd = true;
                            }
                        }
                    }

                    if ((skillInfo.nTargetType & (uint) TargetType.TargetType_Enemy) != 0)
                    {
                        MovableObject pGeneral = GOBManager.Instance.getEnemyPlayer(pOwner);
                        if (pGeneral != null)
                        {
                            if (ptemp == pGeneral)
                            {
                                if (skillInfo.isNormalAttack() || pGeneral.buffProxy.isShenDun() == false)
                                {
                                    bAdd = true;
                                }
                            }
                        }
                    }

                    if ((skillInfo.nTargetType & (uint) TargetType.TargetType_EnemyNpc) != 0)
                    {
                        // The enemy-soldier flag accepts any object from another camp except the
                        // enemy general.
                        MovableObject pGeneral = GOBManager.Instance.getEnemyPlayer(pOwner);
                        if (ptemp != pGeneral)
                        {
                            if (ptemp.getCamp() != pOwner.getCamp())
                            {
                                bAdd = true;
                            }
                        }
                    }

                    // A general other than the owner that is casting a skill is excluded, whatever
                    // the flags say.
                    if (ptemp != pOwner && ptemp.isGeneral() && ptemp.isSkillCasting())
                    {
                        continue;
                    }

                    if (bAdd)
                    {
                        listTargets.Add(ptemp);
                    }
                }
            }
        }

        return listTargets;
    }

    public void Update()
    {
    }
}
