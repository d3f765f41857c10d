/*
 * Steers soldiers as a crowd when the owner's moveWay is not MOVE_NORMAL, and otherwise uses the
 * GOBPhysics movement. UpdateMove runs DoUnitAI and then UpdateBodyEuler every 0.6 seconds or on a
 * forced call. DoUnitAI sums a sideways steering value in m_Fs.x from nearby same-camp soldiers,
 * close units and the target ahead. UpdateBodyEuler turns that value into one of five headings,
 * picks a nearby grid position and moves there. MoveTo queues a second destination while a move is
 * running, and OnArrived starts it once the current one is reached.
 */
using System;
using UnityEngine;
using Phy;


// ===================================================
//   士兵（人物）类;抽象成类，非可视化类;
// ===================================================

public class SoldierPhysics : GOBPhysics
{ // begin of class;

    // ---------------------------
    //    内部属性，两倍场景对象
    // ---------------------------    
    protected Vector3 m_vPosition;                                // 位置
    protected Vector3 m_vVelocity;                                // 速度
    /// <summary>
    /// Only 0 or 180 is assigned, by MoveTo from Direction; after rotation with VRotate2D, 0 faces
    /// +x and 180 faces -x.
    /// </summary>
    protected float m_fOrientation;                               // 士兵方向(0~360)
    // 
    protected Vector3 m_Posave;
    protected Vector3 m_Velave;
    /// <summary>
    /// Total sideways steering; only the x component is written and read.
    /// </summary>
    protected Vector3 m_Fs;
    /// <summary>
    /// True when DoUnitAI counted no same-camp soldier in the front cone on its last run. A leader
    /// steers toward the target and turns at 20% higher thresholds.
    /// </summary>
    protected bool m_Leader;

    protected float m_fAITime;
    protected float m_fAIPassTime;
    /// <summary>
    /// Vector3.zero means no destination is queued, so a queued destination exactly at the origin
    /// is treated as none.
    /// </summary>
    protected Vector3 m_nextTargetPos = Vector3.zero;
    protected int m_iMoveBlockCount;
    // ---------------------------
    //    构造、析构
    // ---------------------------
    public SoldierPhysics( GameObj owner ) : base( owner )
    {
    }

    // ---------------------------
    //    内部方法
    // ---------------------------
    public override void Init()    // 初始化实例
    {
        base.Init();
        m_fOrientation = 0.0f;

        m_vPosition = Vector3.zero;
        m_vVelocity = Vector3.zero;
        // AI
        m_Posave = Vector3.zero;
        m_Velave = Vector3.zero;
        m_Fs = Vector3.zero;
        m_Leader = false;

        // Seconds between steering updates in crowd mode.
        m_fAITime = 0.6f;
        m_fAIPassTime = 0.0f;
        m_nextTargetPos = Vector3.zero;
    }

