/*
 * Turns a GameObj into a battle unit with attributes, a slot-keyed spell table, an action and
 * state machine that drives animation and sound, skill and buff proxies, and an AI goal pipe.
 * Attack and Use_Skill pick a skill, hand it to m_pSkillProxy, queue its animation with
 * setNextAnim and switch state through setAction. The skill is released later from OnAniKey
 * through castSkill, unless a timed skill_cast component is pending. doUpdate runs every frame: it
 * counts down the cooldown and retarget timers, updates both proxies and runs UpdateAI unless a
 * buff blocks it. The target searches all store their result in m_pTarget, which later attacks and
 * skills use when they are given a null target.
 */
using UnityEngine;

using System;
using System.Collections.Generic;



/*
 * ½«¾ßÌåÒµÎñÖÆ×÷³Égobobject£¬×Ô¶¨ÒåµÄÒ»Ð©Êý¾Ý£¬Äæ×ßÐÝÏ¢ÏÂ
 */



public class MovableObject : GameObj
{
    /// <summary>
    /// Base key for normal attacks in m_spells. Attack adds the 1 to 3 from getAttackIndex, so
    /// attack skills sit at keys 1, 2 and 3.
    /// </summary>
    public const int attack_index_s = 0;
    /// <summary>
    /// Offset for active skills in m_spells. The slot-based methods add it themselves, so
    /// isLearnSkill(2) looks up key 12, while getSkill and getSkillID take the full key.
    /// </summary>
    public const int skill_index_s = 10;

    /// <summary>
    /// Holds all numeric attributes (hp, mp, speed, level, star). Every get, set and change wrapper
    /// below goes through it.
    /// </summary>
    protected GOBAttr m_attr;
    /// <summary>
    /// Skills keyed by slot: attacks at attack_index_s plus 1 to 3, active skills at skill_index_s
    /// plus a slot. checkTriggerPassivitySkill scans every entry.
    /// </summary>
    protected Dictionary<int, skill_info> m_spells;
    /// <summary>
    /// Per skill id, how many times a passive skill with a limited TriggerTimes has been tried.
    /// Compared with that limit before each new try.
    /// </summary>
    protected Dictionary<int,int> m_PassSkillCount;
    /// <summary>
    /// Per skill id, how many passive triggers ended as a success. The skill's effect and sound
    /// play only when this count first reaches 1.
    /// </summary>
    protected Dictionary<int,int> m_PassSkillSucceedCount;
    /// <summary>
    /// Set to true just before a passive skill is cast and read back after SkillProxy.cast_spell
    /// returns. Anything that sets passSkillTriggerSucceed to false during that call stops the
    /// success from being counted.
    /// </summary>
    protected bool m_bPassSkillTriggerSucceed;

    //×÷¸½ÔØ±ä»¯ Ìù×êÊÇÎªÁË´ïµ½×öÉ¨¾±¶¯»­²¥·Åºó×Ô¶¯·¿ÊÖ
    protected int m_NextAnim = -1;
    /// <summary>
    /// While false, isMoving reports false whatever m_State is. AIStep clears it only for the
    /// duration of its own UpdateAI and SignalProcess calls.
    /// </summary>
    protected bool m_bCheckMoveState = true;
    /// <summary>
    /// isCanMoveForwardTargetPos runs its look-ahead only while this is true and clears it on the
    /// first blocked check. Later blocked checks fall straight through to false.
    /// </summary>
    protected bool m_bFirstCheckMoveForward=true;
    /// <summary>
    /// Attack cooldown in seconds. doUpdate subtracts Time.deltaTime with no clamp, so it goes
    /// negative, and checkAttackCD passes once it is at or below zero. Attack reloads it from the
    /// soldier's AtkInterval.
    /// </summary>
    protected float			m_fCurrentAtkInterval;

    /// <summary>
    /// Current OBJ_STATE_* value. The is* queries read it and setAction writes it.
    /// </summary>
    protected uint m_State;
    /// <summary>
    /// Last OBJ_ACTION_* passed to setAction. A repeat of it is ignored unless forced.
    /// </summary>
    protected uint	m_Action;
    /// <summary>
    /// Index of the animation now playing. PlayAnim reads it to stop the previous looping sound
    /// before it is overwritten.
    /// </summary>
    protected int m_Anim;

    /// <summary>
    /// One of the BATTLE_STATE values. setBattleState turns it into an AI signal, and ClearAI
    /// re-applies it.
    /// </summary>
    protected uint m_BattleState;
    /// <summary>
    /// Stored separately and mirrored into GOBManager by setSoldierBattleState.
    /// </summary>
    protected uint m_SoldierBattleState;

    // Ä¿±êµ¥Î»
    protected MovableObject m_pTarget;
    /// <summary>
    /// Holds the skill and target waiting to be released. setAction resets it when the unit leaves
    /// attack and skill states with no timed cast pending.
    /// </summary>
    protected SkillProxy m_pSkillProxy;
	// buff proxy
	protected BuffProxy m_pBuffProxy;
	// ³¤¸´Ê±¼äÕÐ 
    protected bool m_bSkillOnset = false;
	/// <summary>
	/// Non-null while a skill with CastTime of zero or more is being cast. While set, isAttacking
	/// stays true, OnAniKey does not release the skill and setAction keeps the proxy's skill.
	/// castSkill clears it.
	/// </summary>
	protected skill_cast		m_skillcast = null;

    // ai
    protected AIGoalPipe m_pAiGoalPipe;
    /// <summary>
    /// Behavior chosen by SetBehavior. It receives the "Init" signal when it is assigned.
    /// </summary>
    protected AIBehavior m_pAiBehavior;
    /// <summary>
    /// Pending AI signal, with the empty string meaning none. UpdateAI delivers it once and empties
    /// it. setSignal overwrites it, so only the last signal set before an update is delivered.
    /// </summary>
    protected string m_Signal = string.Empty;

    // ¹¥»÷×÷ÓÃÁË×Ô¼º
    protected MovableObject m_pAttacker = null;
    /// <summary>
    /// Set to true the first time a live attacker is recorded. Only Init sets it back to false.
    /// </summary>
    protected bool m_bBeAttack=false;
    
    /// <summary>
    /// doUpdate clears this every frame, so code that needs avoidance must set it again each frame.
    /// </summary>
    protected bool m_bCollideAvoid=false;
    /// <summary>
    /// Counted down by Time.deltaTime in doUpdate without a clamp.
    /// </summary>
    protected float m_fCollideTime=0f;
    /// <summary>
    /// Retarget hold timer. searchCanAttackTarget sets it to 2 seconds when it picks a new enemy
    /// and keeps that target while the timer is above zero.
    /// </summary>
    protected float m_fAgainSearchAttackTargetTime = 0f;

    // ¾ÅÍ¬Ìõ¼þÕÐ 
    public TriggerEffectInfo triggerEffectInfo;

    /// <summary>
    /// Each call replaces the attribute store, spell table, passive counters, trigger info and both
    /// proxies with fresh objects, so earlier skills, buffs and counts are dropped. The AI behavior
    /// is chosen before these are rebuilt.
    /// </summary>
    override public void Init()
    {
        base.Init();
        m_Signal = string.Empty;
        // ³õÊ¼»¯×ÔÉíaiÐÐÎª
        InitBehavior();
        // ±»¹¥»÷×ÔÉí
        m_pAttacker = null;
        m_bBeAttack = false;
        m_bCollideAvoid = false;
        m_fCollideTime = 0f;

        triggerEffectInfo = new TriggerEffectInfo();
        m_attr = new GOBAttr();
        m_spells = new Dictionary<int, skill_info>();
        m_PassSkillCount = new Dictionary<int, int>();
        m_PassSkillSucceedCount = new Dictionary<int, int>();
    	m_fCurrentAtkInterval = 0;

		// ¹¥»÷´¥·¢
        m_pSkillProxy = new SkillProxy(this);
		// buff
		m_pBuffProxy = new BuffProxy(this);
    }

    public SkillProxy skillProxy
    {
        get { return m_pSkillProxy; }
    }

	public BuffProxy buffProxy
	{
		get {return m_pBuffProxy; }
	}

    // ³õÊ¼»¯×ÔÉíaiÐÐÎª
    private void InitBehavior()
    {
        // Generals take precedence over soldiers. A unit that is neither gets no behavior here and
        // keeps whatever m_pAiBehavior already holds.
        if (isGeneral())
        {
            SetBehavior("AIBehavior_General");
        }
        else if (isSoldier())
        {
            SetBehavior("AIBehavior_Soldier");
        }
    }

