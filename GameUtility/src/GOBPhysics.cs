/*
 * Moves its owner in a straight line across the x/z plane over a time set by distance and speed.
 * Init sets the defaults, setSpeed stores the speed, and MoveTo records start and target and
 * computes the travel time. Each Update advances the elapsed time by a clamped frame delta and
 * interpolates; within EPSILON of the target it stops and calls the owner's OnArrived.
 */
using UnityEngine;

public class GOBPhysics
{
    /// <summary>
    /// Arrival radius in world units, measured in the x/z plane only; height is ignored.
    /// </summary>
    public const float EPSILON = 2.0f;
	protected GameObj      m_pOwner;      // 物理组件所有者
	protected uint         m_uiDirection; // 朝向
	protected Vector3      m_curVelocity; // 速度
    protected Vector3      m_startPos;
    protected Vector3      m_targetPos;
    protected Vector3      m_curPos;
    protected float        m_fCurSpeed;  // 速度
    protected float        m_fSpeed;
    protected float        m_time;
    protected float        m_passTime;
    protected float        m_maxDeltaTime; // dt的最大值
    protected bool         m_bMove;

	public GOBPhysics(GameObj owner)
	{
		m_pOwner = owner;
	}

	public virtual void   Init()
	{
        m_time = 0.0f;
        m_passTime = 0.0f;
        m_maxDeltaTime = 0.05f;
        m_bMove = false;
        m_curPos = Vector3.zero;
        m_startPos = Vector3.zero;
        m_targetPos = Vector3.zero;
        m_curVelocity = Vector3.zero;
        m_fCurSpeed = 0.0f;
        m_fSpeed = 0.0f;
        m_uiDirection = 1;
    }

    public float maxDeltaTime
    {
        get
        {
            return m_maxDeltaTime;
        }
    }

	public virtual Vector3 Position
	{
		get
		{
			return m_curPos;
		}
		set
		{
            m_curPos = value;
		}
	}

	public virtual Vector3 Velocity
	{
		get
		{
			return m_curVelocity;
		}
		set
		{
            m_curVelocity = value; 
		}
	}

	public virtual uint Direction
    {
        get
        {
            return m_uiDirection;
        }
        set
        {
            m_uiDirection = value;
        }
    }

    /// <summary>
    /// A movable owner has to be in state 1 for movement to advance, even while a move is pending.
    /// </summary>
    public bool isMoveEnable()
    {
        if (m_pOwner.isMovableObject())
        {
            MovableObject curObj = (MovableObject)m_pOwner;
            if (curObj.getState() != 1)
            {
                return false;
            }
        }

        return m_bMove; 
    }

    public void setSpeed(float speed)
    {
        m_fSpeed = speed; 
    }

    public void setCurrentSpeed(float speed, bool update)
    {
        m_fCurSpeed = speed;
        if (update)
        {
            // 重新计算时间
            m_startPos = m_pOwner.getPosition();
            m_curPos = m_startPos;
            m_fCurSpeed = speed;
            // Travel time is distance divided by speed, and the frame step is capped at 80 / speed
            // with a floor of 0.05. A distance of 200 at speed 100 gives 2 seconds and a cap of
            // 0.8.
            m_time = (m_startPos - m_targetPos).magnitude / m_fCurSpeed;
            m_passTime = 0.0f;
            m_maxDeltaTime = Mathf.Max(0.05f, 80.0f / m_fCurSpeed);
        }
    }
	
	public virtual void MoveTo(Vector3 pos)
	{
		m_targetPos = pos;
        m_startPos = m_pOwner.getPosition();
        m_curPos = m_startPos;
        setCurrentSpeed(m_fSpeed, true);
        m_bMove = true;
	}

	public virtual void Update()
	{
        // The owner's position is read each frame, but UpdateMove then overwrites x and z, so only
        // y keeps the owner's value.
        m_curPos = m_pOwner.getPosition();
		if (isMoveEnable())
		{
            float dt = Mathf.Min(m_maxDeltaTime, Time.deltaTime);
            UpdateMove(dt, false);
        }
    }

	public virtual void UpdateMove(float dt, bool bForce)
	{
        m_passTime += dt;
        // Mathf.Lerp clamps its factor to 0..1, so once the elapsed time passes the travel time
        // the position stays on the target.
        m_curPos.x = Mathf.Lerp(m_startPos.x, m_targetPos.x, m_passTime / m_time);
        m_curPos.z = Mathf.Lerp(m_startPos.z, m_targetPos.z, m_passTime / m_time);
        if (Mathf.Abs(Vector2.Distance(new Vector2(m_curPos.x, m_curPos.z), new Vector2(m_targetPos.x, m_targetPos.z))) <= EPSILON)
        {
            OnArrived(); 
        }
	}

	public virtual void OnArrived()
	{
        m_bMove = false;
        m_fCurSpeed = 0;
        m_pOwner.OnArrived(); 
    }

	public bool isMoving()
	{
        if (m_pOwner.isMovableObject())
        {
            MovableObject curObj = (MovableObject)m_pOwner;
            if (curObj.isMoving() == false)
            {
                return false;
            }
        }
        return m_bMove;
    }
}
