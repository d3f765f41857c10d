/*
 * Dispatches string signals to the abstract state handlers that a concrete behavior implements. It
 * also gives those handlers helpers that queue goal pipes and pick destinations for the object
 * that sent the signal. OnSignal stores the sender in m_pCurWho only while the handler runs, so
 * the pipe and position helpers act only from inside a handler and otherwise return their failure
 * values or do nothing. Position helpers return (-1,-1,-1) when they find no spot. The Move and
 * Track methods turn that into integer status codes before queueing "goto", "movefast" or "action"
 * pipes through AIManager's proxy.
 */
using System;
using System.Globalization;
using UnityEngine;
/// <summary>
/// AI行为处理类，
/// 主要是对AI发来的信号进行处理
/// </summary>
public abstract class AIBehavior
{
    protected string        m_BehaviorName;     //行为名称
    /// <summary>
    /// Set only while OnSignal runs and null otherwise, which makes the helpers below return their
    /// failure values.
    /// </summary>
    protected MovableObject m_pCurWho;          //当前接受信号的主体对象

    #region 定义AI行为接口
    /// <summary>
    /// 巡逻阶段 和 未识别敌人阶段
    /// </summary>
    public abstract void OnPatrol();
    /// <summary>
    /// 停止或站立
    /// </summary>
    public abstract void OnStay();
    /// <summary>
    ///  向前移动
    /// </summary>
    public abstract void OnMoveForward();
    /// <summary>
    ///  冲刺移动 (动作加快，速移)
    /// </summary>
    public abstract void OnMoveAssault();
    /// <summary>
    ///  战斗状态
    /// </summary>
    public abstract void OnBattleState();
    /// <summary>
    ///  受伤的阶段
    /// </summary>
    public abstract void OnHurt();
    /// <summary>
    ///  死亡的阶段
    /// </summary>
    public abstract void OnDead();
    /// <summary>
    /// 逃跑和回撤阶段
    /// </summary>
    public abstract void OnEscape();
    /// <summary>
    /// 复活的阶段
    /// </summary>
    public abstract void OnRelive();
    /// <summary>
    /// 躲避阶段
    /// </summary>
    public abstract void OnAvoid();
    #endregion


    public AIBehavior(string behaviorName)
    {
        m_pCurWho = null;
        m_BehaviorName = behaviorName;
    }
    /// <summary>
    /// 行为类初始化
    /// </summary>
    public virtual void Init(){ }
    public string GetName()
    {
        return m_BehaviorName;
    }
    /// <summary>
    /// 接受AI发来的信号
    /// </summary>
    public void OnSignal(MovableObject pWho, string signal)
    {
        // The subject is set before dispatch and cleared after it, so SelectPipe and AddPipe calls
        // made by a handler act on this sender.
        m_pCurWho = pWho;
        CallSignal(signal);
        m_pCurWho = null;
    }
    /// <summary>
    /// 处理信号
    /// </summary>
    /// <param name="signal"></param>
    private void CallSignal(string signal)
    {
        // Matching is exact and case-sensitive. A signal with no branch here is ignored, and
        // "Init" routes to Init rather than to a state handler.
        if (signal == "OnMoveAssault")
        {
            OnMoveAssault();
        }
        else if (signal == "OnMoveForward")
        {
            OnMoveForward();
        }
        else if (signal == "OnStay")
        {
            OnStay();
        }
        else if (signal == "OnPatrol")
        {
            OnPatrol();
        }
        else if (signal == "OnBattleState")
        {
            OnBattleState();
        }
        else if (signal == "OnHurt")
        {
            OnHurt();
        }
        else if (signal == "OnDead")
        {
            OnDead();
        }
        else if (signal == "OnEscape")
        {
            OnEscape();
        }
        else if (signal == "OnRelive")
        {
            OnRelive();
        }
        else if (signal == "OnAvoid")
        {
            OnAvoid();
        }
        else if (signal == "Init")
        {
            Init();
        }
    }

#region AI接受信号后要执行的操作
    /// <summary>
    /// 被临时主角主动发令执行操作
    /// </summary>
    public void DoSomething()
    {
        if (m_pCurWho == null)
        {
            return;
        }
        // Only a general in the CAMP_Tetrarch camp gets OnAIProcess; any other subject makes this
        // a no-op.
        if (m_pCurWho.isGeneral() && m_pCurWho.getCamp() == GOBDefine.CAMP_Tetrarch)
        {
            ((General)m_pCurWho).OnAIProcess();
        }
    }
    /// <summary>
    /// 选择管道
    /// </summary>
    public void SelectPipe(string pPipeName, params string[] arg)
    {
        if (m_pCurWho == null)
        {
            return;
        }
        AIGoalPipe pPipe = null;
        // Arguments fill the pipe's two parameters by position, and a missing one becomes an empty
        // string. Three or more arguments create no pipe at all.
        switch (arg.Length)
        {
            case 0:
                {
                    pPipe = AIManager.Instance.GetAIProxy().CreateAiGoalPipe(pPipeName, string.Empty, string.Empty);
                }
                break;
            case 1:
                {
                    pPipe = AIManager.Instance.GetAIProxy().CreateAiGoalPipe(pPipeName, arg[0].ToString(), string.Empty);
                }
                break;
            case 2:
                {
                    pPipe = AIManager.Instance.GetAIProxy().CreateAiGoalPipe(pPipeName, arg[0].ToString(), arg[1].ToString());
                }
                break;
            default:
                break;
        }
        // CreateAiGoalPipe returns null for a name that was never registered, and then nothing is
        // selected.
        if (pPipe != null)
        {
            m_pCurWho.OnSelectPipe(pPipe);
        }
    }
    public void SelectPipe(string pPipeName, params int[] arg)
    {
        // Integers are turned into strings and passed to the string overload. With no arguments it
        // passes one empty string, which ends the same as passing none, and more than two integers
        // do nothing.
        switch (arg.Length)
        {
            case 0:
                {
                    SelectPipe(pPipeName, new string[] { string.Empty });
                }
                break;
            case 1:
                {
                    SelectPipe(pPipeName, new string[] { arg[0].ToString() });
                }
                break;
            case 2:
                {
                    SelectPipe(pPipeName, new string[] { arg[0].ToString(), arg[1].ToString() });
                }
                break;
            default:
                break;
        }
    }