    // 聚合算法;
    public void DoUnitAI()
    {
        Vector3 r, R, n;
        double sig;
        // k counts same-camp soldiers ahead in the front cone within 6400 units. k1 counts those
        // within the 9600 view radius, and their positions and velocities are summed for the
        // averages.
        int k1 = 0;     // 自己队友数量 
        int k = 0;      // 自己队友之后数量 
        bool isNeighbour = false;           // 是否为视野内
        int visionDist = 20;
        bool arrived = true;
        m_Posave = Vector3.zero;
        m_Velave = Vector3.zero;
        m_Fs = Vector3.zero;
        var list = GOBManager.Instance.getNearUnits(m_pOwner);
        for (int i = 0; i < list.Count; i++ )
        {
            var pGOB = list[i];
            if (pGOB != m_pOwner && pGOB.isSoldier())  // 自己不算
            {
                isNeighbour = false;
                r = pGOB.Physics.Position - Position;       // 邻居物体相对位置张量 
                R = PhyVector.VRotate2D(-m_fOrientation, r);    // 以自己为坐标系的邻居物体位移  
                // Only units with positive x after rotation, which are ahead of the facing
                // direction, take part in any of the terms below.
                isNeighbour = R.x > 0f ? true : false;      // 是视野内邻居(只检测前方邻居) 

                visionDist = PhyCommon._LIMITEDVIEW_RADIUS_FACTOR;  // 视野
                if (isNeighbour && m_pOwner.getCamp() == pGOB.getCamp())  // 同方团队才计算   
                {
                    if (R.z > 0f  // 是在自己的前方 
                            && Mathf.Abs(R.x) < Mathf.Abs(R.z) * PhyCommon._FRONT_VIEW_ANGLE_FACTOR   // 邻居在自己前方扇形区域 
                    && r.magnitude <= PhyCommon._NARROWVIEW_RADIUS_FACTOR) // 邻居在自己前方半球体内
                        k++;     // 自己之后邻居数量+1 
                    if (r.magnitude <= visionDist)
                    {                           // 在视野内
                        m_Posave = m_Posave + pGOB.Physics.Position;   // 邻居
                        m_Velave = m_Velave + pGOB.Physics.Velocity;   // 邻居
                        k1++;   // 视野内邻居数量+1 
                    }
                }
                // Separation applies to units of any camp within one unit length and grows as the
                // gap shrinks: 500 × 96 / distance, for example 1000 at 48 units. Its sign is the
                // opposite of the cohesion and target terms, so it turns away from the neighbour's
                // side while those turn toward theirs.
                if (isNeighbour && r.magnitude <= PhyCommon._UNIT_LENGTH)
                {     // 在自己小球视野内且排斥 
                    sig = 0.0;
                    if (R.z < 0f) sig = 1.0;         // 右转
                    if (R.z > 0f) sig = -1.0;         // 左转
                    m_Fs.x = m_Fs.x + (float)sig * PhyCommon._STEERINGFORCE * PhyCommon._UNIT_LENGTH / r.magnitude;    // 排斥转向 
                }
            }
        }
        // -------------------------------
        // 视野内队友朝向大致相同，但位置不同
        // -------------------------------
        if (arrived && k1 > 0)
        {
            // Cohesion adds up to 500, scaled by the angle between heading and the direction to
            // the group centre divided by pi; for example, a centre at right angles adds 250. The
            // term is skipped when the two directions are exactly parallel or opposite, because
            // the dot product's absolute value is then 1.
            m_Posave = m_Posave / k1;    // 视野内队友平均位置
            n = Velocity;
            n.Normalize();
            r = m_Posave - Position;           // 队友中心与自己的距离  
            r.Normalize();
            R = PhyVector.VRotate2D(-m_fOrientation, r);     // 按照队友星云中心方向缩放
            sig = 0.0;
            if (R.z < 0) sig = -1.0;            // 右转
            if (R.z > 0) sig = 1.0;            // 左转
            if (Mathf.Abs(PhyVector.mul(n, r)) < 1)
                m_Fs.x = m_Fs.x + (float)sig * PhyCommon._STEERINGFORCE * Mathf.Acos(PhyVector.mul(n, r)) / PhyCommon.pi;   // 星云中心>
        }
        // -------------------------------
        // 视野内找不到，但目标位置是已知时
        // -------------------------------
        GameObj leader = GOBManager.Instance.getBeforceTarget((MovableObject)m_pOwner);
        // A fixed pull of 500 toward the target applies only when getBeforceTarget returns a
        // target and this soldier counts as leader.
        if (leader)
        {
            if (k == 0)
            {
                m_Leader = true;      // 在队列前端
            }
            else
            {
                m_Leader = false;
            }
            // 1)选择尖端领袖
            if (m_Leader || !arrived)
            {
                r = leader.getPosition() - Position;         // 目标位置相对位置张量 
                R = PhyVector.VRotate2D(-m_fOrientation, r);    // 以自己为坐标系的邻居物体位移  
                sig = 0.0;
                if (R.z < 0f) sig = -1.0;         // 右转
                if (R.z > 0f) sig = 1.0;         // 左转
                m_Fs.x = m_Fs.x + (float)sig * PhyCommon._STEERINGFORCE;
            }
        }
    }

