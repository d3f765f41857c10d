/*
 * Maps each EffectType to a handler that applies one skill, buff, reward or trigger effect to
 * battle objects, and runs those handlers through ExecEffect. Init must run before any other call:
 * it builds the table, and RegisterEffect fills it through addEffect, which keeps the first
 * handler given for a type. ExecEffect looks up the SkillEffect's type, calls the handler and
 * stores its bool on the owner's passSkillTriggerSucceed. eft_Hurt applies damage and then fires
 * passive-skill and buff triggers after updating triggerEffectInfo, and many later handlers read
 * that triggerEffectInfo (damage, target, owner) to react to the hit. Some handlers also pass
 * values back through the effect's strParams: eft_Hurt reads damage back after a nested effect,
 * eft_ZhanSha rewrites it, and eft_HuDun keeps a running shield total there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager
{
    /// <summary>
    /// Handler table keyed by effect type. It stays null until Init runs, so addEffect and
    /// ExecEffect both need Init to have been called first.
    /// </summary>
    private Dictionary<EffectType, Effect_Handler> m_effectList;

    /// <summary>
    /// Each handler returns whether the effect took hold; ExecEffect copies that result to the
    /// owner's passSkillTriggerSucceed.
    /// </summary>
    private delegate bool Effect_Handler(SkillEffect effect);

    private static EffectManager instance = null;
    /// <summary>
    /// Created lazily on first access. The constructor is public, so a separately constructed
    /// instance has its own table and needs its own Init.
    /// </summary>
    public static EffectManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EffectManager();
            }
            return instance;
        }
    }

    public EffectManager()
    {

    }

    /// <summary>
    /// Calling Init again discards the current table and registers every handler afresh, which
    /// drops anything added through addEffect after the first Init.
    /// </summary>
    public void Init()
    {
        m_effectList = new Dictionary<EffectType, Effect_Handler>();
        RegisterEffect();
    }

    /// <summary>
    /// Order only matters for duplicates: addEffect keeps the first handler for a type, so a later
    /// line with the same EffectType would be ignored.
    /// </summary>
    public void RegisterEffect()
    {
        addEffect(EffectType.Type_Hurt, new Effect_Handler(eft_Hurt));
        addEffect(EffectType.Type_Recover_Hp, new Effect_Handler(eft_Recover_Hp));
        addEffect(EffectType.Type_Recover_Energy, new Effect_Handler(eft_Recover_Energy));
        addEffect(EffectType.Type_Seal_Skill, new Effect_Handler(eft_Seal_Skill));
        addEffect(EffectType.Type_Add_Soldier, new Effect_Handler(eft_Add_Soldier));
        addEffect(EffectType.Type_Absorb_Soldier, new Effect_Handler(eft_Absorb_Soldier));
        addEffect(EffectType.Type_Create_Bullet, new Effect_Handler(eft_Create_Bullet));
        addEffect(EffectType.Type_Add_Buff, new Effect_Handler(eft_Add_Buff));

        addEffect(EffectType.Type_Gain_Item, new Effect_Handler(eft_Gain_Item));
        addEffect(EffectType.Type_Gain_Money, new Effect_Handler(eft_Gain_Money));
        addEffect(EffectType.Type_Gain_Exp, new Effect_Handler(eft_Gain_Exp));
        addEffect(EffectType.Type_Gain_Exploit, new Effect_Handler(eft_Gain_Exploit));
        addEffect(EffectType.Type_General_Recruit, new Effect_Handler(eft_General_Recruit));
        addEffect(EffectType.Type_Gain_APoint, new Effect_Handler(eft_Gain_APoint));

        addEffect(EffectType.Type_Aid_Skill, new Effect_Handler(eft_Aid_Skill));
        addEffect(EffectType.Type_Use_Skill, new Effect_Handler(eft_Use_Skill));
        addEffect(EffectType.Type_CastSpell_Skill, new Effect_Handler(eft_CastSpell_Skill));

        addEffect(EffectType.Type_BingDong, new Effect_Handler(eft_BingDong));
        addEffect(EffectType.Type_YunXuan, new Effect_Handler(eft_YunXuan));
        addEffect(EffectType.Type_TieBi, new Effect_Handler(eft_TieBi));
        addEffect(EffectType.Type_Change_Attr, new Effect_Handler(eft_Change_Attr));
        addEffect(EffectType.Type_LiJian, new Effect_Handler(eft_LiJian));
        addEffect(EffectType.Type_ShenGong, new Effect_Handler(eft_ShenGong));
        addEffect(EffectType.Type_WuShuang, new Effect_Handler(eft_WuShuang));
        addEffect(EffectType.Type_TieQi, new Effect_Handler(eft_TieQi));
        addEffect(EffectType.Type_YiZhou, new Effect_Handler(eft_YiZhou));
        addEffect(EffectType.Type_BuQu, new Effect_Handler(eft_BuQu));
        addEffect(EffectType.Type_TianXiang, new Effect_Handler(eft_TianXiang));
        addEffect(EffectType.Type_HuChi, new Effect_Handler(eft_HuChi));
        addEffect(EffectType.Type_LianZhan, new Effect_Handler(eft_LianZhan));
        addEffect(EffectType.Type_ShenSu, new Effect_Handler(eft_ShenSu));
        addEffect(EffectType.Type_YinZiBoFa, new Effect_Handler(eft_YinZiBoFa));
        addEffect(EffectType.Type_KongChengJi, new Effect_Handler(eft_KongChengJi));
        addEffect(EffectType.Type_ZhongYi, new Effect_Handler(eft_ZhongYi));
        addEffect(EffectType.Type_YuanJun, new Effect_Handler(eft_YuanJun));
        addEffect(EffectType.Type_JianXion, new Effect_Handler(eft_JianXion));
        addEffect(EffectType.Type_HuDun, new Effect_Handler(eft_HuDun));
        addEffect(EffectType.Type_PiBing, new Effect_Handler(eft_PiBing));
        addEffect(EffectType.Type_ShenDun, new Effect_Handler(eft_ShenDun));
        addEffect(EffectType.Type_FengJin, new Effect_Handler(eft_FengJin));
        addEffect(EffectType.Type_ShunYi, new Effect_Handler(eft_ShunYi));
        addEffect(EffectType.Type_ZhanSha, new Effect_Handler(eft_ZhanSha));
        addEffect(EffectType.Type_HuiChun, new Effect_Handler(eft_HuiChun));
    }

    /// <summary>
    /// The handler arrives as object and is cast to Effect_Handler, so any other delegate type
    /// throws InvalidCastException. A type that is already registered is left unchanged rather than
    /// overwritten.
    /// </summary>
    public void addEffect(EffectType type, object handler)
    {
        if (m_effectList.ContainsKey(type))
        {
            return;
        }
        m_effectList[type] = (Effect_Handler)handler;
    }

    /// <summary>
    /// An effect type with no handler is ignored, and the owner's flag is left as it was. Handlers
    /// may call ExecEffect on other effects (eft_Hurt does); those nested calls set the flag on
    /// their own owner first, and when that is the same object the outer call overwrites it after
    /// its handler returns.
    /// </summary>
    public void ExecEffect(SkillEffect effect)
    {
        if (m_effectList.ContainsKey(effect.effectType))
        {
            Effect_Handler handler = m_effectList[effect.effectType];
            bool ret = handler(effect);
            // With a null owner the handler result is discarded.
            if (effect.getOwner() != null)
            {
                effect.getOwner().passSkillTriggerSucceed = ret;
            }
        }
    }

    /// <summary>
    /// Shared presentation step. FX and Sound ids are played only when positive, so 0 means none
    /// for either; a null target or info makes it a no-op.
    /// </summary>
    private void PlayEffect(MovableObject target, EffectInfo effectInfo)
    {
        if (target == null)
        {
            return;
        }
        if (effectInfo == null)
        {
            return;
        }
        if (effectInfo.FX > 0)
        {
            target.PlayFx(effectInfo.FX, false);
        }
        if (effectInfo.Sound > 0)
        {
            target.PlaySound(effectInfo.Sound, false);
        }
    }

    /// <summary>
    /// Applies damage to the target's Type_hp, then fires death or damage passives and buffs
    /// for the main player, the enemy player and the target.
    /// </summary>
    public bool eft_Hurt(SkillEffect effect)
    {
        // Returns false only when owner or target is missing; every other path returns true, even
        // when no damage is dealt.
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // effectParams[0] serves twice: it selects the damage formula below and is later cast to
        // GOBAttrOp for changeAttr.
        int excuteType = effect.effectParams[0];
        //增加攻击力修正系数
        float attackAdd = effect.effectParams[1] / 100.0f;
        int attackFactor = effect.effectParams[2];
        //伤害值
        float damageValue = 0;

        // Only operation 4 computes damage, as atk * params[1]/100 + params[2]. Example: atk 200
        // with params 150 and 20 gives 200 * 1.5 + 20 = 320. For any other value damageValue stays
        // 0 unless the PVP weapon effect below changes it.
        if (excuteType == 4)
        {
            damageValue = pOwner.getAttr(GOBAttrType.Type_atk);
            damageValue *= attackAdd;
            damageValue += attackFactor;

        }

        // In PVP, an attacking general with a fate weapon runs effect 400031. The current damage
        // is passed as text in strParams and read back afterwards, so a handler that rewrites
        // strParams (as eft_ZhanSha does) changes the damage dealt here. An unregistered or
        // non-rewriting effect leaves the damage as it was.
        if (BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP)
        {
            if (pOwner.isGeneral())
            {
                General pGeneral = (General)pOwner;
                if (pGeneral.isFateEquipByPos(EquipPos.EquipPos_Weapon))
                {
                    EffectInfo effectInfo = GameConfig.Instance.GetEffectInfo(400031);
                    if (effectInfo != null)
                    {
                        SkillEffect sEffect = new SkillEffect();
                        sEffect.setEffect(pOwner, pTarget, effectInfo);
                        sEffect.strParams = damageValue.ToString();
                        EffectManager.Instance.ExecEffect(sEffect);
                        damageValue = (float)Convert.ToDouble(sEffect.strParams);
                    }
                }
            }
            //防御方是武将
            if (pTarget.isGeneral())
            {
                // A defending general with a fate mount runs effect 400041 with itself as both
                // owner and target; its result does not feed into damageValue.
                General pGeneral = (General)pTarget;
                if (pGeneral.isFateEquipByPos(EquipPos.EquipPos_Mount))
                {
                    EffectInfo effectInfo = GameConfig.Instance.GetEffectInfo(400041);
                    if (effectInfo != null)
                    {
                        SkillEffect sEffect = new SkillEffect();
                        sEffect.setEffect(pGeneral, pGeneral, effectInfo);
                        EffectManager.Instance.ExecEffect(sEffect);
                    }
                }
            }
        }

        // HP lost is measured from the attribute before and after the change. deductHP therefore
        // reflects what changeAttr actually did with that operation, not damageValue itself.
        int targetHitPoint = pTarget.getAttr(GOBAttrType.Type_hp);
        pTarget.changeAttr(GOBAttrType.Type_hp, -(int)damageValue, (GOBAttrOp)excuteType);
        int curHitPoint = pTarget.getAttr(GOBAttrType.Type_hp);
        int deductHP = targetHitPoint - curHitPoint;

        //战斗模拟时某一方已经没有武将，则防御方生命改为1
        if (BattleManager.Instance.battleSimulation && curHitPoint <= 0)
        {
            // In a battle simulation, a lethal hit on a side's last general is undone to 1 HP,
            // depending on resoult. 0 protects the main player, 1 the enemy player, and 2 any
            // target whose side has its last general. Example: a target at 50 HP hit for 320 is
            // set to 1, so deductHP becomes 49.
            if (BattleSimulator.Instance.resoult == 0)
            {
                if ((pTarget == GOBManager.Instance.getMainPlayer()) && BattleManager.Instance.IsLastOneGeneral(true))
                {
                    pTarget.setAttr(GOBAttrType.Type_hp, 1, GOBAttrOp.Attrop_Current);
                }
            }
            else if (BattleSimulator.Instance.resoult == 1)
            {
                if ((pTarget == GOBManager.Instance.getEnemyPlayer()) && BattleManager.Instance.IsLastOneGeneral(false))
                {
                    pTarget.setAttr(GOBAttrType.Type_hp, 1, GOBAttrOp.Attrop_Current);
                }
            }
            else if (BattleSimulator.Instance.resoult == 2)
            {
                bool check = (pTarget == GOBManager.Instance.getMainPlayer());
                if (BattleManager.Instance.IsLastOneGeneral(check))
                {
                    pTarget.setAttr(GOBAttrType.Type_hp, 1, GOBAttrOp.Attrop_Current);
                }
            }
            // HP is re-read after a possible reset, so a target kept at 1 HP takes the damage
            // branch below instead of the death branch.
            curHitPoint = pTarget.getAttr(GOBAttrType.Type_hp);
            deductHP = targetHitPoint - curHitPoint;
        }

        //产生效果值
        if (damageValue > 0)
        {
            //角色死亡
            if (curHitPoint <= 0)
            {
                // All trigger dispatch needs damageValue above 0. On death, the main player's
                // passives react to its own death, to the enemy player's death, or to the death of
                // a soldier in its camp; any other victim triggers no main-player passive. Each
                // check is preceded by updateTriggerEffectInfo with the attacker, victim and HP
                // lost, and the trigger handlers below read their data through triggerEffectInfo.
                MovableObject pMainPlayer = GOBManager.Instance.getMainPlayer();
                if (pTarget == pMainPlayer)
                {
                    pMainPlayer.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                    pMainPlayer.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_Death);
                }
                else if (pTarget == GOBManager.Instance.getEnemyPlayer())
                {
                    pMainPlayer.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                    pMainPlayer.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_EnemyDeath);
                }
                else if (pTarget.isSoldier() && pTarget.getCamp() == pMainPlayer.getCamp())
                {
                    pMainPlayer.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                    pMainPlayer.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_SoldierDeath);
                }

                // The victim's own buffs always receive the death trigger, after any main-player
                // passive.
                pTarget.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                pTarget.checkTriggerBuffEffect(Buff_TriggerType.Trigger_Death);

            }
            else
            {
                // Surviving targets follow the same pattern with damage triggers. Here, soldiers
                // of the main player's camp trigger no main-player passive.
                MovableObject pMainPlayer = GOBManager.Instance.getMainPlayer();
                if (pTarget == pMainPlayer)
                {
                    pMainPlayer.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                    pMainPlayer.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_Damage);
                }
                else if (pTarget == GOBManager.Instance.getEnemyPlayer())
                {
                    pMainPlayer.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                    pMainPlayer.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_EnemyDamage);
                }

                pTarget.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                pTarget.checkTriggerBuffEffect(Buff_TriggerType.Trigger_Damage);
            }

            // Attacker side: when the main player dealt the hit, effect.pOwner.isBullet() decides
            // between the skill-damage and attack-damage passive triggers.
            MovableObject pSelfMain = GOBManager.Instance.getMainPlayer();
            if ((pOwner == pSelfMain) && effect.pOwner.isBullet())
            {
                pSelfMain.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                pSelfMain.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_SkillDamageEnemy);
            }
            else if ((pOwner == pSelfMain) && !effect.pOwner.isBullet())
            {
                pSelfMain.updateTriggerEffectInfo(pOwner, pTarget, deductHP);
                pSelfMain.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_AttackDamageEnemy);
            }
        }

        return true;
    }

    public bool eft_Recover_Hp(SkillEffect effect)
    {

        // The owner is needed only for the null check; the HP change and the presentation both go
        // to the target.
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // effectParams[0] is the amount added to Type_hp. A negative value would reduce it.
        int excuteType = effect.effectParams[0];

        pTarget.changeAttr(GOBAttrType.Type_hp, excuteType, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pTarget, effect.effectInfo);

        return true;
    }

    public bool eft_Recover_Energy(SkillEffect effect)
    {

        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // Only generals carry energy and skill cooldowns, so any other target returns false.
        if (!pTarget.isGeneral())
        {
            return false;
        }
        General pGeneral = (General)pTarget;
        //技力增加1
        pGeneral.setAttr(GOBAttrType.Type_energy, 1, GOBAttrOp.Attrop_Current);
        // setAttr puts energy at 1 under Attrop_Current. Then every skill cooldown of the general
        // is cleared.
        pGeneral.ClearSkillCD();

        //播放效果
        PlayEffect(pGeneral, effect.effectInfo);

        return true;
    }

    public bool eft_Seal_Skill(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // Beyond the null check, this handler only plays the effect's FX and sound on the target;
        // it changes no attribute.
        PlayEffect(pTarget, effect.effectInfo);

        return true;
    }

    public bool eft_Add_Soldier(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        // Soldiers are added through General.addSoldier on the target, so targets that are not
        // generals return false.
        if (!pTarget.isGeneral())
        {
            return false;
        }

        //增加兵数量
        int soldierNum = effect.effectParams[0];
        // The spawn point is 640 units along x from the target: minus for direction 1, plus
        // otherwise. Example: a target at x 1000 facing 1 gives x 360.
        Vector3 startPosition;
        //根据方向重置士兵开始的位置
        if (pTarget.getDirection() == 1)
        {
            startPosition.x = pTarget.getPosition().x - 640;
            startPosition.y = pTarget.getPosition().y;
            startPosition.z = pTarget.getPosition().z;
        }
        else
        {
            startPosition.x = pTarget.getPosition().x + 640;
            startPosition.y = pTarget.getPosition().y;
            startPosition.z = pTarget.getPosition().z;
        }
        // addSoldier may add fewer soldiers or none at all; the handler still returns true
        // whatever list comes back.
        List<MovableObject> addList = ((General)pTarget).addSoldier(soldierNum,startPosition);
        if (addList != null && addList.Count > 0)
        {
            foreach (MovableObject soldier in addList)
            {
                //播放效果
                PlayEffect(soldier, effect.effectInfo);

                // Each new soldier gets the presentation and battle state 2. The camera then moves
                // to the first new soldier, with false and 0.3 as the other arguments.
                soldier.setBattleState(2);
            }

            //摄像机镜头还原
            BattleManager.Instance.CameraMovetoObj(addList[0], false, 0.3f);
        }



        return true;
    }

    public bool eft_Absorb_Soldier(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        //兵设置成死亡状态
        pTarget.setAttr(GOBAttrType.Type_hp, 0, GOBAttrOp.Attrop_Current);
        // HP is forced to 0 before the death action is set. This happens for any target type, not
        // only soldiers.
        pTarget.setAction(GOBDefine.OBJ_ACTION_DEATH);

        //播放效果
        PlayEffect(pTarget, effect.effectInfo);

        return true;
    }

    public bool eft_Create_Bullet(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        //子弹类型编号
        int bulletId = effect.effectParams[0];
        //子弹产生位置
        int birthType = effect.effectParams[1];
        // params[1], params[2] and params[3] are copied into birthType, birthX and birthY before
        // Bullet.getBulletBirthPos computes the start point.
        int fixtureX = effect.effectParams[2];
        int fixtureY = effect.effectParams[3];
        // A positive id from the owner's buffProxy.TriggerShenGong replaces the configured bullet;
        // 0 or below keeps params[0].
        int tmpBulletId = pOwner.buffProxy.TriggerShenGong(bulletId);
        if (tmpBulletId > 0)
        {
            bulletId = tmpBulletId;
        }
        BulletInfo bulletInfo = GameConfig.Instance.GetBulletInfo(bulletId);
        // An unknown bullet id returns false before anything is created.
        if (bulletInfo == null)
        {
            return false;
        }
        //设置子弹产生的位置
        bulletInfo.birthType = birthType;
        // The birth settings are written onto the BulletInfo object returned by GameConfig, and
        // are then read by getBulletBirthPos and the emitter.
        bulletInfo.birthX = fixtureX;
        bulletInfo.birthY = fixtureY;
        Vector3 birthPosition = Bullet.getBulletBirthPos(pOwner, pTarget, bulletInfo);
        // An empty strParams means a normal shot, and the handler returns createBullet's own
        // result.
        if( effect.strParams == string.Empty )
        {
            //产生子弹
            return BulletEmission.Instance.createBullet(pOwner, pTarget, birthPosition, bulletInfo);
        }
        else
        {
            //战斗模拟时指定待产生的子弹的数量
            string[] string_params = effect.strParams.Split('_');
            // The other form of strParams is "type_index_count": "2_0_5" gives method type 2,
            // index 0 and count 5. With fewer than three parts nothing is created but true is
            // still returned. A non-numeric part makes Convert.ToInt32 throw FormatException.
            if( string_params.Length >= 3 )
            {
                BulletMethodType type = (BulletMethodType)System.Convert.ToInt32(string_params[0]);
                int index = System.Convert.ToInt32(string_params[1]);
                int count = System.Convert.ToInt32(string_params[2]);
                // create_SingleBullet takes its extra arguments through a Hashtable under the keys
                // type, position, index and count.
                Hashtable hashParams = new Hashtable();
                hashParams.Add("type", type);
                hashParams.Add("position", birthPosition);
                hashParams.Add("index", index);
                hashParams.Add("count", count);
                BulletEmission.Instance.create_SingleBullet(pOwner, pTarget, bulletInfo, hashParams);
            }
        }

        return true;
    }

    public bool eft_Add_Buff(SkillEffect effect)
    {
         MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // ratio is a percent chance. Random.Range(1, 101) with ints returns 1 to 100, so ratio 30
        // succeeds on rolls 1 to 30 (30%). A ratio of 100 or more always succeeds, and 0 or less
        // never does.
        int ratio = effect.effectParams[0];
        int buffId1 = effect.effectParams[1];
        int buffId2 = effect.effectParams[2];
        int buffId3 = effect.effectParams[3];
        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }
        // Up to three buffs are added. An id of 0 or less is skipped, and a buff whose
        // setBuffEffect returns false is not added. setBuffEffect gets the target first and the
        // owner second. A failed roll returns false before any buff is built, and the presentation
        // plays on the owner, not on the buffed target.
        if (buffId1 > 0)
        {
            BuffEffect buff1 = new BuffEffect();
            if (buff1.setBuffEffect(pTarget, pOwner, buffId1))
            {
                pTarget.addBuff(buff1);
            }
        }
        if (buffId2 > 0)
        {
            BuffEffect buff2 = new BuffEffect();
            if (buff2.setBuffEffect(pTarget, pOwner, buffId2))
            {
                pTarget.addBuff(buff2);
            }
        }
        if (buffId3 > 0)
        {
            BuffEffect buff3 = new BuffEffect();
            if (buff3.setBuffEffect(pTarget, pOwner, buffId3))
            {
                pTarget.addBuff(buff3);
            }
        }
        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("添加Buff:{0} buffid:{1}, {2}, {3}", pTarget.getName(), buffId1, buffId2, buffId3));

        return true;
    }

    public bool eft_Gain_Item(SkillEffect effect)
    {

        // The four params are item ids. The handler only builds a notice, and only while the item
        // buy dialog exists and is waiting for a purchase to complete; otherwise it does nothing
        // and still returns true.
        int[] value = new int[]{effect.effectParams[0], effect.effectParams[1], effect.effectParams[2],effect.effectParams[3]};

        if (InterfaceManager.Instance.itemBuyDialog != null && InterfaceManager.Instance.itemBuyDialog.isWaitBuyCompleted())
        {
            string msgInfo = string.Empty;
            for (int loop = 0; loop < value.Length; loop++)
            {
                // Ids of 0 or less and ids without an ItemInfo are skipped. Each remaining item
                // adds one line, with 1 as the count argument. If all four are skipped, the
                // message box still opens with an empty body.
                if (value[loop] > 0)
                {
                    ItemInfo pItemInfo = GameConfig.Instance.GetItemInfo(value[loop]);
                    if (pItemInfo == null)
                    {
                        continue;
                    }
                    msgInfo += String.Format(GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_ITEM_AWARD), pItemInfo.Name, 1);
                    msgInfo += "\r\n";
                }
            }
            string msgTitle = GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_REWARD_TIPS);
            InterfaceManager.Instance.MessageBox(msgInfo, msgTitle);
        }



        return true;
    }

    public bool eft_Gain_Money(SkillEffect effect)
    {
        //1银两,2金钱
        int moneyType = effect.effectParams[0];
        //数量
        int num = effect.effectParams[1];

        // moneyType 1 uses the silver award text and 2 the gold text. Any other type shows
        // nothing, and both notices still need the waiting buy dialog.
        if (moneyType == 1)
        {
            if (InterfaceManager.Instance.itemBuyDialog != null && InterfaceManager.Instance.itemBuyDialog.isWaitBuyCompleted())
            {
                String msgTitle = GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_REWARD_TIPS);
                String msgInfo = string.Format(GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_SILVER_AWARD), num);
                InterfaceManager.Instance.MessageBox(msgInfo, msgTitle);
            }
        }
        else if (moneyType == 2)
        {
            if (InterfaceManager.Instance.itemBuyDialog != null && InterfaceManager.Instance.itemBuyDialog.isWaitBuyCompleted())
            {
                String msgTitle = GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_REWARD_TIPS);
                String msgInfo = string.Format(GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_GOLD_AWARD), num);
                InterfaceManager.Instance.MessageBox(msgInfo, msgTitle);
            }
        }


        return true;
    }

    public bool eft_Gain_Exp(SkillEffect effect)
    {
        //数量
        int num = effect.effectParams[0];

        // Same gate as the other reward handlers: the message appears only while the buy dialog is
        // waiting, and true is returned either way.
        if (InterfaceManager.Instance.itemBuyDialog != null && InterfaceManager.Instance.itemBuyDialog.isWaitBuyCompleted())
        {
            String msgTitle = GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_REWARD_TIPS);
            String msgInfo = string.Format(GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_EXP_AWARD), num);
            InterfaceManager.Instance.MessageBox(msgInfo, msgTitle);
        }
        return true;
    }

    public bool eft_Gain_Exploit(SkillEffect effect)
    {
        //数量
        int num = effect.effectParams[0];

        if (InterfaceManager.Instance.itemBuyDialog != null && InterfaceManager.Instance.itemBuyDialog.isWaitBuyCompleted())
        {
            String msgTitle = GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_REWARD_TIPS);
            String msgInfo = string.Format(GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_EXPLOIT_AWARD), num);
            InterfaceManager.Instance.MessageBox(msgInfo, msgTitle);
        }

        return true;
    }

    public bool eft_General_Recruit(SkillEffect effect)
    {
        int recruitid = effect.effectParams[0];
        // The recruit lookup and GeneralRecruitUI.RecruitNewGeneral run whether or not the dialog
        // is open; only the notice depends on it.
        RecruitInfo pRecruitInfo = GameConfig.Instance.GetRecruitInfoByID(recruitid);
        if (pRecruitInfo == null)
        {
            return false;
        }
        PlayerGeneral pTargetInfo = GeneralRecruitUI.RecruitNewGeneral(pRecruitInfo);
        // An unknown recruit id or a null recruit result returns false, so no notice is shown in
        // either case.
        if (pTargetInfo == null)
        {
            return false;
        }
        //招募武将信息
        if (InterfaceManager.Instance.itemBuyDialog != null && InterfaceManager.Instance.itemBuyDialog.isWaitBuyCompleted())
        {
            String msgTitle = GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_REWARD_TIPS);
            String msgInfo = string.Format(GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_RECRUIT_GENERAL), pTargetInfo.star, pTargetInfo.generalInfo.Name);
            InterfaceManager.Instance.MessageBox(msgInfo);
        }

        return true;
    }

    public bool eft_Gain_APoint(SkillEffect effect)
    {
        //数量
        int num = effect.effectParams[0];

        if (InterfaceManager.Instance.itemBuyDialog != null && InterfaceManager.Instance.itemBuyDialog.isWaitBuyCompleted())
        {
            String msgTitle = GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_REWARD_TIPS);
            String msgInfo = string.Format(GameConfig.Instance.GetGloableString(GameConfig.GLOABLE_APOINT_AWARD), num);
            InterfaceManager.Instance.MessageBox(msgInfo, msgTitle);
        }

        return true;
    }

    /// <summary>
    /// The effect is not tied to owner or target. effectParams[0] is a TargetType bit mask, and
    /// the target list is built from the bits in this order.
    /// </summary>
    public bool eft_Aid_Skill(SkillEffect effect)
    {
        //作用目标
        int target_goalType = effect.effectParams[0];
        //作用属性
        int target_attrib = effect.effectParams[1];
        //属性修正值
        int target_value = effect.effectParams[2];
        //操作类型
        int target_oper = effect.effectParams[3];

        // Entries follow the order of the bit checks: main player, own soldiers, enemy player,
        // enemy soldiers. Example: a mask with the Self and EnemyNpc bits gives the main player
        // followed by the enemy soldier list.
        List<MovableObject> targetList = new List<MovableObject>();
        if ((target_goalType & (int)TargetType.TargetType_Self) != 0)
        {
            MovableObject playerOwn = GOBManager.Instance.getMainPlayer();
            targetList.Add(playerOwn);
        }
        if ((target_goalType & (int)TargetType.TargetType_SelfNpc) != 0)
        {
            // A soldier-list bit appends the list returned by GOBManager to the list built so
            // far.
            targetList.AddRange(GOBManager.Instance.getSelfSoldierList());
        }
        if ((target_goalType & (int)TargetType.TargetType_Enemy) != 0)
        {
            MovableObject playerOwn = GOBManager.Instance.getEnemyPlayer();
            targetList.Add(playerOwn);
        }
        if ((target_goalType & (int)TargetType.TargetType_EnemyNpc) != 0)
        {
            targetList.AddRange(GOBManager.Instance.getEnemySoldierList());
        }
        //全军伤害
        if (target_attrib == (int)GOBAttrType.Type_leadNum)
        {
            // With Type_leadNum the effect kills soldiers instead of changing an attribute. Only
            // generals in the list are processed, so soldier entries are skipped.
            foreach (MovableObject target in targetList)
            {
                if (!target.isGeneral())
                {
                    continue;
                }
                General pGeneral = (General)target;
                int deathNum = target_value;
                //手下部队的百分比
                if (target_oper == (int)GOBAttrOp.AttrOp_Percent)
                {
                    // Percent mode truncates: 37 soldiers at 30 gives 11.1, so 11 die. In any
                    // other mode target_value is the count itself.
                    deathNum = (int)(pGeneral.soldierNum * (target_value / 100f));
                }
                // GOBManager.deathSoldierNum returns the soldiers it removed, and the presentation
                // plays on each of them.
                List<MovableObject> list = GOBManager.Instance.deathSoldierNum(pGeneral, deathNum);

                if (list != null && list.Count > 0)
                {
                    //播放效果
                    foreach (MovableObject soldier in list)
                    {
                        PlayEffect(soldier, effect.effectInfo);
                    }
                }
            }
        }
        else            //增加属性
        {
            // Every target gets the same changeAttr, with attribute, value and operation taken
            // straight from the params; an empty list does nothing.
            if (targetList.Count > 0)
            {
                foreach (MovableObject target in targetList)
                {
                    target.changeAttr((uint)target_attrib, target_value, (GOBAttrOp)target_oper);
                }

                // The presentation is shown once, on the formation-center soldiers of the general
                // that getSelfPlayer resolves from the first target, rather than on each target.
                General pFirstGeneral = GOBManager.Instance.getSelfPlayer(targetList[0]);
                if (pFirstGeneral != null)
                {
                    List<MovableObject> list = GOBManager.Instance.getFormationCenterSoldierList(pFirstGeneral);
                    if (list != null && list.Count > 0)
                    {
                        foreach (MovableObject soldier in list)
                        {
                            //播放效果
                            PlayEffect(soldier, effect.effectInfo);
                        }
                    }
                }
                
            }
        }

        // Always true, even when the mask selects nobody.
        return true;
    }

    public bool eft_Use_Skill(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // params[0] is passed as the skill to the owner's Use_Skill, with a null second argument.
        // The target is only checked for null.
        int excuteType = effect.effectParams[0];
        pOwner.Use_Skill(excuteType, null);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("使用技能:{0} 技能:{1}", pOwner.getName(), excuteType));

        return true;
    }

    public bool eft_CastSpell_Skill(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int excuteType = effect.effectParams[0];
        // Same shape as eft_Use_Skill, but the owner goes through Cast_Spell instead.
        pOwner.Cast_Spell(excuteType, null);
        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("直接施放技能效果:{0} 技能:{1}", pOwner.getName(), excuteType));
        return true;
    }

    public bool eft_BingDong(SkillEffect effect)
    {
        return false;
    }

    public bool eft_YunXuan(SkillEffect effect)
    {
        return false;
    }

    public bool eft_TieBi(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int value = effect.effectParams[0];

        //伤害减少
        int reduceValue = Math.Max(0, pOwner.triggerEffectInfo.damage - value);
        // The amount of the recorded damage above value is given back as HP. Example: a 120-point
        // hit with value 50 returns 70, leaving a net loss of 50; a hit of 50 or less returns
        // nothing.
        pOwner.changeAttr(GOBAttrType.Type_hp, reduceValue, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("铁壁:{0} 固定伤害:{1}", pOwner.getName(), value));

        return true;
    }

    public bool eft_Change_Attr(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int attr_type = effect.effectParams[0];
        int attr_add = effect.effectParams[1];
        int oper_type = effect.effectParams[2];

        // Unlike most handlers, the attribute change lands on the owner; the target only has to be
        // non-null. Attribute, amount and operation come straight from params 0 to 2.
        pOwner.changeAttr((uint)attr_type, attr_add, (GOBAttrOp)oper_type);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);
        return true;
    }

    public bool eft_LiJian(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        if (!pTarget.isGeneral())
        {
            return false;
        }
        General pGeneral = (General)pTarget;

        int value = effect.effectParams[0];
        //减少的兵
        int deductNum = Math.Max(1, (pGeneral.soldierNum * value / 100));
        // Integer math with a floor of 1: 25 soldiers at 10 gives 250/100 = 2, and 5 soldiers at
        // 10 gives 0, raised to 1. defectSoldierNum returns the soldiers affected; each gets the
        // presentation and battle state 2, and the camera moves to the first.
        List<MovableObject> list = GOBManager.Instance.defectSoldierNum(pGeneral, deductNum);
        if (list != null && list.Count > 0)
        {
            foreach (MovableObject soldier in list)
            {
                //播放效果
                PlayEffect(soldier, effect.effectInfo);

                soldier.setBattleState(2);
            }

            //摄像机镜头还原
            BattleManager.Instance.CameraMovetoObj(list[0], false, 0.3f);
        }

        Debug.Log(String.Format("离间:{0} 士兵数量:{1}", pOwner.getName(), deductNum));

        return true;
    }

    public bool eft_ShenGong(SkillEffect effect)
    {
        return false;
    }

    public bool eft_WuShuang(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        // The victim comes from the owner's triggerEffectInfo.target rather than
        // effect.getTarget(), so this handler depends on a trigger having recorded it.
        MovableObject pTarget = pOwner.triggerEffectInfo.target;
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        if (!pTarget.isGeneral())
        {
            return false;
        }

        int percentage = effect.effectParams[0];
        int ratio = effect.effectParams[1];
        //血量
        int curHp = pTarget.getAttr(GOBAttrType.Type_hp);
        int maxHp = pTarget.getAttr(GOBAttrType.Type_hp_max);
        // Kill condition: current HP at most percentage of max HP, then a ratio roll. Example: max
        // 1000 at 20 allows HP up to 200; a target at 150 HP is set to 0 once the roll passes.
        if (curHp > maxHp * percentage / 100.0f)
        {
            return false;
        }

        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }

        //直接杀死目标
        pTarget.setAttr(GOBAttrType.Type_hp, 0, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("无双:{0} 必杀:{1}", pOwner.getName(), pTarget.getName()));

        return true;

    }

    public bool eft_TieQi(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // Acts only in inning index 1; every other inning returns false.
        if (BattleManager.Instance.getBattleInningIndex() != 1)
        {
            return false;
        }

        int percent = effect.effectParams[0];

        // The bonus is a percent of the target's attack, added to the owner's attack. Example:
        // target atk 400 at 25 adds 100.
        int attack_value = (int)(pTarget.getAttr(GOBAttrType.Type_atk) * percent / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_atk, attack_value, GOBAttrOp.Attrop_Current);
        
        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("铁骑:{0} 增加攻击力:{1}", pOwner.getName(), attack_value));

        return true;
    }

    public bool eft_YiZhou(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = pOwner.triggerEffectInfo.target;
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        // The target is the recorded trigger target and must be a soldier.
        if (!pTarget.isSoldier())
        {
            return false;
        }

        int ratio = effect.effectParams[0];
        int skillId = effect.effectParams[1];

        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }
        SkillInfo skillInfo = GameConfig.Instance.GetSkillInfo(skillId);
        if (skillInfo == null)
        {
            return false;
        }
        // The skill's own Fx and Sound play on the soldier without PlayEffect's positive-id check.
        // The soldier then casts the skill, and the effect's presentation plays as well.
        pTarget.PlayFx(skillInfo.Fx, false);
        pTarget.PlaySound(skillInfo.Sound, false);

        pTarget.Cast_Spell(skillId, null);

        //播放效果
        PlayEffect(pTarget, effect.effectInfo);

        Debug.Log(String.Format("遗咒:{0} 施放技能:{1}", pOwner.getName(), skillId));

        return true;
    }

    public bool eft_BuQu(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int ratio = effect.effectParams[0];
        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }
        // The whole recorded damage is added back to the owner's HP once the roll passes. Example:
        // a 180-point hit restores 180.
        int hurtValue = pOwner.triggerEffectInfo.damage;
        pOwner.changeAttr(GOBAttrType.Type_hp, hurtValue, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("不屈:{0} 减免伤害:{1}", pOwner.getName(), hurtValue));

        return true;
    }

    public bool eft_TianXiang(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int ratio = effect.effectParams[0];
        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }

        // params[1] is read only after the roll passes. The heal is that percent of the recorded
        // damage, truncated: 200 damage at 40 heals 80.
        int percentage = effect.effectParams[1];
        int recoverhp = (int)(pOwner.triggerEffectInfo.damage * percentage / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_hp, recoverhp, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("天香:{0} 增加生命:{1}", pOwner.getName(), recoverhp));

        return true;
    }

    public bool eft_HuChi(SkillEffect effect)
    {

        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int hp_percent = effect.effectParams[0];
        int attack_percent = effect.effectParams[1];

        int curhp = pOwner.getAttr(GOBAttrType.Type_hp);
        int maxhp = pOwner.getAttr(GOBAttrType.Type_hp_max);

        // Fires only when this hit carried HP across the threshold: HP is now at or below
        // hp_percent of max, while HP plus the recorded damage was above it. Example: max 1000 at
        // 30 gives 300; a 100-point hit from 350 to 250 fires, but a later hit from 250 to 200
        // does not.
        if (curhp > maxhp * hp_percent / 100.0f)
        {
            return false;
        }

        int preHp = curhp + pOwner.triggerEffectInfo.damage;
        if (preHp <= maxhp * hp_percent / 100.0f)
        {
            return false;
        }

        // The bonus is attack_percent of the owner's current attack.
        int attack_value = (int)(pOwner.getAttr(GOBAttrType.Type_atk) * attack_percent / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_atk, attack_value, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("虎痴:{0} 增加攻击力:{1}", pOwner.getName(), attack_value));

        return true;
    }

    public bool eft_LianZhan(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = pOwner.triggerEffectInfo.target;
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        if (!pTarget.isGeneral())
        {
            return false;
        }
        // Fires only after the recorded target general has been brought to 0 HP or below.
        if (pTarget.getAttr(GOBAttrType.Type_hp) > 0)
        {
            return false;
        }

        int target_percent = effect.effectParams[0];

        // Each kill adds a percent of the current attack, so bonuses compound: atk 200 at 10
        // becomes 220, then 242.
        int attack_value = (int)(pOwner.getAttr(GOBAttrType.Type_atk) * target_percent / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_atk, attack_value, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("连斩:{0} 增加攻击力:{1}", pOwner.getName(), attack_value));

        return true;
    }

    public bool eft_ShenSu(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int ratio = effect.effectParams[0];
        int percent = effect.effectParams[1];

        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }

        // One percent drives both boosts, each taken from the owner's own current value: atk 300
        // and speed 120 at 10 add 30 and 12.
        int attack_value = (int)(pOwner.getAttr(GOBAttrType.Type_atk) * percent / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_atk, attack_value, GOBAttrOp.Attrop_Current);

        int move_value = (int)(pOwner.getAttr(GOBAttrType.Type_speed) * percent / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_speed, move_value, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("神速:{0} 攻击力加:{1} 速度加:{2}", pOwner.getName(), attack_value, move_value));

        return true;
    }

    public bool eft_YinZiBoFa(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        // The object hit back is the recorded triggerEffectInfo.owner, the one that dealt the
        // triggering damage, while the presentation still plays on the effect owner.
        MovableObject pTarget = pOwner.triggerEffectInfo.owner;
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        int ratio = effect.effectParams[0];
        int percent = effect.effectParams[1];

        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }

        // The reflected amount is percent of the recorded damage, truncated: 300 at 20 removes 60
        // HP from that attacker.
        int targetHp = (int)(pOwner.triggerEffectInfo.damage * percent / 100.0f);
        pTarget.changeAttr(GOBAttrType.Type_hp, -targetHp, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("英姿勃发:{0} 反弹伤害:{1}", pOwner.getName(), targetHp));
        return true;
    }

    public bool eft_KongChengJi(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        // No roll and no condition: whenever owner and target exist, the owner's attack grows by
        // percent of itself.
        int percent = effect.effectParams[0];

        int attack_value = (int)(pOwner.getAttr(GOBAttrType.Type_atk) * percent / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_atk, attack_value, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("空城计:{0} 增加武力:{1}", pOwner.getName(), attack_value));

        return true;
    }

    public bool eft_ZhongYi(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        //血量
        int curHp = pOwner.getAttr(GOBAttrType.Type_hp);
        int maxHp = pOwner.getAttr(GOBAttrType.Type_hp_max);

        int percent = effect.effectParams[0];
        int recover_perc = effect.effectParams[1];

        // Requires the owner's HP to be at or below percent of max. recover_perc goes through
        // Math.Abs, so a negative configured value still heals: 150 damage at -40 heals 60.
        if (curHp > maxHp * percent / 100.0f)
        {
            return false;
        }
        recover_perc = Math.Abs(recover_perc);
        int recover_hp = (int)(pOwner.triggerEffectInfo.damage * recover_perc / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_hp, recover_hp, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("忠义:{0} 回复生命:{1}", pOwner.getName(), recover_hp));

        return true;
    }

    public bool eft_YuanJun(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        // The target here is the owner's enemy player from GOBManager, not effect.getTarget(). Its
        // position is used when selectTarget is not 1.
        MovableObject pTarget = GOBManager.Instance.getEnemyPlayer(pOwner);
        if (pOwner == null || pTarget == null)
        {
            return false;
        }
        if (!pOwner.isGeneral())
        {
            return false;
        }

        int value = effect.effectParams[0];
        int selectTarget = effect.effectParams[1];
        // The soldier count is value percent of the owner's attribute 13, truncated: 500 at 10
        // gives 50.
        int targetMaxHp = pOwner.getAttr(13);
        //增加的兵
        int soldierNum = (int)(targetMaxHp * value / 100.0f);
        MovableObject selectPlayer = pTarget;
        if (selectTarget == 1)
        {
            selectPlayer = pOwner;
        }

        // getPosition returns a Vector3 struct, so shifting targetPosition.x moves only the spawn
        // point, not the chosen player. The 640 offset follows the chosen player's direction,
        // while the new soldiers always join the owner's army.
        Vector3 targetPosition = selectPlayer.getPosition();
        //根据方向重置士兵开始的位置
        if (selectPlayer.getDirection() == 1)
        {
            targetPosition.x -= 640;
        }
        else
        {
            targetPosition.x += 640;
        }
        List<MovableObject> addList = ((General)pOwner).addSoldier(soldierNum, targetPosition);
        if (addList != null && addList.Count > 0)
        {
            //播放效果
            foreach (MovableObject soldier in addList)
            {
                PlayEffect(soldier, effect.effectInfo);
                soldier.setBattleState(2);
            }

            //摄像机镜头还原
            BattleManager.Instance.CameraMovetoObj(addList[0], false, 0.3f);
        }

        Debug.Log(String.Format("援军:{0} 数量:{1}", pOwner.getName(), soldierNum));

        return true;
    }

    public bool eft_JianXion(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        // The target comes from the owner's own getTarget() and is only checked for null.
        MovableObject pTarget = pOwner.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int ratio = effect.effectParams[0];
        int percent = effect.effectParams[1];

        if (UnityEngine.Random.Range(1, 101) > ratio)
        {
            return false;
        }

        // The gain is a percentage of Type_skillDamage, applied to attribute 9.
        int attr_value = (int)(pOwner.getAttr(GOBAttrType.Type_skillDamage) * percent / 100.0f);
        pOwner.changeAttr(9, attr_value, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("奸雄:{0} 回得技力:{1}", pOwner.getName(), attr_value));
        return true;
    }

    public bool eft_HuDun(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        // percent sets the shield capacity as a share of the owner's max HP.
        int percent = effect.effectParams[0];
        int attackValue = pOwner.triggerEffectInfo.damage;
        // strParams carries the amount absorbed so far from one call to the next; Convert.ToInt32
        // turns a null string into 0.
        int buffValue = Convert.ToInt32(effect.strParams);

        int soldierMaxHp = pOwner.getAttr(GOBAttrType.Type_hp_max);
        int maxValue = (int)(soldierMaxHp * percent / 100.0f);

        //护盾吸收
        int deductValue = Math.Max(0, Math.Min(attackValue, maxValue- buffValue));
        // Absorbed now equals the recorded damage capped by the remaining capacity, never below 0,
        // and it is given back as HP. Example: max HP 1000 at 30 gives a capacity of 300; with 250
        // already absorbed, a 120 hit returns 50 and the total reaches 300.
        pOwner.changeAttr(GOBAttrType.Type_hp, deductValue, GOBAttrOp.Attrop_Current);
        buffValue += deductValue;
        // Once the total reaches capacity, strParams becomes "Release"; otherwise it holds the new
        // total for the next call.
        if (buffValue >= maxValue)
        {
            effect.strParams = "Release";
        }
        else
        {
            effect.strParams = buffValue.ToString();
        }
        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("护盾:{0} 抵御伤害:{1}", pOwner.getName(), deductValue));
        return true;
    }

    public bool eft_PiBing(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int percent = effect.effectParams[0];
        // Both cuts use the same percent of the target's own values, truncated: atk 500 and speed
        // 100 at 20 lose 100 and 20.
        int attack_value = (int)(pTarget.getAttr(GOBAttrType.Type_atk) * percent / 100.0f);
        pTarget.changeAttr(GOBAttrType.Type_atk, -attack_value, GOBAttrOp.Attrop_Current);

        int move_value = (int)(pTarget.getAttr(GOBAttrType.Type_speed) * percent / 100.0f);
        pTarget.changeAttr(GOBAttrType.Type_speed, -move_value, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pTarget, effect.effectInfo);

        Debug.Log(String.Format("疲兵:{0} 攻击力减:{1} 速度减:{2}", pTarget.getName(),attack_value, move_value));

        return true;
    }

    public bool eft_ShenDun(SkillEffect effect)
    {
        return true;
    }

    public bool eft_FengJin(SkillEffect effect)
    {
        return true;
    }

    public bool eft_ShunYi(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = GOBManager.Instance.getEnemyPlayer(pOwner);
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int percent = effect.effectParams[0];

        // The owner pays percent of its current HP before moving next to its enemy player: 800 HP
        // at 25 costs 200.
        int curhp = pOwner.getAttr(GOBAttrType.Type_hp);
        int deductHp = (int)(curhp * percent / 100.0f);
        pOwner.changeAttr(GOBAttrType.Type_hp, -deductHp, GOBAttrOp.Attrop_Current);
        //与目标距离
        int loseX = 1;
        // The offset is 128 units, doubled when the enemy is moving; it goes toward +x for
        // direction 1 and -x otherwise. Example: a moving enemy at x 500 facing 1 puts the owner
        // at 756.
        if (pTarget.isMoving())
        {
            loseX = 2;
        }
        Vector3 targetPosition = pTarget.getPosition();
        //根据方向重置士兵开始的位置
        if (pTarget.getDirection() == 1)
        {
            targetPosition.x += 128 * loseX;
        }
        else
        {
            targetPosition.x -= 128 * loseX;
        }

        pOwner.setPosition(targetPosition.x, targetPosition.y, targetPosition.z);
        // The camera then moves to the owner, with true and 0 as the other arguments.
        BattleManager.Instance.CameraMovetoObj(pOwner, true, 0);
        
        return true;
    }


    public bool eft_ZhanSha(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int ratio = effect.effectParams[0];
        //伤害加成
        float damagePercent = effect.effectParams[1] / 100.0f;
        //特效
        int fx = effect.effectParams[2];
        //条件
        int cond = effect.effectParams[3];
        //默认伤害
        float damageValue = pOwner.triggerEffectInfo.damage;
        // Base damage is the recorded hit unless strParams holds a number. eft_Hurt's PVP weapon
        // path passes its computed damage this way and reads the result back.
        if(effect.strParams != null && effect.strParams != String.Empty )
        {
            damageValue = (float)Convert.ToDouble(effect.strParams);
        }
        //血量
        if( cond > 0 )
        {
            // A cond above 0 adds a gate on the target's HP share: with cond 30, a target above
            // 30% of max HP is left alone.
            int curHp = pTarget.getAttr(GOBAttrType.Type_hp);
            int maxHp = pTarget.getAttr(GOBAttrType.Type_hp_max);
            if (curHp > maxHp * cond / 100.0f)
            {
                return false;
            }
        }
        // Simulated battles draw from BattleSimulator.GetRandom instead of Unity's Random, but the
        // comparison against ratio is the same.
        if (BattleManager.Instance.battleSimulation)
        {
            if (BattleSimulator.Instance.GetRandom() > ratio)
            {
                return false;
            }
        }
        else
        {
            if (UnityEngine.Random.Range(1, 101) > ratio)
            {
                return false;
            }
        }
        // Example: 320 damage with params[1] 50 becomes 320 * 1.5 = 480, written back to strParams
        // as text. Any failed check returns before this point, so strParams keeps its earlier
        // value.
        damageValue = damageValue * (1 + damagePercent);

        effect.strParams = damageValue.ToString();

        // params[2] is an FX id played on the target when positive, separate from the effect's own
        // presentation on the owner.
        if (fx > 0)
        {
            pTarget.PlayFx(fx, false);
        }
        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("斩杀:{0} 伤害:{1}", pOwner.getName(), damageValue));

        return true;
    }

    public bool eft_HuiChun(SkillEffect effect)
    {
        MovableObject pOwner = effect.getOwner();
        MovableObject pTarget = effect.getTarget();
        if (pOwner == null || pTarget == null)
        {
            return false;
        }

        int ratio = effect.effectParams[0];
        int percent = effect.effectParams[1];
        // Uses the same split of roll source between simulation and live battle as eft_ZhanSha.
        if (BattleManager.Instance.battleSimulation)
        {
            if (BattleSimulator.Instance.GetRandom() > ratio)
            {
                return false;
            }
        }
        else
        {
            if (UnityEngine.Random.Range(1, 101) > ratio)
            {
                return false;
            }
        }
        int curhp = pOwner.getAttr(GOBAttrType.Type_hp);
        int maxhp = pOwner.getAttr(GOBAttrType.Type_hp_max);
        // The heal is percent of max HP, capped at the missing amount: max 1000, HP 900 and
        // percent 20 give min(100, 200) = 100.
        int addValue = Math.Min(maxhp - curhp, (int)(maxhp * percent / 100.0f));
        pOwner.changeAttr(GOBAttrType.Type_hp, addValue, GOBAttrOp.Attrop_Current);

        //播放效果
        PlayEffect(pOwner, effect.effectInfo);

        Debug.Log(String.Format("回春:{0} 回复生命:{1}", pOwner.getName(), addValue));
        return true;
    }
}
