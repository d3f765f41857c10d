/*
 * Skill data record with type, trigger, cost, range, timing and effect fields, plus predicates
 * over them. nSkillType selects the kind: 1 is a normal attack, 2 is active and 3 is passive, and
 * any other value matches none of these. The effect predicates scan Effects and skip null slots.
 * isExistEffect accepts any nonzero Effect_Type, while isExistHurtEffect accepts only type 1.
 */
using UnityEngine;

public class SkillInfo
{
    // 技能常数
    public const int MAX_EFFECT_NUM = 6;// 最大技能效果数

    public int ID;
    public string Name = string.Empty;
    public int Icon;
    public int ButtonIcon;
    public string Des = string.Empty;
    public int Lv;
    public int nSkillType;
    public int TriggerCondition;
    public int TriggerTimes;
    public int LearnLv;
    public int PreSkill;
    public int CostCrystal;
    public int nTargetType;
    public int NeedMp;
    public int Fx;
    public int Ani;
    public int Sound;
    public int LockTime;
    public int RangeX;
    public int RangeY;
    public int CastTime;

    /// <summary>
    /// Effect_Type and EffectParams sit beside the Effects array, but the predicates below read
    /// only Effects.
    /// </summary>
    public int Effect_Type;
    public int[] EffectParams;
    public EffectInfo[] Effects;

    public int Hurt_Ani;
    public int Hurt_Sound;
    public int Hurt_Fx;

    public bool bCheckTarget;

    // 判断是否可获取目标的特效
    public bool isExistEffect()
    {
        if (Effects == null)
        {
            return false;
        }
        // A null Effects array, or one holding only null or type 0 entries, yields false.
        for (int i = 0; i < Effects.Length; i++)
        {
            if (Effects[i] != null && Effects[i].Effect_Type != 0)
            {
                return true;
            }
        }
        return false;
    }

    // 判断是否可获取目标的伤害特效
    public bool isExistHurtEffect()
    {
        if (Effects == null)
        {
            return false;
        }
        for (int i = 0; i < Effects.Length; i++)
        {
            // Only Effect_Type 1 counts here, so an array with types 0 and 2 yields false here but
            // true from isExistEffect.
            if (Effects[i] != null && Effects[i].Effect_Type == 1)
            {
                return true;
            }
        }
        return false;
    }

    // 是否普通攻击
    public bool isNormalAttack()
    {
        // Each type predicate tests one exact value, so a skill matches at most one of the three.
        if (nSkillType == 1)
        {
            return true;
        }
        return false;
    }

    // 是否主动技能
    public bool isActiveSkill()
    {
        if (nSkillType == 2)
        {
            return true;
        }
        return false;
    }

    // 是否被动技能
    public bool isPassivitySkill()
    {
        if (nSkillType == 3)
        {
            return true;
        }
        return false;
    }
}
