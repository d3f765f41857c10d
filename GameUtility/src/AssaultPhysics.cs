/*
 * Steers a unit toward its target while pushing it away from close units ahead of it, using a
 * boid-style force. Every m_fAITime seconds, or at once when MoveTo forces it, DoUnitAI rebuilds
 * the force m_Fs from neighbours and the target. Each UpdateMove then either hands movement to the
 * base class (moveWay 0) or adds m_Fs to the velocity, takes one Euler step, clamps the result to
 * the map's pixel range and writes Position and Velocity back. m_Fs stays unchanged between AI
 * passes, so the same force is applied every frame until the next pass.
 */
using System.Collections.Generic;
using UnityEngine;


/**
 * 
 * \brief 物理主类 提供移动相关算法
 *
 * 
 */
public class AssaultPhysics : GOBPhysics
{
    /// <summary>
    /// Seconds between steering recomputes; m_fAIPassTime accumulates frame time toward this value.
    /// </summary>
    protected float m_fAITime;
    protected float m_fAIPassTime;
    protected Vector3 m_vPosition;
    protected Vector3 m_vVelocity;  
    protected float m_fOrientation;   
    /// <summary>
    /// Distance scale for both force formulas: a gap of 192 units becomes 2.0.
    /// </summary>
    protected float m_fLength;
    /// <summary>
    /// Steering force summed by DoUnitAI; UpdateBodyEuler adds it to or subtracts it from the
    /// velocity.
    /// </summary>
    protected Vector3 m_Fs;

    public AssaultPhysics(GameObj owner) : base(owner) { }

    public override void Init()
    {
        base.Init();

        m_fAITime = 0.6f;
        m_fAIPassTime = 0.0f;
        m_vPosition = Vector3.zero;
        m_vVelocity = Vector3.zero;
        m_fOrientation = 0.0f;
        m_fLength = 96.0f;
        m_Fs = Vector3.zero;

        m_vVelocity.x = 160.0f;
        m_vVelocity.z = 160.0f;
    }

    public void DoUnitAI()
    {
        // boid算法 （有MOBA寻路机制了 作用不大 先关注互相碰撞）
        // 吸引←当前点←跟随
        // 对齐←周围点之间的距离→疏离
        // 碰撞←周围（前方）单位之间距离←疏离
        // 所以 只要单位前进的有方向性 （直线走最远原则） 可以通过就可以模拟boid算法群集之象。
        // 
        int i;
        Vector3 dis, disInLocalSpace, targetDir;
        double fForce, fAttn, fJoin, Nd, ND, dist, Md, MD; 
        bool bDirection = false;
        // 碰撞范围
        int fLenSquare = 20;

        // 碰撞检查数
        int nUnitCeckCount = 0;

        // 按距离移动
        m_Fs = Vector3.zero;

        List<MovableObject> nearUnits = GOBManager.Instance.getNearUnits(m_pOwner);
        for (i = 0; i < nearUnits.Count; i++)
        {
            GameObj unit = nearUnits[i];
            if (unit != m_pOwner)
            {
                dis = unit.Physics.Position - Position;
                disInLocalSpace = Phy.PhyVector.VRotate2D(-m_fOrientation, dis);

                // Only neighbours whose rotated offset has a positive x contribute a force.
                bDirection = (disInLocalSpace.x > 0);
                fLenSquare = 9600;

                // 与我同方向目标
                if ((disInLocalSpace.x > 0) && (Mathf.Abs(disInLocalSpace.z) < Mathf.Abs(disInLocalSpace.x) * 1.0f) && (dis.magnitude <= 6400.0f))
                {
                    nUnitCeckCount++;
                }

                // 
                if (bDirection && (dis.magnitude <= fLenSquare))
                {
                    // 当前位置为参照坐标
                    dis = Position - unit.Physics.Position;
                    targetDir = dis;
                    // 距离方向
                    targetDir.Normalize();
                    //
                    fAttn = 5.0;
                    fJoin = 20.0;

                    Nd = 1.0;
                    ND = 2.0;

                    dist = dis.magnitude / m_fLength;
                    if ((dist >= 0.000001f) || (dist <= -0.000001f))
                    {
                        Md = dist;
                        MD = dist;
                        // 吸引 + 疏离
                        fForce = -fAttn / System.Math.Pow(Md, Nd) + fJoin / System.Math.Pow(MD, ND);
                        // 所有相对坐标
                        m_Fs += Phy.PhyVector.VRotate2D(-m_fOrientation, Phy.PhyVector.mul((float)fForce, targetDir));
                    }
                }
            }
        }

        // targetDir points from the target to this unit, so a negative force moves the unit toward
        // the target.
        dis = Position - m_targetPos;
        targetDir = dis;
        // 距离方向
        targetDir.Normalize();
        //
        // 计算吸引参数
        double Att = 10.0;
        double Join = 10.0;

        double Nc = 1.0;
        double NC = 2.0;

        dist = dis.magnitude / m_fLength;
        // dist is a magnitude and never negative, so this test only skips a zero distance that
        // would divide by zero.
        if ((dist >= 0.000001f) || (dist <= -0.000001f))
        {
            Md = dist;
            MD = dist;
            if (System.Math.Abs(Vector3.Distance(Position, m_targetPos)) >= 960.0f)
            {
                // Farther than 960 units (d above 10), d is clamped to 2, giving a constant pull
                // of -10/2 + 10/4 = -2.5. Nearer than that, the force is zero at d = 1 (96 units)
                // and pushes away inside that distance.
                Md = System.Math.Min(2.0, System.Math.Max(-2.0, dist));
                MD = Md;
            }
            fForce = -Att / System.Math.Pow(Md, Nc) + Join / System.Math.Pow(MD, NC);

            // 所有相对坐标
            m_Fs += Phy.PhyVector.VRotate2D(-m_fOrientation, Phy.PhyVector.mul((float)fForce, targetDir));
        }
    }