    // 转向，视线方向;
    public void UpdateBodyEuler(float dt)   // 并非原版本
    {
        MapStage stage = SceneManager.Instance.getMapStage();
        if (stage == null)
            return;
        float degree = 0;
        // Thresholds are 2× and 0.5× the steering force. With 500, m_Fs.x of 1000 or more picks 90
        // degrees, 250 to 999 picks 45, -1000 or less picks 270, -250 to -999 picks 315, and
        // values strictly between -250 and 250 keep 0. A leader's thresholds are 1200 and 300.
        float val = PhyCommon._STEERINGFORCE;
        if (m_Leader)
            val *= 1.2f;
        if (m_Fs.x >= val * 2)
            degree = 90;
        else if (m_Fs.x >= val / 2)
            degree = 45;
        else if (m_Fs.x <= -val * 2)
            degree = 270;
        else if (m_Fs.x <= -val / 2)
            degree = 315;
        // getVicinityPos returns x = -1 when no position is available in that direction, and pos.y
        // is used as the world z.
        MapStage.Point2 pos = stage.getVicinityPos(m_pOwner, degree, 2);
        if (pos.x != -1)
        {
            float testX = pos.x + 0;
            Vector3 targetPos = new Vector3(testX, Position.y, pos.y);
            m_pOwner.setTargetGrid(stage.pos2Grid(targetPos));
            base.MoveTo(targetPos);

            float dx = Math.Abs(targetPos.x - Position.x);
            float dy = Vector3.Distance(targetPos, Position);
            // Far targets speed up by distance / 160, capped at 1.25; for example, 180 units away
            // gives 1.125 × m_fSpeed. Targets within 100 units and within 40 on x slow to 0.8 ×.
            if (dy >= 160f && dx >= 100)
            {
                setCurrentSpeed(m_fSpeed * Mathf.Min(1.25f, dy / 160f), true);
            }
            else if (dy <= 100 && dx <= 40f)
            {
                setCurrentSpeed(m_fSpeed * 0.8f, true);
            }
            m_iMoveBlockCount = 0;
        }
        else
        {
            m_iMoveBlockCount++;
            // Three blocked steering updates in a row stop the move and reset the target grid to
            // (0, 0). Any successful step resets the count.
            if (m_iMoveBlockCount >= 3)
            {
                m_bMove = false;
                m_pOwner.setTargetGrid(new MapStage.Point2(0, 0));
            }
        }
    }

    public override void MoveTo( Vector3 pos ) { // 移动
        m_fOrientation = 0;     // 默认为0度方向
        if (Direction == 0) // 左方向
            m_fOrientation = 180;
        // 计算下一步位置
        if(m_pOwner.moveWay == (int)HitDef.MOVE_WAY.MOVE_NORMAL)
        {
            base.MoveTo(pos);
            UpdateMove(0.0f, true);
        }
        else 
        {
            // While a crowd move is already running, the new position is only queued and the
            // current move continues. The target grid is set from m_targetPos, not from the queued
            // position.
            if (!m_bMove)
            {
                base.MoveTo(pos);
                UpdateMove(0.0f, true);
            }
            else
            {
                m_nextTargetPos = pos;

                MapStage stage = SceneManager.Instance.getMapStage();
                m_pOwner.setTargetGrid(stage.pos2Grid(m_targetPos));
            }
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void UpdateMove(float dt, bool bForce)
    {
        if(m_pOwner.moveWay == (int)HitDef.MOVE_WAY.MOVE_NORMAL)
        {
            base.UpdateMove(dt, bForce);
        }
        else
        {
            m_fAIPassTime += dt;
            // A forced call runs steering at once and restarts the 0.6-second timer. Base movement
            // advances only while m_bMove is set, and UpdateBodyEuler can clear it.
            if (m_fAIPassTime >= m_fAITime || bForce)
            {
                m_fAIPassTime = 0.0f;
                DoUnitAI();
                UpdateBodyEuler(dt);
            }

            if (m_bMove)
            {
                base.UpdateMove(dt, bForce);
            }
        }
    }

    public override void OnArrived()
    {
        if (m_pOwner.moveWay == (int)HitDef.MOVE_WAY.MOVE_NORMAL)
        {
            base.OnArrived();
        }
        else
        {
            // With a queued destination, arrival starts the move to it instead of finishing. The
            // queue is then cleared, so the next arrival completes normally.
            if (m_nextTargetPos == Vector3.zero)
            {
                base.OnArrived();
            }
            else
            {
                MapStage stage = SceneManager.Instance.getMapStage();
                m_pOwner.setTargetGrid(stage.pos2Grid(m_nextTargetPos));

                base.MoveTo(m_nextTargetPos);
                UpdateMove(0.0f, true);

                m_nextTargetPos = Vector3.zero;
            }
        }
    }
}