    /// <summary>
    /// Takes a skill slot, not a full key. For example index 0 checks key 10. A skill counts as
    /// learned only if both its id and its level are positive.
    /// </summary>
    public bool isLearnSkill(int index)
    {
        index = skill_index_s + index;

        if (!m_spells.ContainsKey(index))
            return false;

        skill_info pInfo = m_spells[index];
        if (pInfo == null)
            return false;

        return pInfo.id > 0 && pInfo.lv > 0;
    }

    /// <summary>
    /// Takes the full dictionary key. It returns null both for a missing key and for a stored null
    /// entry.
    /// </summary>
    public skill_info getSkill(int index)
    {
        if (!m_spells.ContainsKey(index))
            return null;

        skill_info pInfo = m_spells[index];
        if (pInfo == null)
            return null;

        return pInfo;
    }

    /// <summary>
    /// Same lookup as getSkill, but returns the id, with 0 meaning no skill.
    /// </summary>
    public int getSkillID(int index)
    {
        if (!m_spells.ContainsKey(index))
            return 0;

        skill_info pInfo = m_spells[index];
        if (pInfo == null)
            return 0;

        return pInfo.id;
    }

    /// <summary>
    /// Reads the skill currently held by the skill proxy. Returns 0 when there is no proxy or no
    /// skill.
    /// </summary>
    public int getCurSkillID()
    {
		if(m_pSkillProxy == null)
		    return 0;

		SkillInfo pSkill = m_pSkillProxy.getSkillInfo();

		if(pSkill == null)
			return 0;

		return pSkill.ID;
    }	

    override public bool isMovableObject()
    {
        return true;
    }

    //----------------------------------------------------
    public Bounds bounds
    {
        get
        {
            Vector3 pos = transform.position;
            pos.y += 0.2f;
            Bounds tbound = new Bounds(pos, new Vector3(0.1f, 0.2f, 0.1f));

            return tbound;
        }
    }

    // ÊÇ·ñÊÇ×Ô¼ºµÄ½«¾ü
    public bool isSelfGeneral()
    {
        // Camp 1 is the only camp treated as the player's own side here.
        if (getCamp() == 1)
            return true;
        else
            return false;
    }

    public virtual bool isReinGeneral()
    {
        return false;
    }

    /// <summary>
    /// Returns 0 at this level. The value keys the motion and skill sound lookups in GameConfig, so
    /// subclasses that want per-unit data override it.
    /// </summary>
    virtual public int getID()
    {
        return 0;
    }

    /// <summary>
    /// Passes its arguments to GOBAttr with the operation moved to the first position.
    /// changeAttrName and setAttrName resolve a name through GOBAttrType first.
    /// </summary>
    public void changeAttr(uint attrType, int value, GOBAttrOp attrOp)
    {
        m_attr.changeAttr(attrOp, attrType, value);
    }

    public void changeAttrName(string attrName, int value, GOBAttrOp attrOp)
    {
        uint iType = GOBAttrType.getAttrType(attrName);
        changeAttr(iType, value, attrOp);
    }

    public int getAttr(uint attrType)
    {
        return m_attr.getAttr(attrType);
    }

    public int getAttrName(string attrName)
    {
        uint iType = GOBAttrType.getAttrType(attrName);
        int nValue = getAttr(iType);

        return nValue;
    }

    public void setAttr(uint attrType, int value, GOBAttrOp attrOp)
    {
        m_attr.setAttr(attrOp, attrType, value);
    }

    public void setAttrName(string attrName, int value, GOBAttrOp attrOp)
    {
        uint iType = GOBAttrType.getAttrType(attrName);
        setAttr(iType, value, attrOp);
    }

    /// <summary>
    /// Speed, level and star are all written as base values. Moveto copies speed into the physics
    /// component.
    /// </summary>
    public void setSpeed(int speed)
    {
        setAttr((uint)GOBAttrType.Type_speed, speed, GOBAttrOp.AttrOp_Base);
    }

    public int getSpeed()
    {
        return getAttr((uint)GOBAttrType.Type_speed);
    }

    public void setLevel(int level)
    {
        setAttr((uint)GOBAttrType.Type_level, level, GOBAttrOp.AttrOp_Base);
    }

    public int getLevel()
    {
        return getAttr((uint)GOBAttrType.Type_level);
    }

    public void setStar(int star)
    {
        setAttr((uint)GOBAttrType.Type_star, star, GOBAttrOp.AttrOp_Base);
    }

    /// <summary>
    /// Despite its name, this parameterless overload reads the star attribute back.
    /// </summary>
    public int setStar()
    {
        return getAttr((uint)GOBAttrType.Type_star);
    }

    public bool getUpdateMark(uint type)
    {
        return m_attr.getUpdateMark(type);
    }

    public void clearUpdateMark()
    {
        m_attr.clearUpdateMark();
    }

    public void setTarget(MovableObject target)
    {
        m_pTarget = target;
    }

    public MovableObject getTarget()
    {
        return m_pTarget;
    }

    public MovableObject getAttacker()
    {
        return m_pAttacker;
    }

    /// <summary>
    /// The cast to MonoBehaviour makes the null test use Unity's object comparison, so a destroyed
    /// attacker does not set the flag. Setting a null attacker later leaves m_bBeAttack true.
    /// </summary>
    public void setAttacker(MovableObject attacker)
    {
        m_pAttacker = attacker;
        if ((MonoBehaviour)m_pAttacker != null)
        {
            m_bBeAttack = true;
        }
    }

    public bool isBeAttack()
    {
        return m_bBeAttack;
    }

    /// <summary>
    /// Unity's bool test on m_pTarget also fails for a destroyed target. In that case the world
    /// origin is returned.
    /// </summary>
    public Vector3 GetTargetPosition()
    {
        if (m_pTarget)
            return m_pTarget.getPosition();
        return new Vector3(0, 0, 0);
    }

    //Ä¿Ç°ÊÇÈý¸öÈ«Ñ­»·£¬Ò»¸ö¹¥»÷Ò»¸öÊÜÉËÒ»¸öËÀ
    public bool isAniLoop(int anim)
    {
        // Only idle, walk and run loop. PlayAnim uses this both for the avatar's loop flag and to
        // decide whether the previous animation's sound must be stopped.
        if (anim == GOBDefine.OBJ_ANI_IDLE ||
            anim == GOBDefine.OBJ_ANI_WALK ||
            anim == GOBDefine.OBJ_ANI_RUN)
            return true;
        return false;
    }

    public void PlayAnim(int anim)
    {
        // Only a looping previous animation has its sound stopped. One-shot sounds are left to
        // finish.
        bool bLastLoop = isAniLoop(m_Anim);
        // ÉÏÒ»¸ö¶¯»­Í£Ö¹¶àÖÚ³¡¾°
        if (bLastLoop)
        {
            MotionInfo info = GameConfig.Instance.GetMotionInfo(getID(), m_Anim);

            if (info != null)
                StopSound(info.soundID);
        }

        m_Anim = anim;
        bool bLoop = isAniLoop(anim);
        // anim indexes ANI_NAME directly, so it must be a valid OBJ_ANI_* index.
        string animationName = GOBDefine.ANI_NAME[anim];

        if (m_gobAvatar != null)
        {
            m_gobAvatar.Play(animationName, bLoop);
        }

        // The new sound loops exactly when the animation does, so the next PlayAnim call can stop
        // it.
        MotionInfo curinfo = GameConfig.Instance.GetMotionInfo(getID(), m_Anim);
        if (curinfo != null)
            PlaySound(curinfo.soundID, bLoop);
    }

    // ÔÝÍ£¶¯»­
    public void BlockAnim(float fTime)
    {
        // Only pauses the avatar for fTime. State and action are left alone.
        if (m_gobAvatar != null)
            m_gobAvatar.PausedTime(fTime);
    }

    /// <summary>
    /// Removes the visual effect of the skill now held by the proxy. Nothing happens when the proxy
    /// holds no skill.
    /// </summary>
    public void checkBreak()
    {
        SkillInfo pSkill = m_pSkillProxy.getSkillInfo();
        if (pSkill == null)
            return;

        removeFx(pSkill.Fx);
    }

    /// <summary>
    /// The animation's key frame releases the queued skill through castSkill, but only when no
    /// timed skill_cast component is pending.
    /// </summary>
    public void OnAniKey()
    {
        //¹Ø¼üÖ¡¹ö¶¯ÊÍ·Å¼¼ÄÜ
		if(m_skillcast == null)
		   castSkill();
    }