    public void SelectPipe(string pPipeName)
    {
        // Same as passing one empty argument: both pipe parameters end up empty.
        SelectPipe(pPipeName, new string[] { string.Empty });
    }

    /// <summary>
    /// 添加管道
    /// </summary>
    public void AddPipe(string pPipeName, params string[] arg)
    {
        if (m_pCurWho == null)
        {
            return;
        }
        // Same argument handling as SelectPipe, except that the built pipe is handed to OnAddPipe
        // instead of OnSelectPipe.
        AIGoalPipe pPipe = null;
        switch (arg.Length)
        {
            case 0:
                {
                    pPipe = AIManager.Instance.GetAIProxy().CreateAiGoalPipe(pPipeName, string.Empty, string.Empty);
                }
                break;
            case 1:
                {
                    pPipe = AIManager.Instance.GetAIProxy().CreateAiGoalPipe(pPipeName, arg[0].ToString(), string.Empty);
                }
                break;
            case 2:
                {
                    pPipe = AIManager.Instance.GetAIProxy().CreateAiGoalPipe(pPipeName, arg[0].ToString(), arg[1].ToString());
                }
                break;
            default:
                break;
        }
        if (pPipe != null)
        {
            m_pCurWho.OnAddPipe(pPipe);
        }
    }
    /// <summary>
    /// Mirrors the integer SelectPipe overload, including one empty string for no arguments and
    /// nothing for more than two.
    /// </summary>
    public void AddPipe(string pPipeName, params int[] arg)
    {
        switch (arg.Length)
        {
            case 0:
                {
                    AddPipe(pPipeName, new string[] { string.Empty });
                }
                break;
            case 1:
                {
                    AddPipe(pPipeName, new string[] { arg[0].ToString() });
                }
                break;
            case 2:
                {
                    AddPipe(pPipeName, new string[] { arg[0].ToString(), arg[1].ToString() });
                }
                break;
            default:
                break;
        }
    }
    public void AddPipe(string pPipeName)
    {
        AddPipe(pPipeName, new string[] { string.Empty });
    }

