/*
 * Holds shared constants for the crowd-steering physics, such as view radii, steering force and
 * unit size, plus small math helpers. The helpers cover degree/radian conversion, a clamped random
 * integer, and PhyVector's cross product, dot product, scaling and XZ-plane rotation.
 * SoldierPhysics reads the radii and steering force, and uses VRotate2D to express neighbour
 * offsets relative to a soldier's facing.
 */
using System;
using UnityEngine;

// ===================================================
//   物理引擎常用定义和公用函数
// ===================================================

namespace Phy
{
    public class PhyCommon
    {
        // 常用的世界数学常数
        public const float pi = 3.141592653589793238f;          // 圆周率
        public const float g  = -32.174f;                       // 英尺/秒2
        public const float rho=0.0023769f;                      // 空气密度
        public const float tol = 1e-15f;                        // 浮点精度

        // 剑灵专有
        public const bool FullView             = false;          // 全视野
        public const bool WideView             = false;          // 近战
        public const bool LimitedView          = true;           // 远程(官方使用此视野类型)
        public const bool NarrowView           = false;          // 宽视野
        public const bool Chase                = true;           // 追踪
        public const bool Swarm                = true;           // 追逐
        public const int _UNIT_LENGTH          = 96;             // 单元格
        public const float _THRUSTFORCE        = 3000f;            // 行走推力
        public const float _STEERINGFORCE      = 500f;             // 转向推力
        public const float _LINEARDRAGCOEFFICIENT = 10.5f;         // 线性阻力系数
        public const float _ANGULARDRAGCOEFFICIENT = 2000f;         // 角阻力系数
        /// <summary>
        /// Derived from _UNIT_LENGTH, so changing the unit size also moves this radius; here it is
        /// 96 + 160 = 256.
        /// </summary>
        public const int _OBSTACLE_RADIUS      = _UNIT_LENGTH + 160;  // 分离/碰撞半径

        public const int _COLLISION_VISIBILITY_FACTOR = 256;    // 碰撞视野因子
        public const int _FULLVIEW_RADIUS_FACTOR       = 32000;  // 分离视野因子
        public const int _WIDEVIEW_RADIUS_FACTOR       = 32000;  // 宽统一视野因子
        public const int _NARROWVIEW_RADIUS_FACTOR     = 6400;  // 窄统一视野因子
        public const int _LIMITEDVIEW_RADIUS_FACTOR    = 9600;   // 限制统一视野因子
        public const int _SEPARATION_FACTOR            = _UNIT_LENGTH;        // 分离因子
        public const int _BACK_VIEW_ANGLE_FACTOR       = 1;  // 后全视角因子
        public const int _FRONT_VIEW_ANGLE_FACTOR      = 1;  // 前全视角因子

        public static float DegreesToRadians(float deg) //角度转弧度
        {
            return deg * pi / 180;
        }

        public static float RadiansToDegrees(float rad) //弧度转角度
        {
            return rad * 180 / pi;
        }

        /// <summary>
        /// Reseeding sets Unity's global generator from whole seconds of game time. Seeded calls
        /// within the same second therefore start the same sequence, and the reseed also affects
        /// every other use of UnityEngine.Random.
        /// </summary>
        public static int GetRandomNumber(int min, int max, bool seed)
        {
            //获取min至max的随机数
            if (seed)
            {
                UnityEngine.Random.seed = (int)UnityEngine.Time.time;
            }
            // The int overload of Range excludes max, so results run from min to max - 1. When min
            // equals max, min is returned.
            int ret = UnityEngine.Random.Range(min, max);
            if (ret > max)
                ret = max;
            if (ret < min)
                ret = min;

            return ret;
        }
    }

    /// <summary>
    /// *--------------------------------------------------
    /// 向量工具
    /// 负责：向量叉乘、点乘、数乘等工具
    /// --------------------------------------------------*
    /// </summary>
    public class PhyVector
    {
        // 构造函数
        public PhyVector()
        {

        }

        // ' v = r x u 叉乘，运算符"x"
        public static Vector3 xor(Vector3 u, Vector3 v)
        {
            // Component formula for the cross product u × v. For example, (1, 0, 0) × (0, 1, 0)
            // gives (0, 0, 1).
            float x = u.y * v.z - u.z * v.y;
            float y = u.z * v.x - u.x * v.z;
            float z = u.x * v.y - u.y * v.x;
            return new Vector3(x, y, z);
        }

        // ' s = u.v 点乘，内积，运算符"."
        public static float mul(Vector3 u, Vector3 v)
        {
            return u.x * v.x + u.y * v.y + u.z * v.z;
        }

        // ' v = s*u 数乘，运算符"*"
        public static Vector3 mul(float s, Vector3 u)
        {
            return new Vector3(u.x * s, u.y * s, u.z * s);
        }

        // ' v = u*s 数乘，运算符"*"
        public static Vector3 mul(Vector3 u, float s)
        {
            return new Vector3(u.x * s, u.y * s, u.z * s);
        }


        // ' 2D上旋转
        public static Vector3 VRotate2D(float angle, Vector3 u)
        {
            // Rotates within the XZ plane by -angle degrees and drops y. For example, angle 90
            // maps (1, 0, 0) to (0, 0, 1) and (0, 0, 1) to (-1, 0, 0). Called with -orientation,
            // it turns a world offset into one where the facing direction is +x.
            float xPos = u.x * (float)Mathf.Cos(PhyCommon.DegreesToRadians(-angle)) + u.z * (float)Mathf.Sin(PhyCommon.DegreesToRadians(-angle));
            float yPos = -u.x * (float)Mathf.Sin(PhyCommon.DegreesToRadians(-angle)) + u.z * (float)Mathf.Cos(PhyCommon.DegreesToRadians(-angle));

            return new Vector3(xPos, 0, yPos);
        }
    }
} // end of namespace 