    /// <summary>
    /// In the death state, the avatar fades, or the unit is destroyed if it has no avatar, but only
    /// once no velocity motion is still playing. Otherwise OnVelocityEnd finishes the job.
    /// Reinforcement generals that end a skill notify FriendManager and do not return to idle.
    /// </summary>
    public void OnAniEnd()
    {
        if (m_State == GOBDefine.OBJ_STATE_DEATH)
        {
            if (Velocity == null || !Velocity.isPlay)
            {
                if (m_gobAvatar != null)
                    m_gobAvatar.startAlpha();
                else
                    setDestory();
            }
        }
        else
        {
            if (isGeneral() && ((General)this).reinforcements && m_State == GOBDefine.OBJ_STATE_SKILL)
            {
                FriendManager.Instance.ReinforcementsUseSkillEnd();
                return;
            }

            setAction(GOBDefine.OBJ_ACTION_IDLE);
        }
    }

    /// <summary>
    /// Counterpart of OnAniEnd. The death fade starts in whichever callback runs last, because each
    /// one checks whether the other motion is still playing.
    /// </summary>
    public void OnVelocityEnd()
    {
        if (m_State == GOBDefine.OBJ_STATE_DEATH)
        {
            if (m_gobAvatar != null)
            {
                if (!m_gobAvatar.isPlaying())
                    m_gobAvatar.startAlpha();
            }
            else
                setDestory();
        }
    }
    /// <summary>
    /// End of the fade: the unit is removed.
    /// </summary>
    public void OnAlphaEnd()
    {
        setDestory();
    }


    /// <summary>
    /// Consumed by the next attack, skill or damage action in setAction, which then resets it to
    /// -1.
    /// </summary>
    public void setNextAnim(int anim)
    {
        m_NextAnim = anim;
    }

    public void setAction(uint action)
    {
        setAction(action, false);
    }


    //bforce ºöÂÔÂß¼­£¬Ç¿ÖÆÉèÖÃ£¬¿ÉÔÚ×öÕæËÀÅÐ¶¨£¬½ÇÉ«»¹ÔÚ£¬ÂÛ¼­ÒÑËÀÈý·Ö£¬
    public void setAction(uint action, bool bforce)
    {
        if (!bforce && m_Action == action)
            return;

        if (isDeath())
        {
            int iHp = getAttr((uint)GOBAttrType.Type_hp);
            if (iHp <= 0)
                return;
        }

        m_Action = action;
        // Cleared for every action and set again only for attack and skill. isPlayHurtAni uses it
        // to avoid interrupting an attack or skill.
        m_bSkillOnset = false;

        if (action == GOBDefine.OBJ_ACTION_IDLE)
        {
            m_State = GOBDefine.OBJ_STATE_IDLE;
            PlayAnim(GOBDefine.OBJ_ANI_IDLE);
        }
        else if (action == GOBDefine.OBJ_ACTION_WALK)
        {
            m_State = GOBDefine.OBJ_STATE_MOVE;
            PlayAnim(GOBDefine.OBJ_ANI_WALK);
        }
        else if (action == GOBDefine.OBJ_ACTION_RUN)
        {
            m_State = GOBDefine.OBJ_STATE_MOVE;
            PlayAnim(GOBDefine.OBJ_ANI_RUN);
        }
        else if (action == GOBDefine.OBJ_ACTION_ATTACK)
        {
            m_State = GOBDefine.OBJ_STATE_ATTACK;
            // m_NextAnim holds the skill animation set by Attack or Use_Skill. Without one, the
            // default attack animation plays.
            if (m_NextAnim != -1)//×÷ÍÆ¼ö ÕâÀïÔÚÊ©·ÅÉÏÉÆÈô Ë®¡¢ºì Ë«×áÒý±¬ÅÐ¶¨É¨¾±¶¯»­»áÍ»¿ì½ø£¬ËùÒÔ¼ÓÁË¸±¶¯»­½Ð×÷·¢¸úÅÄ¶¯»­ÂíÉÏÇÐ»Ø
            {
                PlayAnim(m_NextAnim);
            }
            else
            {
                PlayAnim(GOBDefine.OBJ_ANI_ATTACK1);
            }
			// ÓÐ¿ÉÄÜÊÍ·Å¼¼ÄÜµÄÊ±ºòÉèÖÃ»÷´òÅÐ¶¨
			m_bSkillOnset = true;
        }
        else if (action == GOBDefine.OBJ_ACTION_SKILL)
        {
            m_State = GOBDefine.OBJ_STATE_SKILL;

            if (m_NextAnim != -1)
            {
                PlayAnim(m_NextAnim);
            }
            else
            {
                PlayAnim(GOBDefine.OBJ_ANI_SKILL01);
            }

            if(isGeneral())
			{
                // A general's skill moves the camera to it and records the skill id and skill
                // sub-state in BattleManager.
                BattleManager.Instance.CameraMovetoObj((GameObj)this, true, 0.0f);
                //Ð£¶Ô»Ø°æÓÃÀ´½ø»áÕ¹ºÍ»Ø°æµÄ
                BattleManager.Instance.currSkillID = (int)getCurSkillID();
                BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Skill;
            }

			m_bSkillOnset = true;
        }
        else if (action == GOBDefine.OBJ_ACTION_DAMAGE)
        {
            m_State = GOBDefine.OBJ_STATE_DAMAGE;
            if (m_NextAnim != -1)
            {
                PlayAnim(m_NextAnim);
            }
            else
            {
                PlayAnim(GOBDefine.OBJ_ANI_DAMAGE);
            }
        }
        else if (action == GOBDefine.OBJ_ACTION_DEATH)
        {
            m_State = GOBDefine.OBJ_STATE_DEATH;
            PlayAnim(GOBDefine.OBJ_ANI_DEATH);

            // Both modes mark the general dead and complete the battle. Only PVE dismounts the
            // general, moves the camera and runs deathProcess. Because m_State is already death,
            // Death does not replay the animation.
            if (isGeneral())
            {
                if (BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVE)
                {
                    // ·ñÔòË÷µÐ»áAttackerÖÝ¸ºÕ½
                    Death(true);
                    BattleManager.Instance.CameraMoveToDeathObj(this);
                    BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Death;
                    BattleManager.Instance.setGeneralDeath(getGUID(), true);
                    BattleManager.Instance.completedBattle();
                    BattleManager.Instance.deathProcess();
                }
                else if (BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP)
                {
                    Death(false);
                    BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Death;
                    BattleManager.Instance.setGeneralDeath(getGUID(), true);
                    BattleManager.Instance.completedBattle();
                }
            }
            else if (isSoldier())
            {
                Death();
            }
        }
        else if (action == GOBDefine.OBJ_ACTION_VICTORY)
        {
            m_State = GOBDefine.OBJ_STATE_VICTORY;
            PlayAnim(GOBDefine.OBJ_ANI_WIN);
        }
        else if (action == GOBDefine.OBJ_ACTION_STAND2)
        {
            m_State = GOBDefine.OBJ_STATE_STAND2;
            PlayAnim(GOBDefine.OBJ_ANI_STAND2);
        }

        // Reset after every action, including those that ignore it, so a stale animation cannot
        // carry over into a later attack or skill.
        m_NextAnim = -1;
        // Attack and skill states, or a pending timed cast, keep the proxy's skill so castSkill
        // can still release it. This is why Attack and Use_Skill call setSkill before setAction.
        if (m_State != GOBDefine.OBJ_STATE_ATTACK && m_State != GOBDefine.OBJ_STATE_SKILL && m_skillcast == null)
        {
            m_pSkillProxy.reset();
        }

        if (m_State != GOBDefine.OBJ_STATE_MOVE)
        {
            // Any state other than moving writes grid (0,0) as the target grid.
            setTargetGrid(new MapStage.Point2(0, 0));
        }
    }

	//dismount ÊÇ²»ÊÇÒ»¶¨Òªà¶ÏÂÀ´
    public void Death(bool dismount=true)
    {
        // The guard stops the death animation from restarting when setAction has already entered
        // the death state. dismount only matters for generals with an avatar.
        if (m_State != GOBDefine.OBJ_STATE_DEATH)
        {
            m_State = GOBDefine.OBJ_STATE_DEATH;
            PlayAnim(GOBDefine.OBJ_ANI_DEATH);
        }

        if (isGeneral())
        {
            if (dismount && m_gobAvatar != null)
                m_gobAvatar.removeMount();
            PlayVelocity("general_death");
        }
        else
            PlayVelocity("soldier_death");
    }