    public void UpdateBodyEuler(float dt)
    {
        float fMax = m_fSpeed * 1.2f;
        float fMay = m_fSpeed * 1.2f;
        // Direction 0 subtracts m_Fs instead of adding it; MoveTo sets the orientation to 180 in
        // the same case.
        if (Direction == 0)
            m_vVelocity -= m_Fs;
        else
            m_vVelocity += m_Fs;

        // z velocity is scaled by 0.75 on every call before clamping, so without new force it
        // decays; 160 becomes 120 after one step.
        m_vVelocity.z = m_vVelocity.z * 0.75f;

        // Both components are clamped to 1.2 times m_fSpeed; with a speed of 100, an x of 160
        // becomes 120.
        m_vVelocity.x = System.Math.Max(-1 * fMax, System.Math.Min(fMax, m_vVelocity.x));
        m_vVelocity.z = System.Math.Max(-1 * fMay, System.Math.Min(fMay, m_vVelocity.z));

        // The step goes to m_vPosition only; UpdateMove clamps it to the map before assigning
        // Position.
        m_vPosition = Position;
        m_vPosition.x += m_vVelocity.x * dt;
        m_vPosition.z += m_vVelocity.z * dt;
    }



    public override void MoveTo(Vector3 pos)
    {
        // Starting from rest sets both components to m_fSpeed; a unit already moving keeps its
        // current velocity.
        if (!m_bMove)
        {
            m_vVelocity.x = m_fSpeed;
            m_vVelocity.z = m_fSpeed;
        }
        m_fOrientation = 0.0f;

        if (Direction == 0)
        {
            m_fOrientation = 180.0f;
            m_vVelocity.x = -(System.Math.Abs(m_vVelocity.x));
        }

        base.MoveTo(pos);

        // dt 0 with bForce runs DoUnitAI at once, but m_fAIPassTime still drops by m_fAITime. From
        // 0.2 it falls to -0.4, so the next timed pass comes 1.0 s later.
        UpdateMove(0, true);
    }

    public override void Update()
    {
        base.Update(); 
    }

    public override void UpdateMove(float dt, bool bForce = false)
    {
        m_fAIPassTime += dt;
        if (m_fAIPassTime >= m_fAITime || bForce)
        {
            // Subtracting instead of zeroing carries leftover time into the next interval.
            m_fAIPassTime -= m_fAITime;
            DoUnitAI();
        }

        if (m_pOwner.moveWay == 0)
        {
            base.UpdateMove(dt, bForce);
        }
        else
        {
            UpdateBodyEuler(dt);

            // The map's x range bounds x, and its y range bounds z.
            MapStage.RangePos range = SceneManager.Instance.getMapStage().getGridPixelRange();
            if (m_vPosition.x < range.x1)
            {
                m_vPosition.x = range.x1;
            }
            if (m_vPosition.x > range.x2)
            {
                m_vPosition.x = range.x2;
            }

            if (m_vPosition.z < range.y1)
            {
                m_vPosition.z = range.y1;
            }

            if (m_vPosition.z > range.y2)
            {
                m_vPosition.z = range.y2;
            }

            Position = m_vPosition;
            Velocity = m_vVelocity;
        }
    }

    private float updateAngle(float fx, float fz)
    {
        // Converts to degrees from atan2(z, x): (0, 1) gives 90 and (-1, 0) gives 180.
        return (float)(System.Math.Atan2(fz, fx) * 180.0 / System.Math.PI);
    }
}
