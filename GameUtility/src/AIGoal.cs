/*
 * Defines goals that an AI object runs tick by tick, the pipes that chain them, and the proxy that
 * registers both by name. AIProxy keeps atomic goal prototypes and, between BeginGoalPipe and
 * EndGoalPipe, pushes clones of them or of earlier pipes into a named pipe. CreateAiGoalPipe
 * clones a registered pipe with two argument strings, which AIGoalPipe.Clone routes to children by
 * argument name. Execute takes elapsed time and returns what is left: the full input once a goal
 * completes, so the pipe moves on in the same tick, or 0 while it is still running.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public abstract class AIGoal
{
    protected string m_name;            //行为目标名字
    protected bool m_bFinished;         //完成状态
    /// <summary>
    /// -1 means no limit, because the goals only check values above 0.
    /// </summary>
    protected int m_durTime;            //执行过程的总的持续时间
    /// <summary>
    /// Sums deltaTime and is compared against m_durTime or, in the wait goal, against its wait
    /// time.
    /// </summary>
    protected uint m_execTime;          //执行时间

    /// <summary>
    /// The name under which this goal receives a pipe argument; when it does not match the pipe's
    /// parameter name, it is passed on as the literal value instead.
    /// </summary>
    public string m_arg1Name;           //配置表用 参数1
    public string m_arg2Name;           //配置表用 参数2

    /// <summary>
    /// Builds a fresh runnable instance filled with the two argument strings; AIProxy hands out
    /// such clones rather than its prototypes.
    /// </summary>
    public abstract AIGoal Clone(string arg1, string arg2);
    /// <summary>
    /// Returns the unused part of deltaTime: the full input when finished this tick, or 0 while
    /// still running.
    /// </summary>
    public abstract uint Execute(MovableObject pWho, uint deltaTime);
    /// <summary>
    /// Type codes: 1 movement, 2 instant change or action, 3 wait, 4 signal, 5 pipe.
    /// </summary>
    public abstract int Type();
    /// <summary>
    /// 构造函数
    /// </summary>
    public AIGoal(string name)
    {
        m_name = name;          //行为名
        m_bFinished = false;    //完成状态
        m_durTime = -1;         //行为持续时间
        m_execTime = 0;         //执行时间，和m_durTime配合使用
    }

    /// <summary>
    /// 获取名字
    /// </summary>
    public string GetName()
    {
        return m_name;
    }

    /// <summary>
    /// 检测对象是否完成
    /// </summary>
    public bool IsFinished()
    {
        return m_bFinished;
    }

    public void SetDurTime(int durTime)
    {
        m_durTime = durTime;
    }

    /// <summary>
    /// This is the default for goals that do not react to arrival notices; the two movement goals
    /// override it.
    /// </summary>
    public virtual bool OnArrived(MovableObject pWho)
    {
        return false;
    }
}

/// <summary>
/// 改变游戏对象速度
/// </summary>
public class AIGoal_Vel : AIGoal
{
    private int m_vel;                                  //速度

    public AIGoal_Vel(string name)
        : base(name)
    {
        m_vel = 0;
    }
    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoal_Vel pGoal = new AIGoal_Vel(GetName());
        // An empty arg1 keeps the speed at 0, and a non-numeric one throws in Convert.ToInt32.
        if (arg1.Length > 0)
        {
            int time = Convert.ToInt32(arg1);
            pGoal.m_vel = time;
        }
        return pGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        // One-shot: the speed is applied and the goal finishes in the same call, passing all the
        // time on.
        pWho.setSpeed(m_vel);
        this.m_bFinished = true;
        return deltaTime;
    }

    public override int Type()
    {
        return 2;
    }
}

/// <summary>
/// 改变游戏对象属性
/// </summary>
public class AIGoal_Attr : AIGoal
{
    private string m_attr;
    private int m_value;

    public AIGoal_Attr(string name)
        : base(name)
    {
        m_attr = string.Empty;
        m_value = 0;
    }
    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoal_Attr pGoal = new AIGoal_Attr(GetName());
        pGoal.m_attr = arg1;
        // A non-numeric arg2 throws; an empty one leaves the value at 0.
        if (arg2.Length > 0)
        {
            pGoal.m_value = Convert.ToInt32(arg2);
        }
        return pGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        pWho.setAttrName(m_attr, m_value, GOBAttrOp.Attrop_Current);
        this.m_bFinished = true;
        return deltaTime;
    }

    public override int Type()
    {
        return 2;
    }
}

/// <summary>
/// 对物体发指令信号
/// </summary>
public class AIGoal_Signal : AIGoal
{
    public string m_signal;             //指令信号          
    private string m_ObjName;           //接收信号的物体的名字

    public AIGoal_Signal(string name)
        : base(name)
    {
        m_ObjName = string.Empty;
    }

    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoal_Signal pGoal = new AIGoal_Signal(GetName());
        // If PushGoal stored the literal "arg1" as the signal, the clone takes its signal from the
        // clone-time argument. Example: BeginGoalPipe("p","arg1"), then
        // PushGoal("signal",0,"arg1"), then CreateAiGoalPipe("p","OnHurt","") yields a goal that
        // sends "OnHurt".
        if (m_signal == "arg1"
            && arg1.Length > 0)
        {               
            pGoal.m_signal = arg1;
        }
        else
        {
             pGoal.m_signal = this.m_signal;
        }
        // arg2 names the object that receives the signal, looked up through
        // GameUtility.Util.GetComponent; when it is empty, the object running the goal receives
        // it.
        if (arg2.Length > 0)
        {
            pGoal.m_ObjName = arg2;
        }
        return pGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        MovableObject objWho = pWho;
        if (m_ObjName.Length > 0)
        {
            objWho = GameUtility.Util.GetComponent<MovableObject>(m_ObjName);
        }
        AIManager.Instance.Signal(objWho, m_signal);
        this.m_bFinished = true;
        return deltaTime;
    }

    public override int Type()
    {
        return 4;
    }
}

/// <summary>
/// 移动到某位置
/// </summary>
public class AIGoal_Moveto : AIGoal
{
    private Vector3 m_desPoint;

    private bool m_bFirst ;

    public AIGoal_Moveto(string name)
        : base(name)
    {
        m_desPoint =new Vector3(0,0,0);

        m_bFirst = true;
    }
    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoal_Moveto pGoal = new AIGoal_Moveto(GetName());
        if (arg1.Length > 0)
        {
            string[] strArray = arg1.Split(',');
            // The input must be three comma-separated numbers with a dot as decimal mark; fewer
            // parts throw an index error.
            pGoal.m_desPoint.x = (float)Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture);
            pGoal.m_desPoint.y = (float)Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture);
            pGoal.m_desPoint.z = (float)Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture);
        }
        pGoal.m_durTime = m_durTime;
        return pGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        // The move order is issued once, on the first tick; later ticks only check progress.
        if (m_bFirst)
        {
            m_bFirst = false;
            moveway(pWho);
        }

        m_execTime += deltaTime;
        // The goal ends on timeout or within 2 units; y is copied from the object, so only
        // horizontal distance counts.
        if (m_durTime > 0 && m_execTime > m_durTime)
        {
            m_bFinished = true;
            return deltaTime;
        }
        Vector3 myPoint = pWho.getPosition();
        m_desPoint.y = myPoint.y;
        if (Mathf.Abs(Vector3.Distance(myPoint, m_desPoint)) <= 2f)
        {
            m_bFinished = true;

            return deltaTime;
        }

        return 0;
    }

    private bool moveway(MovableObject pWho)
    {
        pWho.moveWay = 1;
        pWho.Moveto(m_desPoint);
        return true;
    }

    /// <summary>
    /// 被撞后
    /// </summary>
    public override bool OnArrived(MovableObject pWho )
    {
        // Called when the object reports stopping. Within 2 units it finishes and tells the object
        // through OnAIArrived; otherwise it reissues the move. It returns true in every case.
        Vector3 myPoint = pWho.getPosition();
        m_desPoint.y = myPoint.y;
        if (Mathf.Abs(Vector3.Distance(pWho.getPosition(), m_desPoint)) <= 2f)
        {
            m_bFinished = true;
            
            pWho.OnAIArrived();
        }
        else
        {
            if (!moveway(pWho))
            {
                m_bFinished = true;
                pWho.OnAIArrived();
            }
        }
        return true;
    }


    public override int Type()
    {
        return 1;
    }
}

/// <summary>
/// 移动代理
/// </summary>
public class AIGoal_MoveProxy : AIGoal
{
    private List<MapStage.Point2> m_paths ;
    private Vector3 m_endTargetPoint;
    private Vector3 m_curTargetPoint;

    /// <summary>
    /// Minimum accumulated time between waypoint checks, in the units of deltaTime.
    /// </summary>
    private float m_intervalTime;
    private float m_accumulateTime;

    private bool m_bFirst ;

    public AIGoal_MoveProxy(string name)
        : base(name)
    {
        m_paths = new List<MapStage.Point2>();
        m_endTargetPoint =new Vector3(0,0,0);
        m_curTargetPoint = new Vector3(0, 0, 0);
        m_intervalTime = 0.2f;
        m_accumulateTime = 0;
        m_bFirst = true;
    }

    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoal_MoveProxy pGoal = new AIGoal_MoveProxy(GetName());
        if (arg1.Length > 0)
        {
            string[] strArray = arg1.Split(',');
            pGoal.m_endTargetPoint.x = (float)Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture);
            pGoal.m_endTargetPoint.y = (float)Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture);
            pGoal.m_endTargetPoint.z = (float)Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture);
        }
        pGoal.m_durTime = m_durTime;
        return pGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        Vector3 curPoint = pWho.getPosition();
        // The end point's y is not aligned to the object here, so the distance includes height.
        if (Mathf.Abs(Vector3.Distance(curPoint, m_endTargetPoint)) <= 2f)
        {
            m_bFinished = true;

            return deltaTime;
        }

        if (m_bFirst)
        {
            m_bFirst = false;
            // The path is searched once here; moveway searches again only after the list has run
            // empty.
            m_paths = AIInterface.searchPaths(curPoint, m_endTargetPoint);
            if (!moveway(pWho))
            {
                // When no next step can be taken, moveway stands the object still. A general then
                // ends the goal, while other objects stay in it and retry at the next interval.
                if (pWho.isGeneral())
                {
                    m_bFinished = true;
                }
            }
        }
        m_accumulateTime += deltaTime;
        if (m_accumulateTime < m_intervalTime)
        {
            return 0;
        }

        m_accumulateTime -= m_intervalTime;
        // Steps to the next waypoint once the object has stopped or is within 2 units of the
        // current one.
        if (pWho.isStand() || Mathf.Abs(Vector3.Distance(curPoint, m_curTargetPoint)) <= 2f)
        {
            if (!moveway(pWho))
            {
                if (pWho.isGeneral())
                {
                    m_bFinished = true;
                }
            }
        }

        m_execTime += deltaTime;
        if (m_durTime > 0 && m_execTime > m_durTime)
        {
            m_bFinished = true;
            return deltaTime;
        }

        return 0;
    }

    private bool moveway(MovableObject pWho)
    {
        if (m_paths.Count <= 0)
        {
            m_paths = AIInterface.searchPaths(pWho.getPosition(), m_endTargetPoint);
        }

        // searchCurrPath takes the path list by ref and returns a point with x -1 when it has no
        // waypoint to give.
        Vector3 pointRet = AIInterface.searchCurrPath(pWho, ref m_paths);
        if (pointRet.x != -1)
        {
            m_curTargetPoint = pointRet;
            pWho.moveWay = 0;
            // A refused Moveto also stands the object and reports failure to the caller.
            if (!pWho.Moveto(m_curTargetPoint))
            {
                pWho.Stand();
                return  false;
            }
        }
        else
        {
            pWho.Stand();
            return  false;
        }
        return true;
    }

    /// <summary>
    /// 被撞后
    /// </summary>
    public override bool OnArrived(MovableObject pWho )
    {
        if (Mathf.Abs(Vector3.Distance(pWho.getPosition(), m_endTargetPoint)) <= 2f)
        {
            m_bFinished = true;
            
            pWho.OnAIArrived();
        }
        else
        {
            // Unlike in Execute, a failed step here ends the goal and notifies the object for
            // every kind of object.
            if (!moveway(pWho))
            {
                m_bFinished = true;
                pWho.OnAIArrived();
            }
        }

        return true;
    }

  

    public override int Type()
    {
        return 1;
    }
}

/// <summary>
/// 动作
/// </summary>
public class AIGoal_Act : AIGoal
{
    public string m_ActName;        //动作名

    public AIGoal_Act(string name)
        : base(name)
    {
        m_ActName = string.Empty;
    }
    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoal_Act pGoal = new AIGoal_Act(GetName());
        pGoal.m_ActName = arg1;
        return pGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        // Only "Stand" has an effect; any other action name finishes at once with nothing done.
        if (m_ActName == "Stand")
        {
            pWho.Stand();
        }
        m_bFinished = true;

        return deltaTime;
    }

    public override int Type()
    {
        return 2;
    }
}

/// <summary>
/// 等待行为
/// </summary>
public class AIGoal_Wait : AIGoal
{
    private float m_time;           //行为持续的时间

    public AIGoal_Wait(string name)
        : base(name)
    {
        m_time = 0.0f;
    }
    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoal_Wait pGoal = new AIGoal_Wait(GetName());
        if (arg1.Length > 0)
        {
            // The wait is in the units of deltaTime; an empty arg keeps it at 0, so the goal
            // finishes on its first tick.
            pGoal.m_time = (float)Convert.ToDouble(arg1);
        }
        return pGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        m_execTime += deltaTime;
        // On completion the whole deltaTime is passed on, not only the part beyond m_time.
        if (m_execTime >= m_time)
        {
            m_bFinished = true;
            return deltaTime;
        }
        return 0;
    }

    public override int Type()
    {
        return 3;
    }
}
/// <summary>
/// 一组连环行为
/// 行为队列
/// </summary>
public class AIGoalPipe : AIGoal
{
    /// <summary>
    /// Queue with its head at index 0; finished goals are removed from the front.
    /// </summary>
    private List<AIGoal> m_GoalPipe = new List<AIGoal>();
    // The pipe's own parameter names. A copy nested in another pipe keeps them here, as its
    // m_arg1Name/m_arg2Name then hold what the outer pipe passes to it.
    private string m_param1Name;
    private string m_param2Name;

    public AIGoalPipe(string name)
        : base(name)
    {
    }

    public void PushGoal(AIGoal pGoal)
    {
        m_GoalPipe.Add(pGoal);
    }

    public override AIGoal Clone(string arg1, string arg2)
    {
        AIGoalPipe pPipeGoal = new AIGoalPipe(GetName());
        pPipeGoal.m_durTime = m_durTime; // 默认取管道配置的持续时间
        // Prototype pipes have no m_param1Name, so the names set by BeginGoalPipe serve; every
        // copy then carries them forward.
        pPipeGoal.m_param1Name = m_param1Name ?? m_arg1Name;
        pPipeGoal.m_param2Name = m_param2Name ?? m_arg2Name;
        for (int i = 0; i < m_GoalPipe.Count; ++i)
        {
            AIGoal pGoal = m_GoalPipe[i];
            string arg_1 = string.Empty;
            string arg_2 = string.Empty;
            // A child whose argument name matches the pipe's parameter name takes the value passed
            // at clone time; otherwise it keeps its stored name as a literal value. That is how pipe
            // parameters reach nested goals.
            if (pPipeGoal.m_param1Name == pGoal.m_arg1Name)
            {
                arg_1 = arg1;
            }
            else if (pGoal.m_arg1Name != null)
            {
                arg_1 = pGoal.m_arg1Name;
            }

            // Example: BeginGoalPipe("attack","pos") and a child pushed with "pos";
            // CreateAiGoalPipe("attack","1.00,0.00,2.00","") gives that child the coordinates. A
            // pipe with no parameters has empty names, so its children with empty argument names
            // receive the passed values.
            if (pPipeGoal.m_param2Name == pGoal.m_arg2Name)
            {
                arg_2 = arg2;
            }
            else if (pGoal.m_arg2Name != null)
            {
                arg_2 = pGoal.m_arg2Name;
            }
            // The argument names are copied onto each clone so that a later clone of this pipe can
            // route arguments again.
            AIGoal pAIGoal = m_GoalPipe[i].Clone(arg_1, arg_2);
            pAIGoal.m_arg1Name = pGoal.m_arg1Name;
            pAIGoal.m_arg2Name = pGoal.m_arg2Name;
            pPipeGoal.PushGoal(pAIGoal);
        }
        return pPipeGoal;
    }

    public override uint Execute(MovableObject pWho, uint deltaTime)
    {
        uint resttime = deltaTime;
        // Finished goals at the head are dropped before anything runs.
        ClearFinish();
        if (m_GoalPipe.Count == 0)
        {
            return resttime;
        }
        AIGoal pAIGoal = null;
        // Example: two instant goals then a move, with deltaTime 16. Each instant goal returns 16
        // and is removed; the move returns 0, ending the loop with the move at the head.
        do
        {
            pAIGoal = m_GoalPipe[0];
            if (pAIGoal != null)
            {
                resttime = pAIGoal.Execute(pWho, resttime);
            }
            ClearFinish();
        } while ((pAIGoal != null) && (resttime > 0 && m_GoalPipe.Count > 0));

        return resttime;
    }

    public void ClearFinish()
    {
        if (m_GoalPipe.Count == 0)
        {
            // The pipe counts as finished only when this finds its queue already empty, which lets
            // an outer pipe drop it.
            m_bFinished = true;
            return;
        }
        bool bfinish = false;
        do
        {
            bfinish = false;
            AIGoal pAIGoal = m_GoalPipe[0];
            if (pAIGoal != null && pAIGoal.IsFinished() == true)
            {
                m_GoalPipe.RemoveAt(0);
                bfinish = true;
            }
        } while (m_GoalPipe.Count > 0 && bfinish == true);
    }

    /// <summary>
    /// These three test the type of the innermost running goal, reached through getCurrentGoalType.
    /// </summary>
    public bool isAIMove()
    {
        if (getCurrentGoalType() == 1)
            return true;

        return false;
    }

    public bool isAIWait()
    {
        if (getCurrentGoalType() == 3)
            return true;

        return false;
    }

    public bool isAISignal()
    {
        if (getCurrentGoalType() == 4)
            return true;

        return false;
    }

    public AIGoal getCurrentGoal()
    {
        // Descends through nested pipes to the goal actually running; an empty pipe returns
        // itself, so callers see type 5.
        ClearFinish();
        if (m_GoalPipe.Count == 0)
        {
            return this;
        }
        AIGoal pAIGoal = m_GoalPipe[0];
        if (pAIGoal == null)
        {
            return this;
        }

        if (pAIGoal.Type() == 5)
        {
            return ((AIGoalPipe)pAIGoal).getCurrentGoal();
        }
        return pAIGoal;
    }

    public int getCurrentGoalType()
    {
        ClearFinish();
        if (m_GoalPipe.Count == 0)
        {
            return this.Type();
        }
        AIGoal pAIGoal = m_GoalPipe[0];
        if (pAIGoal == null)
        {
            return this.Type();
        }

        if (pAIGoal.Type() == 5)
        {
            return ((AIGoalPipe)pAIGoal).getCurrentGoalType();
        }
        return pAIGoal.Type();
    }

    public bool removeCurrentAIWait()
    {

        ClearFinish();
        if (m_GoalPipe.Count == 0)
        {
            return false;
        }
        bool brefresh = false;
        bool breturn = false;
        // Removes wait goals at the head, descending into a pipe at the head, and repeats while a
        // removal exposes another candidate.
        do
        {
            brefresh = false;
            AIGoal pAIGoal = m_GoalPipe[0];
            if (pAIGoal != null)
            {
                if (pAIGoal.Type() == 3)
                {
                    m_GoalPipe.RemoveAt(0);
                    brefresh = true;
                    breturn = true;
                }
                if (pAIGoal.Type() == 5)
                {
                    brefresh = ((AIGoalPipe)pAIGoal).removeCurrentAIWait();
                    breturn = brefresh;
                }
            }

        } while (m_GoalPipe.Count > 0 && brefresh == true);

        return breturn;
    }

    public override int Type()
    {
        return 5;
    }
}
/// <summary>
/// AI代理，用这个类把行为都组织起来
/// </summary>
public class AIProxy
{
    private AIManager m_pAiManager;
    /// <summary>
    /// The pipe being built between BeginGoalPipe and EndGoalPipe; null when none is open.
    /// </summary>
    private AIGoalPipe m_pCurCreatePipe;                    //记录临时创建的管道
	private List<AIGoal> m_pGoalArray;

    /// <summary>
    /// Registered pipes by name, used as templates both for nested pushes and for CreateAiGoalPipe.
    /// </summary>
    private Dictionary<string, AIGoalPipe> m_UserGoalPipe = new Dictionary<string, AIGoalPipe>();   //用户创建的管道       
    private Dictionary<string, AIGoal> m_AtomicGoal = new Dictionary<string, AIGoal>();             //原子行为

    public AIProxy(AIManager pAiManager)
    {
        m_pCurCreatePipe = null;
        m_pAiManager = pAiManager;
    }

    /// <summary>
    /// 初始化AI代理管理器
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < AIInterface.l_AtomicGoalName.Length; i++)
        {
            AIGoal pGoal = AIInterface.CreateAtomicGoal(AIInterface.l_AtomicGoalName[i]);
            // Keyed by each goal's own GetName, so a later goal with the same name replaces an
            // earlier one.
            m_AtomicGoal[pGoal.GetName()] = pGoal;
        }

        AIInterface.CreatePipe();
    }

    /// <summary>
    /// 反初始化
    /// </summary>
    public void Uninit()
    {
    }

    /// <summary>
    /// 使用某个原子行为，需要指定用哪个游戏对象
    /// </summary>
    public AIGoal GetAtomicGoal(string goalname)
    {
        if (m_AtomicGoal.ContainsKey(goalname))
        {
            // Returns a fresh clone with empty arguments, or null for an unknown name.
            return m_AtomicGoal[goalname].Clone(string.Empty, string.Empty);
        }
        return null;
    }

    /// <summary>
    /// 开始创建一个管道(行为组)，需要指定用哪个AI代理
    /// </summary>
    public void BeginGoalPipe(string pipename, params string[] arg)
    {
        // Only one pipe is built at a time. A second Begin before End is ignored, and the PushGoal
        // calls that follow it go to the pipe already open.
        if (m_pCurCreatePipe != null)
        {
            return;
        }

        m_pCurCreatePipe = new AIGoalPipe(pipename);
        // The strings become the pipe's parameter names, not values; more than two arguments leave
        // both names null.
        switch (arg.Length)
        {
            case 0:
                {
                    m_pCurCreatePipe.m_arg1Name = string.Empty;
                    m_pCurCreatePipe.m_arg2Name = string.Empty;
                }
                break;
            case 1:
                {
                    m_pCurCreatePipe.m_arg1Name = arg[0];
                    m_pCurCreatePipe.m_arg2Name = string.Empty;
                }
                break;
            case 2:
                {
                    m_pCurCreatePipe.m_arg1Name = arg[0];
                    m_pCurCreatePipe.m_arg2Name = arg[1];
                }
                break;
            default:
                break;
        }
    }
    public void BeginGoalPipe(string pipename)
    {
        BeginGoalPipe(pipename, new string[]{});
    }

    /// <summary>
    /// 添加一个目标到管道(行为组)中
    /// </summary>
    public void PushGoal(string goalname, int durtime,params string[] arg)
    {
        if (m_pCurCreatePipe == null)
        {
            return;
        }
        string arg1 = string.Empty;
        string arg2 = string.Empty;
        // More than two arguments leave both empty.
        switch (arg.Length)
        {
            case 0:
                {
                    arg1 = string.Empty;
                    arg2 = string.Empty;
                }
                break;
            case 1:
                {
                    arg1 = arg[0];
                    arg2 = string.Empty;
                }
                break;
            case 2:
                {
                    arg1 = arg[0];
                    arg2 = arg[1];
                }
                break;
            default:
                break;
        }
        AIGoal pGoal = null;
        // An atomic goal is a fresh prototype clone. Its duration is set only when positive, and
        // its argument strings are stored as names to match when the pipe is cloned.
        if (AIInterface.IsAtomicGoalName(goalname))          //是原子类行为目标
        {
            pGoal = GetAtomicGoal(goalname);          // 创建每个行为的实例名字
            if (pGoal != null)
            {                    
                if (durtime > 0)
                {
                    pGoal.SetDurTime(durtime);
                }
                if (goalname == "signal")
                {
                    AIGoal_Signal pSignal = (AIGoal_Signal)pGoal;
                    // For a signal, the first argument is also the signal itself; see
                    // AIGoal_Signal.Clone.
                    pSignal.m_signal = arg1;
                    pSignal.m_arg1Name = arg1;
                    pSignal.m_arg2Name = arg2;
                }
                else
                {
                    pGoal.m_arg1Name = arg1;
                    pGoal.m_arg2Name = arg2;
                }
                m_pCurCreatePipe.PushGoal(pGoal);
            }
        }
        else        //是用户自己定义的管道(行为组)
        {
            string pipename = goalname;
            // A nested pipe must already be ended and registered, or it is skipped silently. Its
            // copy takes this call's arguments as its argument names.
            if (m_UserGoalPipe.ContainsKey(pipename))
            {
                AIGoalPipe pPipe = (AIGoalPipe)m_UserGoalPipe[pipename].Clone(string.Empty, string.Empty);
                if (pPipe != null)
                {
                    if (durtime > 0)
                    {
                        pPipe.SetDurTime(durtime);
                    }
                    pPipe.m_arg1Name = arg1;
                    pPipe.m_arg2Name = arg2;

                    m_pCurCreatePipe.PushGoal(pPipe);
                }
            }
        }
    }

    /// <summary>
    /// 结束创建
    /// </summary>
    public void EndGoalPipe()
    {
        if (m_pCurCreatePipe == null)
        {
            return;
        }

        // Registers the pipe under its name, replacing any pipe ended earlier with the same name.
        m_UserGoalPipe[m_pCurCreatePipe.GetName()] = m_pCurCreatePipe;
        m_pCurCreatePipe = null;
    }
    /// <summary>
    /// 将信号直接发送给AI
    /// </summary>
    public void Signal(MovableObject pWho, string signal)
    {
        m_pAiManager.Signal(pWho, signal);
    }

    /// <summary>
    /// 获取一个管道对象
    /// </summary>
    public AIGoalPipe CreateAiGoalPipe(string goalname, string arg1, string arg2)
    {
        if (!m_UserGoalPipe.ContainsKey(goalname))
        {
            return null;
        }
        // Each call returns a separate copy, so objects running the same pipe do not share
        // progress.
        AIGoalPipe pPipe = (AIGoalPipe)m_UserGoalPipe[goalname].Clone(arg1, arg2);
        return pPipe;
    }
}