    /// <summary>
    /// Timers are decremented without clamping, and their checks only test for values above zero.
    /// collideAvoid is cleared here every frame. AI is skipped while the buff proxy reports
    /// isBingDong or isYunXuan.
    /// </summary>
    override public void doUpdate()
    {
        base.doUpdate();

        // ²»¹ý²»Ì«ºÃ
		m_fAgainSearchAttackTargetTime -= Time.deltaTime;
		m_fCurrentAtkInterval -= Time.deltaTime;
		m_fCollideTime -= Time.deltaTime;
		collideAvoid = false;

		if(m_pSkillProxy != null)
			m_pSkillProxy.Update();
		if (m_pBuffProxy != null)
			m_pBuffProxy.Update();

		bool bUpdateAI = true;

		// ¶³½á½ûÖ¹ÒÆ¶¯£¬´æÔÚÎóÇø
		if(m_pBuffProxy.isBingDong())
		{
			bUpdateAI = false;
		}		
		else if(m_pBuffProxy.isYunXuan())
		{
			bUpdateAI = false;
		}		

		if(bUpdateAI)
	        UpdateAI();
    }

    public void addBuff(BuffEffect buff)
    {
        if (m_pBuffProxy != null)
            m_pBuffProxy.addBuff(buff);
    }

    public void clearBuff()
    {
        if (m_pBuffProxy != null)
            m_pBuffProxy.Clear();
    }

	// ¾Å×ÔÉí´¥·¢Ìõ¼þÅÐ¶¨
    //  ´¥·¢³É¹¦Ê±£¬Ã¿×é´¥·¢³É¹¦»½ÆðÌØÐ§Ò»´Î
    public bool passSkillTriggerSucceed{
         set{
            m_bPassSkillTriggerSucceed = value;
        }
        get{
            return m_bPassSkillTriggerSucceed;
        }
    }
	
	// ¹¥»÷¸ø²ÎÊý
    public void updateTriggerEffectInfo(MovableObject owner, MovableObject target,  int damage = 0)
    {
        if (triggerEffectInfo == null)
            return;

        triggerEffectInfo.owner = owner;
        triggerEffectInfo.target = target;
        triggerEffectInfo.damage = damage;
    }

    // ¾Å¼¼ÄÜ´¥·¢ÅÐ¶¨
    public void checkTriggerPassivitySkill(Skill_TriggerType triggerType)
    {
        if(BattleManager.Instance.getBattleMode() != BattleMode.BattleMode_PVE)
            return ;

        foreach (var item in m_spells)
        {
            skill_info info = item.Value;

            if (info == null || info.skillInfo == null)
                continue;

            // ÅÐ¶ÏÒ»ÏÂ´Ë¼¼ÄÜÊÇ·ñÊÇ±»¶¯¼¼
            if (!info.skillInfo.isPassivitySkill())
                continue;

            if (info.skillInfo.TriggerCondition != (int)triggerType)
                continue;

            if (info.skillInfo.TriggerTimes != -1)
            {
                int triggerTimes = 0;

                if (m_PassSkillCount.ContainsKey(info.id))
                {
                    triggerTimes = m_PassSkillCount[info.id];
                }

                if (triggerTimes >= info.skillInfo.TriggerTimes)
                {
                    continue;
                }

                m_PassSkillCount[info.id] = ++triggerTimes;
            }

            passSkillTriggerSucceed = true;

            // Called on the SkillProxy type instead of this unit's m_pSkillProxy.
            SkillProxy.cast_spell(info.skillInfo, this, getTarget());

            if (passSkillTriggerSucceed)
            {
                // ´¥·¢Ëø´Î´¥·¢³É¹¦£¬ÌØÐ§´¦Àí
                int triggerSucceedCount = 0;
                if (m_PassSkillSucceedCount.ContainsKey(info.id))
                {
                    triggerSucceedCount = m_PassSkillSucceedCount[info.id];
                }

                m_PassSkillSucceedCount[info.id] = ++triggerSucceedCount;

                // The skill's effect and sound play only on the first success per skill id, not on
                // later ones.
                if (triggerSucceedCount == 1)
                {
                    PlayFx(info.skillInfo.Fx, false);
                    PlaySound(info.skillInfo.Sound, false);
                }
            }
        }
    }

    // ¾Å Ð§¹ûÅÐ¶¨
    public void checkTriggerBuffEffect(Buff_TriggerType triggerType)
    {
        // Delegates to the buff proxy. Nothing happens when there is none.
        if (m_pBuffProxy == null)
            return;

        m_pBuffProxy.TriggerBuffEffect(triggerType);
    }


    /// <summary>
    /// Goes idle unless the unit is dead with hp at or below zero, the same guard that setAction
    /// applies.
    /// </summary>
    public void Stand()
    {
        if (isDeath())
        {
            int iHp = getAttr((uint)GOBAttrType.Type_hp);
            if (iHp <= 0)
                return;
        }

        setAction(GOBDefine.OBJ_ACTION_IDLE);
    }

    /// <summary>
    /// Flips between direction 0 and 1. FaceTarget sets 0 when the target has a smaller x, so 0
    /// faces toward lower x.
    /// </summary>
    public void Turn()
    {
        if (isDeath())
            return;

        if (getDirection() == 0)
        {
            setDirection(1);
        }
        else
            setDirection(0);
    }

    /// <summary>
    /// A null or destroyed target falls back to m_pTarget. A target at the same x gets direction 1.
    /// </summary>
    public void FaceTarget(MovableObject target)
    {
        target = (target) ? target : m_pTarget;

        if (target == null)
            return;

        if (getPositionX() > target.getPositionX())
            setDirection(0);
        else
            setDirection(1);
    }
    /// <summary>
    /// Returns false for dead units and for goals within 2 units. Otherwise it returns true whether
    /// or not base.Moveto accepts the move, and only an accepted move switches to running. Facing
    /// follows the grid column, and a goal in the same column keeps the current facing.
    /// </summary>
    public override bool Moveto(Vector3 pos)
    {
        if (isDeath())
            return false;

        if (Vector3.Distance(pos, getPosition()) <= 2f)
        {
            return false;
        }

        MapStage.Point2 curgrid = getGrid();

        // µØÍ¼±£³Ö5ÏñËØµÄÈÝ´í
        MapStage mapStage = SceneManager.Instance.getMapStage();
        MapStage.Point2 grid = mapStage.pos2Grid(pos);

        if (grid.x < curgrid.x)
            setDirection(0);
        else if (grid.x > curgrid.x)
            setDirection(1);

        if (m_gobPhysics != null)
        {
            float fSpeed = (float)getSpeed();
            m_gobPhysics.setSpeed(fSpeed);
        }

        if (base.Moveto(pos))
        {
            setAction(GOBDefine.OBJ_ACTION_RUN);
        }

        return true;
    }

    /// <summary>
    /// Outside the battle phase the unit just goes idle. In battle, AIStep runs when the current
    /// goal's OnArrived returns false. Reinforcement generals report arrival even when dead.
    /// </summary>
    public override void OnArrived()
    {
		base.OnArrived();

        if (!isDeath())
        {
            if (BattleManager.Instance.currBattleState != BattleState.BattleState_Battle)
            {
                setAction(GOBDefine.OBJ_ACTION_IDLE);
            }
            else if (m_pAiGoalPipe != null && !m_pAiGoalPipe.getCurrentGoal().OnArrived(this))
            {
                AIStep();
            }
        }

        if (isGeneral() && ((General)this).reinforcements)
        {
            FriendManager.Instance.ReinforcementsArrived();
        }
    }

    // ×¢Òâ
    public override void OnAIArrived()
    {
        base.OnAIArrived();

        // ai
        AIStep();
    }

    /// <summary>
    /// Soldiers drop the current wait and stop when their target is within 256 units. Generals drop
    /// the wait, then run the AI with isMoving forced to false, so the decision does not see the
    /// unit as moving. They stop afterwards if they are still moving without an AI move in the
    /// pipe. The pipe is null-checked again because UpdateAI drops it when it finishes.
    /// </summary>
    private void AIStep()
    {
        if (m_pAiGoalPipe == null)
            return;

        if (isSoldier())
        {
            m_pAiGoalPipe.removeCurrentAIWait();

            MovableObject target = getTarget();
            if (target != null && Vector3.Distance(getPosition(), target.getPosition()) <= 256f)
                setAction(GOBDefine.OBJ_ACTION_IDLE);
        }
        else if (isGeneral())
        {
            m_pAiGoalPipe.removeCurrentAIWait();
            // Ì½²âÊÇ²»ÊÇ»¹ÔÚ×ß£¬ÈôÊÇ×ßÕæ¿ÉÄÜÊÇÄ¿±ê·¢ÉúÁË±ä»¯
            m_bCheckMoveState = false;
            UpdateAI();
            AIManager.Instance.SignalProcess();
            m_bCheckMoveState = true;
            if (m_pAiGoalPipe != null)
                m_pAiGoalPipe.removeCurrentAIWait();

            if (isMoving() && (m_pAiGoalPipe == null || !m_pAiGoalPipe.isAIMove()))
                setAction(GOBDefine.OBJ_ACTION_IDLE);
        }
    }