    /// <summary>
    /// 得到攻击者的攻击位置, attackTarget 为空是用该对象的目标
    /// </summary>
    public Vector3 GetAttackTargetPosition(MovableObject target, bool bNearTarget)
    {
        // An x of -1 is the "not found" marker that every caller in this class tests.
        Vector3 tagPos = new Vector3(-1, -1, -1);
        if (m_pCurWho == null)
        {
            return tagPos;
        }
        MapStage pMapStage = SceneManager.Instance.getMapStage();
        if (pMapStage == null)
        {
            return tagPos;
        }

        // A null target falls back to the subject's own current target.
        target = target == null ? m_pCurWho.getTarget() : target ;
        if (target == null)
        {
            return tagPos;
        }

        // The search range comes from the normal attack skill, so a subject without one (null or
        // id 0) gets no position.
        skill_info pSkill = m_pCurWho.getSkill( (int)SkillType.Type_Attack);  //普通攻击的技能
        if (pSkill == null || pSkill.id == 0)
        {
            return tagPos;
        }
        SkillInfo info = pSkill.skillInfo;
        if( info == null )
        {
            return tagPos;
        }

        MapStage.Point2 result = new MapStage.Point2(-1, -1);
        MapStage.Point2 testGrid = new MapStage.Point2();
        MapStage.Point2 myGrid = m_pCurWho.getGrid();
        MapStage.Point2 targetGrid = target.getGrid();
        // The horizontal gap is clamped to the skill's RangeX and to at least 1. Example: subject
        // at x 2, target at x 10 and RangeX 5 give min(5, 8) = 5, then max(1, 5) = 5.
        int rangeTest = Math.Max(1, Math.Min((int)info.RangeX, Math.Abs(targetGrid.x - myGrid.x)));

        if (bNearTarget)
        {
            // Only the columns right beside the aim point are tried.
            rangeTest = 1;
        }
        else if (rangeTest > 3)
        {
            // A far target is not approached directly. In the example the range 5 drops to 3 and
            // the aim point moves to the subject's row at x 2 + 4 = 6, kept inside the map by
            // adjustGrid.
            rangeTest = 3;
            targetGrid.y = myGrid.y;
            if (myGrid.x < targetGrid.x)
            {
                targetGrid.x = myGrid.x + 4;
            }
            else
            {
                targetGrid.x = myGrid.x - 4;
            }
            pMapStage.adjustGrid(ref targetGrid);
        }

        // A soldier attacking a general always searches two columns out, overriding both settings
        // above.
        if (target.isGeneral() && m_pCurWho.isSoldier() )
        {
            rangeTest = 2;
        }

        // Each pass tries the cell refx columns out on the subject's side of the aim point first,
        // then the far side, and stops at the first usable cell, so nearer columns win. Example:
        // subject at x 2 and aim at x 6 try 5, 7, then 4, 8.
        for (int refx = 1; refx <= rangeTest; ++refx)
        {
            testGrid.y = targetGrid.y;
            if (targetGrid.x > myGrid.x)
            {
                testGrid.x = targetGrid.x - refx;
                if (pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                {
                    result = testGrid;
                }
                else
                {
                    testGrid.x = targetGrid.x + refx;
                    if (testGrid.x <= pMapStage.gridRangeX2() && pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                    {
                        result = testGrid;
                    }
                }
            }
            else if (targetGrid.x < myGrid.x)
            {
                testGrid.x = targetGrid.x + refx;
                if (pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                {
                    result = testGrid;
                }
                else
                {
                    testGrid.x = targetGrid.x - refx;
                    if( testGrid.x >= pMapStage.gridRangeX1() && pMapStage.isUsableGridState( testGrid, m_pCurWho ) )
                    {
                        result = testGrid;
                    }
                }
            }
            else
            {
                // When the subject shares the aim column, the lower x side is tried first unless
                // the aim point sits on the map's lower x edge.
                if (targetGrid.x > pMapStage.gridRangeX1())
                {
                    testGrid.x = targetGrid.x - refx;
                    if (pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                    {
                        result = testGrid;
                    }
                    else
                    {
                        testGrid.x = targetGrid.x + refx;
                        if (testGrid.x <= pMapStage.gridRangeX2() && pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                        {
                            result = testGrid;
                        }
                    }
                }
                else
                {
                    testGrid.x = targetGrid.x + refx;
                    if (pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                    {
                        result = testGrid;
                    }
                    else
                    {
                        testGrid.x = targetGrid.x - refx;
                        if (testGrid.x >= pMapStage.gridRangeX1() && pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                        {
                            result = testGrid;
                        }
                    }
                }
                if (pMapStage.isUsableGridState(testGrid, m_pCurWho ))
                {
                    result = testGrid;
                }
            }
            if (result.x != -1)
            {
                break;
            }
        }
        // A soldier that found nothing falls back to the map's nearest grid to the target's actual
        // cell.
        if (result.x == -1 && m_pCurWho.isSoldier())
        {
            result = pMapStage.rangeNearestGrid(target.getGrid());
        }
        if (result.x == -1)
        {
            return tagPos;
        }
        pMapStage.adjustGrid(ref result);
        // The world position takes the target's height rather than the subject's.
        tagPos = pMapStage.grid2Pos(result, target.getPositionY());
        return tagPos;
    }

	/// <summary>
	/// 得到敌方主角攻击位置
	/// </summary>
	/// <returns></returns>
	public Vector3 GetEnemyGeneralPosition()
	{
		Vector3 tagpos = new Vector3(-1, -1, -1);
        MovableObject pEnemy = GOBManager.Instance.getEnemyPlayer( m_pCurWho );
		if( pEnemy == null )
		{
			return tagpos;
		}
		// Always asks for a cell right beside the enemy player.
		return GetAttackTargetPosition( pEnemy, true);
	}
	
	/// <summary>
	/// 当前地图的随机地点
	/// </summary>
	public Vector3 mapRandomPos()
	{
		Vector3 tagpos = new Vector3(-1, -1, -1);
		MapStage pMapStage = SceneManager.Instance.getMapStage();
		if (pMapStage == null)
		{
			return tagpos;
		}
		
		// The grid coordinates are copied straight into x and z with y 0, without the grid2Pos
		// conversion the attack position uses.
		MapStage.Point2 tagp = pMapStage.mapRandomPos();
		tagpos.x = tagp.x;
		tagpos.z = tagp.y;
		tagpos.y = 0;
		return tagpos;
	}
	
	/// <summary>
	/// 当前地图，我的行走范围的随机地点
	/// </summary>
	public Vector3 rangeRandomPos()
	{
		Vector3 tagpos = new Vector3(-1, -1, -1);
		MapStage pMapStage = SceneManager.Instance.getMapStage();
		if (pMapStage == null)
		{
			return tagpos;
		}
		
		// Same conversion, but the random grid is drawn around the subject's own cell.
		MapStage.Point2 tagp = pMapStage.rangeRandomPos(m_pCurWho.getGrid());
		tagpos.x = tagp.x;
		tagpos.z = tagp.y;
		tagpos.y = 0;
		return tagpos;
	}

    /// <summary>
    /// 我所在范围的随机地点
    /// </summary>
    public Vector3 getVicinityPos()
    {
        Vector3 tagpos = new Vector3(-1, -1, -1);
        MapStage pMapStage = SceneManager.Instance.getMapStage();
        if (pMapStage == null)
        {
            return tagpos;
        }

        MapStage.Point2 tagp = pMapStage.getVicinityPos(m_pCurWho);
        tagpos.x = tagp.x;
        tagpos.z = tagp.y;
        tagpos.y = 0;
        return tagpos;
    }

	/// <summary>
	/// 我的目标的直线距离
	/// </summary>
	/// <returns></returns>
	public int getTargetGridDistance()
	{
		if (m_pCurWho == null)
		{
			return 0;
		}
		
		if (m_pCurWho.getTarget() == null)
		{
			return 0;
		}
		
		MapStage.Point2 my = m_pCurWho.getGrid();
		MapStage.Point2 target = m_pCurWho.getTarget().getGrid();
		
		// This is the Manhattan distance in cells: subject at (2,3) and target at (5,1) give 3 + 2
		// = 5. It is also 0 when there is no subject or no target.
		int dis = Math.Abs(my.x - target.x) + Math.Abs(my.y - target.y);
		return dis;
	}

	/// <summary>
	/// 是否追踪目标
	/// </summary>
	/// <returns></returns>
	public bool isTraceTarget()
	{
		if (m_pCurWho == null)
		{
			return false;
		}
		MovableObject btarget = m_pCurWho.getTarget();
		if (btarget == null)
		{
			return false;
		}
		// A general target is always chased.
		if (btarget.isGeneral())
		{
			return true;
		}
		
		int distance = getTargetGridDistance();
		if (distance == 0)
		{
			return true;
		}
		// The one case that stops a chase is a non-general target 1 or 2 cells away that targets
		// this subject back and is idle. A distance of 0 has already returned true.
		if (distance <= 2)
		{
			if (btarget.getTarget() == m_pCurWho)
			{
				if (btarget.getState() == GOBDefine.OBJ_STATE_IDLE)
				{
					return false;
				}
			}
		}
		return true;
	}

    /// <summary>
    /// These three wrappers forward to the subject and return false outside a signal handler.
    /// </summary>
    public bool isCanMoveTraceTarget(Vector3 targetPos)
    {
        if (m_pCurWho == null)
        {
            return false;
        }
        return m_pCurWho.isCanMoveTraceTarget(targetPos);
    }

    public bool isCanMoveForwardTargetPos(Vector3 targetPos)
    {
        if (m_pCurWho == null)
        {
            return false;
        }
        return m_pCurWho.isCanMoveForwardTargetPos(targetPos);
    }

    public bool isCurrentGridCenter()
    {
        if (m_pCurWho == null)
        {
            return false;
        }
        return m_pCurWho.isCurrentGridCenter();
    }

	/// <summary>
	/// 跟踪到攻击者的攻击位置, attackTarget 为空是用该对象的目标
	/// </summary>
	/// <returns></returns>
	public int TrackToAttackTarget(MovableObject target, bool bNearTarget)
	{
		// Returns -1 when no attack position exists, -4 when it lies outside the subject's visual
		// range, -2 when the target should not be chased, -3 when the subject cannot move there,
		// and 1 after queueing a "goto" pipe.
		Vector3 tagpos = this.GetAttackTargetPosition(target, true);
		if (tagpos.x == -1)
		{
			return -1;
		}
        // The format is "x,y,z" with two decimals and a dot as decimal mark, which the move goals
        // split on commas.
        string posStr = String.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", tagpos.x, tagpos.y, tagpos.z);
	
		if (m_pCurWho.isVisualRange(tagpos) == false)
		{
			return -4;
		}
		
		if (!isTraceTarget())
		{
			return -2;
		}
		
		if (!isCanMoveTraceTarget(tagpos))
		{
			return -3;
		}
		
		AddPipe("goto", posStr);
		return 1;
	}
	
	/// <summary>
	/// 移动到攻击者的攻击位置, attackTarget 为空时用该对象的目标
	/// </summary>
	/// <returns></returns>
	public int MoveToAttackTarget(MovableObject attackTarget, bool bNearTarget)
	{
		// Same codes as TrackToAttackTarget except -4; here bNearTarget decides how close the
		// chosen cell is.
		Vector3 tagpos = GetAttackTargetPosition(attackTarget, bNearTarget);
		if (tagpos.x == -1)
		{
			return -1;
		}
		string posStr = String.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", tagpos.x, tagpos.y, tagpos.z);
		
		if (!isTraceTarget())
		{
			return -2;
		}
		
		if (!isCanMoveTraceTarget(tagpos))
		{
			return -3;
		}
		
		AddPipe("goto", posStr);
		return 1;
	}

    public int movefastTarget(MovableObject target, bool bNearTarget)
    {
        // Queues "movefast" without the chase or movement checks, so it returns only -1 or 1.
        Vector3 tagpos = this.GetAttackTargetPosition(target, bNearTarget);
        if (tagpos.x == -1)
        {
            return -1;
        }
        string posStr = String.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", tagpos.x, tagpos.y, tagpos.z);
        AddPipe("movefast", posStr);
        return 1;
    }
	
	/// <summary>
	/// 移动到我所在范围内的站立点
	/// </summary>
	public int MoveVicinityStand()
	{
		return Move_VicinityStand("goto");
	}

    public int movefastVicinityStand()
    {
        return Move_VicinityStand("movefast");
    }
    private int Move_VicinityStand(string moveType)
    {
        // Returns 1 after queueing a move to the vicinity spot. With no spot and the subject at
        // its cell's center, it queues the "action" pipe with "Stand" and returns 0; otherwise it
        // returns -1.
        Vector3 tagpos = getVicinityPos();
        if (tagpos.x != -1)
        {
            string posStr = String.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", tagpos.x, tagpos.y, tagpos.z);
            AddPipe(moveType, posStr);
            return 1;
        }
        else
        {
            if (isCurrentGridCenter())
            {
                AddPipe("action", "Stand");
                return 0;
            }
        }
        return -1;
    }

	/// <summary>
	/// 移动到我所在范围内
	/// </summary>
	public int MoveVicinity()
	{
		return Move_Vicinity("goto");
	}

    public int movefastVicinity()
    {
        return Move_Vicinity("movefast");
    }

    private int Move_Vicinity(string moveType)
    {
        // Works like Move_VicinityStand but has no standing fallback.
        Vector3 tagpos = getVicinityPos();
        if (tagpos.x != -1)
        {
            string posStr = String.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", tagpos.x, tagpos.y, tagpos.z);
            AddPipe(moveType, posStr);
            return 1;
        }
        return -1;
    }

    public int movefastRangePos()
    {
        // Moves fast to a random spot around the subject's cell and returns 1, or returns -1 when
        // no position was produced.
        Vector3 tagpos = rangeRandomPos();

        if (tagpos.x != -1)
        {
            string posStr = String.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", tagpos.x, tagpos.y, tagpos.z);
            AddPipe("movefast", posStr);
            return 1;
        }
        return -1;
    }
#endregion
}