    //--------------------------------------------------
    public enum ATTACK_INDEX
    {
        ATTACK_INDEX_NONE = -1,

        ATTACK_INDEX_1 = 1,
        ATTACK_INDEX_2 = 2,
        ATTACK_INDEX_3 = 3
    }

    public uint getState()
    {
        return m_State;
    }

    public bool isStand()
    {
        return (m_State == GOBDefine.OBJ_STATE_IDLE) ? true : false;
    }

    public bool isDamage()
    {
        return (m_State == GOBDefine.OBJ_STATE_DAMAGE) ? true : false;
    }

    public bool isDeath()
    {
        return (m_State == GOBDefine.OBJ_STATE_DEATH) ? true : false;
    }

    public bool isMoving()
    {
        // Reports false while AIStep has move checks switched off.
        if (!m_bCheckMoveState)
            return false;
        return (m_State == GOBDefine.OBJ_STATE_MOVE) ? true : false;
    }

    public bool isAttacking()
    {
        // A pending timed cast counts as attacking even after the state has changed.
        return (m_State == GOBDefine.OBJ_STATE_ATTACK || m_State == GOBDefine.OBJ_STATE_SKILL || m_skillcast != null) ? true : false;
    }

    /// <summary>
    /// Moving units skip the hurt animation. Attacking units skip it once the attack or skill has
    /// started or a timed cast is pending. Every other case, including an attack whose onset flag
    /// was cleared by castSkill, plays it.
    /// </summary>
    public bool isPlayHurtAni()
    {
        if(isMoving())
            return false;

        if(isAttacking())
        {
            if(m_bSkillOnset || m_skillcast != null)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Checks in order: a living target, a controllable state, no attack in progress, then the
    /// cooldown. A null target falls back to m_pTarget.
    /// </summary>
    public bool isCanAttack(MovableObject target)
    {
        target = (target) ? target : m_pTarget;
        if (target == null)
            return false;

        if (target.isDeath())
            return false;

        if (!isCanControl())
            return false;

        if (isAttacking())
            return false;
		
        if (!checkAttackCD())
            return false;		

        return true;
    }

    public bool checkAttackCD()
    {
        if (m_fCurrentAtkInterval > 0)
            return false;
        return true;
    }

	// ¹¥»÷Ä¿±ê¿É¼ûÅÐ¶¨ÊÇÊè¹ÄÅÄÒ»ÏÂÕÐ?
	public bool isVisualRange(Vector3 targetPos)
	{
		MapStage mapStage = SceneManager.Instance.getMapStage();
		MapStage.Point2 srcGrid = getGrid();
		MapStage.Point2 tarGrid = mapStage.pos2Grid(targetPos);
		
		if(Math.Abs(srcGrid.x - tarGrid.x) <= 4)
		{
			return true;
		}
		
		return false;
	}

    /// <summary>
    /// Victory, stand2, damage and death states all block control.
    /// </summary>
    public bool isCanControl()
    {
        if (m_State == GOBDefine.OBJ_STATE_VICTORY || m_State == GOBDefine.OBJ_STATE_STAND2 || m_State == GOBDefine.OBJ_STATE_DAMAGE)
            return false;
        if (m_State == GOBDefine.OBJ_STATE_DEATH)
            return false;
        return true;
    }

    /// <summary>
    /// Soldiers use attack 2 when the target is within one grid column, otherwise attack 1. Against
    /// a general, Random is reseeded with whole seconds of Time.time, so draws repeat within a
    /// second; Range(1,100) gives 1 to 99, 51 to 99 pick attack 1 and the rest attack 3. Against
    /// other targets, attack 1 is used when the target lies in the faced direction and attack 2
    /// when it is behind.
    /// </summary>
    public int getAttackIndex(MovableObject target)
    {
        target = (target) ? target : m_pTarget;
        if (target == null)
            return 1;

        if (isSoldier())
        {
            if (Math.Abs(target.getGridX() - getGridX()) <= 1)
                return 2;
            else
                return 1;
        }
        else
        {
            if (target.isGeneral())
            {
                UnityEngine.Random.seed = (int)Time.time;
                if (UnityEngine.Random.Range(1, 100) > 50)
                    return 1;

                return 3;
            }
            else
            {
                if (getDirection() == 0)
                {
                    if (getPositionX() > target.getPositionX())
                        return 1;
                    else
                        return 2;
                }
                else
                {
                    if (getPositionX() > target.getPositionX())
                        return 2;
                    else
                        return 1;
                }
            }
        }
    }

    /// <summary>
    /// The attack key is attack_index_s plus the chosen index, for example 0 + 2 = 2. An empty slot
    /// makes the call return silently. setSkill runs before setAction, so the new attack state
    /// keeps the proxy's skill.
    /// </summary>
    public void Attack(MovableObject target)
    {
        int iAttack = getAttackIndex(target);
        iAttack = attack_index_s + iAttack;

        target = (target) ? target : m_pTarget;
        if (target == null)
            return;

        skill_info pInfo = getSkill(iAttack);
        if (pInfo == null || pInfo.id == 0)
        {
            return;
        }

        SkillInfo skill_info = pInfo.skillInfo;
        if (skill_info == null)
        {
            return;
        }

        // ´îÅä¹¥»÷¹¥»÷
        if (isSoldier())
        {
            FaceTarget(target);
            // Soldiers turn to the target and restart the attack cooldown. Generals keep their
            // facing and have no cooldown here.
            m_fCurrentAtkInterval = ((Soldier)this).getSoldierInfo().AtkInterval;
        }
		
        m_pSkillProxy.setSkill(skill_info, target);

        // ´îÅä¹¥»÷¹¥»÷
        PlayFx(skill_info.Fx, false);
        PlaySound(skill_info.Sound, false);

        setNextAnim(skill_info.Ani);
        setAction(GOBDefine.OBJ_ACTION_ATTACK);

		// ÐØÓÐ³É×¹
		if(skill_info.nSkillType == (int)SkillType.Type_Attack)
		{
			// Passive skills are checked only when the main player makes a normal attack. Buff
			// triggers run for every unit.
			MovableObject mainplayer = GOBManager.Instance.getMainPlayer();
			if(this == mainplayer)
			{
				mainplayer.updateTriggerEffectInfo(this, target, 0);
				mainplayer.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_Attack);
			}

			// Ð§¹ûÅÐ¶¨
			updateTriggerEffectInfo(this, target, 0);
			checkTriggerBuffEffect(Buff_TriggerType.Trigger_Attack);
		}
    }

    /// <summary>
    /// Takes a skill slot. Index 1 uses key 11. Fails if the skill is not learned, there is no
    /// target, or the slot is empty.
    /// </summary>
    public bool UseSkill(int index, MovableObject target)
    {
        if (!isLearnSkill(index))
            return false;

        index = skill_index_s + index;

        target = (target) ? target : m_pTarget;
        if (target == null)
            return false;

        skill_info skill = getSkill(index);
        if (skill == null || skill.id == 0)
            return false;

        SkillInfo skill_info = skill.skillInfo;

        return Use_Skill(skill_info, target);
    }

    /// <summary>
    /// Looks the skill up by id in GameConfig, so the unit does not need to have learned it.
    /// </summary>
    public bool Use_Skill(int skillID, MovableObject target)
    {
        SkillInfo skill_info = GameConfig.Instance.GetSkillInfo(skillID);
        if (skill_info == null)
            return false;
        return Use_Skill(skill_info, target);
    }

    /// <summary>
    /// Fails only for a null skill or a sealing buff, and does not check mp or cooldown, which
    /// isCanUseSkill does. For non-passive skills, generals spend energy, lose NeedMp from current
    /// mp and start the cooldown. Burst skills also reset the camera follow and show the skill
    /// banner unless isFataSkill is true.
    /// </summary>
    public bool Use_Skill(SkillInfo skillInfo, MovableObject target)
    {
        if (skillInfo == null)
            return false;
		
        if (buffProxy.isFengJin())
			return false;

        // ÊÖ¶¯¼¼ÄÜ¼¼ÄÜOK
        if (skillInfo.nSkillType != (int)(SkillType.Type_PassSkill) && isGeneral())
        {
            // ÏûºÄÄÜÁ¿
            ((General)this).ConsumeEnergy();
            changeAttr((uint)GOBAttrType.Type_mp, -skillInfo.NeedMp, GOBAttrOp.Attrop_Current);
			
            // CD
            ((General)this).SkillCD(skillInfo.ID);

            // ±¬·¢ÐÍÊÍ·Å¼¼ÄÜÊ±Ìø³öÏÔÊ¾
            if (skillInfo.nSkillType ==(int)(SkillType.Type_Skill))
            {
                GameObj followObj = CameraControl.Instance.GetLookFollowGeneral();
                if (followObj == null)
                {
                    followObj = GOBManager.Instance.getMainPlayer();
                }

                CameraControl.Instance.SetLookFollowGeneral(followObj);	// ÖØÐÂÏÔÊ¾ÓÐ¸ù¾Ý½ÇÉ«Î»ÖÃ°ÚÉèÉãÏñ»ú

				// ÌØÊâ¼¼ÄÜ
                if (!((General)this).isFataSkill(skillInfo.ID) && InterfaceManager.Instance.skillShow != null)
                {
					InterfaceManager.Instance.skillShow.showSkill(((General)this).getGeneralInfo(), skillInfo);                        
                }
            }
        }
		
		// ³¤¸´¼¼ÄÜ´¦Àí
		if(skillInfo.CastTime >= 0)
		{
			// A CastTime of zero or more, given in milliseconds, attaches a timed cast. For
			// example 1500 becomes 1.5 seconds. Negative values skip it.
			m_skillcast = gameObject.AddComponent<skill_cast>();
			if(m_skillcast != null)
			{
				m_skillcast.owner  = this;
				m_skillcast.mCastTime = (float)skillInfo.CastTime / 1000;
			}
		}
		

        m_pSkillProxy.setSkill(skillInfo, target);
        PlayFx(skillInfo.Fx, false);
       
        if (isGeneral())
        {
            // Generals play the skill sound through the global AudioManager. Other units play it
            // on themselves.
            AudioManager.Instance.PlaySound(skillInfo.Sound);
        }
        else
            PlaySound(skillInfo.Sound, false);


        // ¶¯×÷×´Ì¬ÉèÖÃ
        setNextAnim(skillInfo.Ani);
        // The skill state keeps the proxy's skill alive until castSkill.
        setAction(GOBDefine.OBJ_ACTION_SKILL);

        // ½ÇÉ«ÃüÖÐÉù
        int iSkillCommonSoundID = GameConfig.Instance.getSkillSoundID(getID(), skillInfo.ID);
        // An extra per-character sound for this skill plays when GameConfig returns a positive id.
        if (iSkillCommonSoundID > 0)
            AudioManager.Instance.PlaySound(iSkillCommonSoundID);

		if(skillInfo.nSkillType != (int)SkillType.Type_PassSkill)
		{
			// Only burst-type skills used by the main player fire Trigger_Skill passives.
			if(skillInfo.nSkillType == (int)SkillType.Type_Skill)
			{
				MovableObject mainplayer = GOBManager.Instance.getMainPlayer();
				if(this == mainplayer)
				{
					mainplayer.updateTriggerEffectInfo(this, target, 0);
					mainplayer.checkTriggerPassivitySkill(Skill_TriggerType.Trigger_Skill);
				}
			}
		}

        return true;
    }

    // É¾³ývalue¼¼ÄÜÊÍ·Å´¦ÀíÊÇ²»ÐÐµÄ£¬cast¹ÊÒâÇ¬ÖÆ
    public void castSkill()
    {
        m_pSkillProxy.cast_spell();


		// ³¤¸´¼¼ÄÜ´¦Àí
        m_bSkillOnset = false;
		m_skillcast = null;
    }

    // ¶à ÓÚµ¥»÷?¨
    //Âß¼­ÉÏÓÅ»¯Ò»ÏÂ£¬Ã»ÐÄÇé×ö.
    public void Cast_Spell(int skillID, MovableObject target)
    {
        SkillInfo skill_info = GameConfig.Instance.GetSkillInfo(skillID);
        if (skill_info == null)
            return;
        SkillProxy.cast_spell(skill_info, this, target);
    }

    /// <summary>
    /// True only in the skill state while the proxy holds a burst-type skill. UpdateAI pauses a
    /// general's AI during that time.
    /// </summary>
    public bool isSkillCasting()
    {
        if (m_State != GOBDefine.OBJ_STATE_SKILL)
            return false;

        if (m_pSkillProxy == null || m_pSkillProxy.getSkillInfo() == null)
            return false;

        if (m_pSkillProxy.getSkillInfo().nSkillType == (int)(SkillType.Type_Skill))
            return true;

        return false;
    }

    // ÊÇ·ñÄÜ¹»Ê¹ÓÃ¼¼ÄÜ
    public bool isCanUseSkill(int index, bool checkTarget=false)
    {
        if (!isLearnSkill(index))
            return false;

        index = skill_index_s + index;

        skill_info skill = getSkill(index);
        if (skill == null || skill.id == 0)
            return false;

        SkillInfo skill_info = skill.skillInfo;

        if (skill_info == null)
            return false;

        if (getAttr((uint)GOBAttrType.Type_mp) < skill_info.NeedMp)
            return false;

        if (isGeneral())
        {
            // CDÅÐ¶¨
            if (((General)this).GetSkillCDRecoverTime(skill.id) > 0.0f)
                return false;
        }

        if (checkTarget && skill_info.bCheckTarget && skill_info.isActiveSkill())
        {
            MapStage mapStage = SceneManager.Instance.getMapStage();
            if (mapStage != null)
            {
                bool find = false;
                int band = 3;
                int range = 2;
                MapStage.Point2 grid = getGrid();

                for (int x = grid.x - band; x <= grid.x + band; ++x)
                {
                    if (find)
                        break;

                    for (int y = grid.y - range; y <= grid.y + range; ++y)
                    {
                        MovableObject targetObj = mapStage.getGridObj(new MapStage.Point2(x, y));

                        if (targetObj != null && !targetObj.isDeath() && targetObj.getCamp() != getCamp())
                        {
                            find = true;
                            break;
                        }
                    }
                }

                if (!find)
                    return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The same slot and mp checks as isCanUseSkill, without the cooldown and target checks.
    /// </summary>
    public bool isMPEnough(int index)
    {
        if (!isLearnSkill(index))
            return false;

        index = skill_index_s + index;

        skill_info skill = getSkill(index);
        if (skill == null || skill.id == 0)
            return false;

        SkillInfo skill_info = skill.skillInfo;

        if (skill_info == null)
            return false;

        if (getAttr((uint)GOBAttrType.Type_mp) < skill_info.NeedMp)
            return false;

        return true;
    }

    // ÊÇ·ñÔÚ¹¥»÷·¶Î§ÄÚ£¬½ö½öÓÃÓÚ ×Ô¶¯´îÅäAI£¬
    // Ê÷ÉÏ¸öÅÐ¶¨£¬¹¥»÷·¶Î§Ó¦¸ÃÊÇÐý×ªµÄ£¨ÊÍ·Å¼¼Äî£¬waht ?¨‘?¨‘?¨‘
    public bool isAttackRange(MovableObject target)
    {
        target = (target) ? target : m_pTarget;
        if (target == null)
            return false;

        skill_info skill = getSkill(attack_index_s + (int)ATTACK_INDEX.ATTACK_INDEX_1);
        if (skill == null || skill.id == 0)
            return false;

        SkillInfo skill_info = skill.skillInfo;

        if (skill_info == null)
            return false;

        MapStage.Point2 srcGrid = this.getGrid();
        MapStage.Point2 dstGrid = target.getGrid();

        if (Math.Abs(srcGrid.x - dstGrid.x) > skill_info.RangeX || Math.Abs(srcGrid.y - dstGrid.y) > skill_info.RangeY)
            return false;

        // ´ËÊ±»¹ÔÚÒÆ¶¯µÄÎÞ·¨¹¥»÷µ½
        if (isMoving())
        {
            Vector3 srcPos = this.getPosition();
            Vector3 dstPos = target.getPosition();

            if (Math.Abs(srcPos.x - dstPos.x) > skill_info.RangeX * 128 + 5 || Math.Abs(srcPos.y - dstPos.y) > skill_info.RangeY * 80 + 5)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Priority: a living enemy attacker in range, where bow soldiers take it only when it is
    /// adjacent. Next, the current enemy target in range, which is kept while the retarget timer or
    /// the cooldown is running. Otherwise the row is scanned.
    /// </summary>
    public MovableObject searchCanAttackTarget()
    {
        // Éñ»ú±»¹¥»÷ 
        if (m_pAttacker != null && m_pAttacker.getCamp() != getCamp() && !m_pAttacker.isDeath() && isAttackRange(m_pAttacker))
        {
            // ½¢±øÅäÖÃ³Ö¾Ã¹¥»÷²»ÊÊºÏÕâÑù¼Ó
            if (isBowSoldier())
            {
                if (MapStage.Point2.Distance(m_pAttacker.getGrid(), getGrid()) <= 1)
                {
                    m_pTarget = m_pAttacker;
                    return m_pTarget;
                }
            }
            else
            {
                m_pTarget = m_pAttacker;
                return m_pTarget;
            }
        }
        if (m_pTarget != null && m_pTarget.getCamp() != getCamp())
        {
            // »ù±¾¹¥»÷Ä¿±êÊÇ·ñÔÚ¹¥»÷·¶Î§
            if (!m_pTarget.isDeath() && isAttackRange(m_pTarget))
            {
                if (againSearchAttackTargetTime > 0 || !checkAttackCD())
                    return m_pTarget;

                // ½¢±øÅäÖÃ³Ö¾Ã¹¥»÷²»ÊÊºÏÕâÑù¼Ó
                if (isBowSoldier())
                {
                    if (MapStage.Point2.Distance(m_pTarget.getGrid(), getGrid()) <= 1)
                        return m_pTarget;
                }
                else
                    return m_pTarget;
            }
        }
        else
        {
            // Ô­À´Ã»ÓÐÄ¿±ê
            if (againSearchAttackTargetTime > 0 || !checkAttackCD())
                return m_pTarget;
        }

        // ·ñÔò·µ»ØÇ°ÓÐ¼ÙÄ¿±ê£¬²»ÐÐ£¬ÒÔÇ°Ô­ÏÈ¹¥»÷²»ÊÇÔÚ·¶Î§ÄÚµÄ£¬»áÇÐ»»ÂÒÅÜ
        MapStage stage = SceneManager.Instance.getMapStage();
        if (stage == null)
            return null;

        skill_info skill = getSkill(attack_index_s + (int)ATTACK_INDEX.ATTACK_INDEX_1);
        if (skill == null || skill.id == 0)
            return null;

        SkillInfo skillInfo = skill.skillInfo;
        if (skillInfo == null)
            return null;

        int[,] PriorityCheck;
        // 2010Äê9ÔÂ11ÈÕÐÞ¸Ä£¬ËÑË÷×ù±êÓ¦¸ÃÊÇ·´Ïò£¬²»ÓÃ1,-1,Óë1,1
        PriorityCheck = new int[2, 2] { { 1, 1 }, { -1, -1 } };
        if (getDirection() == 0)
            PriorityCheck = new int[2, 2] { { -1, -1 }, { 1, 1 } };

		// Always 2 sides. The k loop runs only for k = 0, so the scan never leaves the unit's own
		// grid row.
		int lNum = ((int)PriorityCheck.GetLongLength(0));
		MapStage.Point2 targetPos;
		targetPos =  new MapStage.Point2();
		bool checkNext = false;
		MapStage.Point2 grid = getGrid();
		for(int i = 0; i < lNum; i++)
		{
			for(int j = 1; j <= skillInfo.RangeX; j++)
			{
				for(int k = 0; k <= 0; k++)
				{
					targetPos.x = grid.x + PriorityCheck[i, 0] * j;
					targetPos.y = grid.y + PriorityCheck[i, 1] * k;

					// Leaving the stage on the first side moves the scan to the second side. On
					// the second side the search gives up and clears the target.
					if (!stage.isStageArea(targetPos))
					{
						// ·ñÔòÊÇÖÐ¿éµÄµØÍ¼ÖÐ£¬left,right Ã»ÓÐÄ¿±ê£¬suck
						if(i == 1)
						{ 
							m_pTarget = null;
							return null;
						}
						checkNext = true;
						break;
					}

					MovableObject obj = stage.getGridObj(targetPos);
					// Empty cells and dead units are skipped. The nearest living enemy within
					// RangeX cells wins and starts a 2-second hold. A friendly unit blocks that
					// side the same way the stage edge does.
					if (obj && !obj.isDeath() && obj != (MovableObject)this)
					{
						if (obj.getCamp() != getCamp())
						{
							// ¹¥»÷·¶Î§ÄÚÓÐÄ¿±êµ¥Î»£¬ÔòÓÅÏÈ¹¥»÷¸Ãµ¥Î»£¬ÒÔ·ÀÖ¹Ç¶Ì××î½üµÄ²î¾àÅÐ¶¨³öÏÖÎóÇø£¬to
							m_pTarget = obj;

							if(m_pTarget != null)
								againSearchAttackTargetTime = 2f;
							return obj;
						}
						else
						{
							// ¶Ó»áÈçºÎ£¿
							if (i == 1)
							{
								m_pTarget = null;
								return null;
							}
							checkNext = true;
							break;
						}
					}
				}
				if (checkNext)
				{
					checkNext = false;
					break;
				}
			}
		}

        // No enemy was found on either side, so the target is cleared.
        m_pTarget = null;
        return null;
    }

    /// <summary>
    /// The three searches below delegate to GOBManager and overwrite m_pTarget, even with null.
    /// </summary>
    public MovableObject searchTarget()
    {
        m_pTarget = GOBManager.Instance.getNearestTarget(this);
        return m_pTarget;
    }

    public MovableObject searchAttackTarget()
    {
        m_pTarget = GOBManager.Instance.getNearestAttackTarget(this);
        return m_pTarget;
    }

    public MovableObject searchGeneral()
    {
        m_pTarget = GOBManager.Instance.getEnemyPlayer(this);
        return m_pTarget;
    }

    /// <summary>
    /// True when the unit is within 2 units of its grid cell's centre, measured at its current
    /// height.
    /// </summary>
    public bool isCurrentGridCenter()
    {
        return isCurrentGridCenter(2f);
    }

    public bool isCurrentGridCenter(float epsilon)
    {
        MapStage stage = SceneManager.Instance.getMapStage();
        Vector3 gridPos = stage.grid2Pos(getGrid(), getPositionY());
        if (Mathf.Abs(Vector3.Distance(gridPos, getPosition())) <= epsilon)
            return true;
        return false;
    }
	
	/// <summary>
	/// Needs a path, and a next point that is neither the -1 marker in x nor the unit's own
	/// position.
	/// </summary>
	public bool isCanMoveTraceTarget(Vector3 targetPos)
	{
		List<MapStage.Point2> paths = AIInterface.searchPaths(this.getPosition(), targetPos);
		if (paths == null || paths.Count == 0)
            return false;


        Vector3 realTarget = AIInterface.searchCurrPath(this, ref paths);
        if (realTarget.x == -1f)
            return false;

        if (realTarget == this.getPosition() )
            return false;
      
        return true;
	}
	
	/// <summary>
	/// True when the target cell is empty, holds this unit, or holds a moving unit. On the first
	/// blocked check only, a blocker that is advancing lets the unit look up to 4 cells of 128
	/// further along x. From x 600 toward 400 it checks 272, 144, 16 and -112, succeeding at the
	/// first free or moving cell and failing at any occupant that is not advancing.
	/// </summary>
	public bool isCanMoveForwardTargetPos(Vector3 targetPos)
	{
		MapStage stage = SceneManager.Instance.getMapStage();
		if(stage == null)
			return false;
		
		MovableObject obj = stage.getPosObj(targetPos);
        if (obj == null || (MovableObject)obj == this)
            return true;

        if(obj.isMoving())
		    return true;		
		
        // ÕÒµ½Ã»ÓÐÄÜÖ±½Ó¹¥»÷µ½µÄÄ¿±ê£¬·âÍÁÕ½ÈÏÎªÄÜ¹»Ö±½Ó¹¥»÷µÃµ½µÄµ¥Î»Ö»ÄÜÏòÇ°Òì½ø
		
		
		if(m_bFirstCheckMoveForward)
		{
			m_bFirstCheckMoveForward=false;
			// ·ÀÖ¹ÏòÕ¼¾ÝË¢ÐÂ½ø×ÔÉíµÄ¶¯×÷×´Ì¬£¬·ñÔòaiµÄ×´Ì¬ÓÐÎó£¬·ÀÖ¹ÀÄÉÆµ¥Î»£¨Ë®½¹¡¢Ðìºê£©ch?¨
			if(obj.getBattleState() != (uint)(BATTLE_STATE.BATTLE_STATE_FORWARD))
				return false;
			
			Vector3 srcpos = getPosition();
			for(int i=0;i<4;i++)
			{
				if(srcpos.x>targetPos.x)
				{
					targetPos.x-=128;
				}
				else
				{
					targetPos.x+=128;
				}
				
				obj = stage.getPosObj(targetPos);
				if(obj == null||obj.isMoving())
			    {
					return true;
				}
				else
				{
					if(obj.getBattleState() != (uint)(BATTLE_STATE.BATTLE_STATE_FORWARD))
						return false;
				}
			}
		}
		
		return false;
	}

    /// <summary>
    /// Takes a skill slot and searches a target for that skill.
    /// </summary>
    public MovableObject searchSkillIndexTarget(int index)
    {
        index = skill_index_s + index;
        
        skill_info skill = getSkill(index);
        if (skill == null || skill.id == 0)
            return null;

        return searchSkillTarget(skill.skillInfo);
    }

    public MovableObject searchSkillTarget(int skillID, bool bButtle=false)
    {
        SkillInfo skill_info = GameConfig.Instance.GetSkillInfo(skillID);
        if (skill_info == null)
            return null;
        return searchSkillTarget(skill_info, bButtle);
    }

    /// <summary>
    /// The self pair and the enemy pair are tested independently, so a mask holding both kinds ends
    /// up with the enemy choice. Npc variants fall back to the unit itself or to the enemy player.
    /// A mask matching neither pair returns the existing m_pTarget unchanged.
    /// </summary>
    public MovableObject searchSkillTarget(SkillInfo skillInfo, bool bButtle = false)
    {
        if (skillInfo == null)
            return null;

        if ((skillInfo.nTargetType & (int)TargetType.TargetType_Self) != 0)
        {
            m_pTarget = this;
        }
        else if ((skillInfo.nTargetType & (int)TargetType.TargetType_SelfNpc) != 0)
        {
            m_pTarget = GOBManager.Instance.getAssembleSelfSoldier((MovableObject)this);
            if (m_pTarget == null)
                m_pTarget = this;
        }
        if ((skillInfo.nTargetType & (int)TargetType.TargetType_Enemy) != 0)
        {
            m_pTarget = GOBManager.Instance.getEnemyPlayer((MovableObject)this);
        }
        else if ((skillInfo.nTargetType & (int)TargetType.TargetType_EnemyNpc) != 0)
        {
            m_pTarget = GOBManager.Instance.getAssembleEnemySoldier((MovableObject)this);
            if (m_pTarget == null)
                m_pTarget = GOBManager.Instance.getEnemyPlayer((MovableObject)this);
        }

        return m_pTarget;
    }

    // AI
    public void UpdateAI()
    {
        // Stops once the battle state reaches the reward request or any later value.
        if (BattleManager.Instance.currBattleState >= BattleState.BattleState_Request_Reward)
        {
            return;
        }

        if (isGeneral() && isSkillCasting())
        {
            return;
        }

        // ±»¶¯ÏûÏ¢,µ¥Î»½ø¶È±£»¤£¬·ÀÖ¹³öÏÖ·¢ËÍÏûÏ¢£¬ÕâÊ±ºò±»È¡ÏûÏûÏ¢£¬aiÌ½ÏûÏ¢Ê±»ò³öÏÖerror
        if (m_Signal != string.Empty)
        {
            // The pending signal is delivered once and then cleared, before the global signal
            // queue is processed.
            AIManager.Instance.Signal(this, m_Signal);
            m_Signal = string.Empty;
        }

        AIManager.Instance.SignalProcess();

        if (m_pAiGoalPipe != null)
        {
            // The goal pipe gets milliseconds: a 0.016 second frame becomes 16. A finished pipe is
            // dropped, and the behavior selects a new one.
            uint nDeltaTick = (uint)(Time.deltaTime * 1000.0f);
            m_pAiGoalPipe.Execute(this, nDeltaTick);

            if (m_pAiGoalPipe.IsFinished())
                m_pAiGoalPipe = null;
        }
    }

    /// <summary>
    /// Re-applying the current battle state queues its signal again, so the behavior picks a fresh
    /// pipe on the next UpdateAI.
    /// </summary>
    public void ClearAI()
    {
        m_pAiGoalPipe = null;
        AIManager.Instance.ClearSignal(this);
        setBattleState(getBattleState());
    }

    /// <summary>
    /// True when another object occupies this unit's own grid cell.
    /// </summary>
    public bool isColliding()
    {
        MapStage stage = SceneManager.Instance.getMapStage();
        if (stage == null)
            return false;
        GameObj obj = stage.getGridObj(getGrid());
        if (obj != null && (GameObj)obj != this)
            return true;

        return false;
    }

    // ÅÐ¶ÏÊÇ·ñÐèÒª±Ü²é
	public bool collideAvoid
    {
        set{
        m_bCollideAvoid=value;
        }
        get{
        return m_bCollideAvoid;
        }
    }

    // ²éÑ¯ÏûÏ¢ÅÐ¶¨
	public float collideTime
    {
        set{
        m_fCollideTime=value;
        }
        get{
        return m_fCollideTime;
        }
    }

    // ÇÐ»»ãÐÖµÅÐ¶¨¹¥»÷Ä¿±ê ÊÇ¸øÔ¶³Ì¶ÓÎéAIÐ´µÄ - -¶Ì¾àÀë¸ÐÈ¾ÖØµãÔÚÇÐ»»Ä¿±ê½Ç¶È×´Ì¬  ÓÀ±²¹¥»÷Ä¿±êÔÚ·¶Î§ÄÚ
	public float againSearchAttackTargetTime
    {
        set{
        m_fAgainSearchAttackTargetTime=value;
        }
        get{
          return m_fAgainSearchAttackTargetTime;
        }
    }

    public void SetBehavior(string behaviorName)
    {
        // Re-selecting the same behavior does nothing, so "Init" is not sent twice. An unknown
        // name leaves m_pAiBehavior null.
        if(m_pAiBehavior != null && m_pAiBehavior.GetName() == behaviorName)
            return ;

        m_pAiBehavior = AIManager.Instance.GetAiBehavior(behaviorName);
        if(m_pAiBehavior != null)
            m_pAiBehavior.OnSignal(this, "Init");
    }

    public AIBehavior GetBehavior()
    {
        return m_pAiBehavior;
    }

    //-----------------------------------------
    public enum BATTLE_STATE
    {
        /// <summary>
        /// These values are stored in m_BattleState and index BATTLE_STATE_NAME.
        /// </summary>
        BATTLE_STATE_STAY       = 0,    // Õ¾Á¢
        BATTLE_STATE_FORWARD    = 1,    // Ç°½ø
        BATTLE_STATE_ASSAULT    = 2,    // Í»»÷
    }

    public void setSoldierBattleState(uint state)
    {
        m_SoldierBattleState = state;
        GOBManager.Instance.changeSoldierBattleState(this, state);
    }

    // ½«¾üÒÔ³ý½«¾üÎÞÕ½¶·×´Ì¬
    public void setBattleState(uint state)
    {
        m_BattleState = state;

        if (m_BattleState == (uint)BATTLE_STATE.BATTLE_STATE_STAY)
        {
            setSignal("OnStay");
        }
        else if (m_BattleState == (uint)BATTLE_STATE.BATTLE_STATE_FORWARD)
        {
            setSignal("OnMoveForward");
        }
        else if (m_BattleState == (uint)BATTLE_STATE.BATTLE_STATE_ASSAULT)
        {
            setSignal("OnMoveAssault");
        }
    }

    // ÖØÐÂÉèÖÃ½¢±ø´î¹¥»÷×´Ì¬
    public uint getBattleState()
    {
        return m_BattleState;
    }

    public uint getSoldierBattleState()
    {
        return m_SoldierBattleState;
    }

    public string getBattleStateName()
    {
        uint stateid = (uint)getBattleState();
        // The stored state must be a valid index into BATTLE_STATE_NAME.
        return GOBDefine.BATTLE_STATE_NAME[stateid];
    }

    public void setSignal(string signal)
    {
        m_Signal = signal;
    }

    /// <summary>
    /// Replaces the current pipe outright.
    /// </summary>
    public void OnSelectPipe(AIGoalPipe pPipe)
    {
        if (m_pAiGoalPipe != null)
        {
            m_pAiGoalPipe = null;
        }

        m_pAiGoalPipe = pPipe;
    }

    /// <summary>
    /// A running pipe takes the new one as a pushed goal. With no pipe, the new one becomes
    /// current.
    /// </summary>
    public void OnAddPipe(AIGoalPipe pPipe)
    {
        if (m_pAiGoalPipe != null)
        {
            m_pAiGoalPipe.PushGoal(pPipe);
        }
        else
        {
            m_pAiGoalPipe = pPipe;
        }
    }
}
