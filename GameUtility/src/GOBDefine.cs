/*
 * Shared numeric codes and string keys for game objects: battle states, logic states, actions,
 * animation slots, avatar parts, facing and camps. Several codes come with a parallel name array
 * indexed by the code's value, so a code and its array entry have to stay in step when either
 * changes. Nothing here holds state apart from the name arrays, which are public static and can be
 * reassigned.
 */
using UnityEngine;

public class GOBDefine
{
    public const uint BATTLE_STATE_Stay             = 0;
    public const uint BATTLE_STATE_MoveForward      = 1;
    public const uint BATTLE_STATE_MoveAssault      = 2;

    /// <summary>
    /// Indexed by the BATTLE_STATE values 0 to 2, e.g. BATTLE_STATE_NAME[BATTLE_STATE_MoveAssault]
    /// is "MoveAssault".
    /// </summary>
    public static string[] BATTLE_STATE_NAME = { "Stay", "MoveForward", "MoveAssault" };
    
// 对象逻辑状态
    public const uint OBJ_STATE_IDLE                = 0;    // 站立
    public const uint OBJ_STATE_MOVE                = 1;    // 移动
    public const uint OBJ_STATE_ATTACK              = 2;    // 攻击
    public const uint OBJ_STATE_SKILL               = 3;    // 技能    
    public const uint OBJ_STATE_DAMAGE              = 4;    // 受击
    public const uint OBJ_STATE_DEATH               = 5;    // 死亡     
    public const uint OBJ_STATE_DIRECT              = 7;    // 击飞
    public const uint OBJ_STATE_PARRY               = 8;    // 格挡
    public const uint OBJ_STATE_STAND2              = 9;
    public const uint OBJ_STATE_VICTORY             = 10;
    
    /// <summary>
    /// Has eight entries, so only state values 0 to 7 fall inside it.
    /// </summary>
    public static string[] OBJ_STATE_NAME = { "idle", "move", "attack", "skill", "damage", "death", "direct", "parry"};
    
// 对象动作
    public const uint OBJ_ACTION_IDLE               = 0;    // 站立
    public const uint OBJ_ACTION_WALK               = 1;    // 走路
    public const uint OBJ_ACTION_RUN                = 2;    // 跑步    
    public const uint OBJ_ACTION_ATTACK             = 3;    // 攻击
    public const uint OBJ_ACTION_SKILL              = 4;    // 技能
    public const uint OBJ_ACTION_DAMAGE             = 5;    // 受击
    public const uint OBJ_ACTION_DEATH              = 6;    // 死亡    
    public const uint OBJ_ACTION_DIRECT             = 7;    // 击飞    
    public const uint OBJ_ACTION_PARRY              = 8;    // 格挡
    public const uint OBJ_ACTION_STAND2             = 9;
    public const uint OBJ_ACTION_VICTORY            = 10;

    /// <summary>
    /// Names cover actions 0 to 6 only.
    /// </summary>
    public static string[] OBJ_ACTION_NAME = { "idle", "walk", "run", "attack", "skill", "damage", "death" };

// 技能槽: the normal attacks take the slots after it
    public const int SPELL_NORMAL                   = 0;

// 状态动画
    public const int OBJ_ANI_NULL                   = -1;
    /// <summary>
    /// Animation slot values run 0 to 21 without gaps and are the indexes into ANI_NAME;
    /// GOBTest.ANI_DEF repeats slots 0 to 19 in the same order.
    /// </summary>
    public const int OBJ_ANI_IDLE                   = 0;    // 站立
    public const int OBJ_ANI_WALK                   = 1;    // 走路
    public const int OBJ_ANI_RUN                    = 2;    // 跑步 
    public const int OBJ_ANI_ATTACK1                = 3;    // 攻击1    
    public const int OBJ_ANI_ATTACK2                = 4;    // 攻击2
    public const int OBJ_ANI_ATTACK3                = 5;    // 攻击3
    public const int OBJ_ANI_SKILL01                = 6;    // 技能1
    public const int OBJ_ANI_SKILL02                = 7;    // 技能2
    public const int OBJ_ANI_SKILL03                = 8;    // 技能3
    public const int OBJ_ANI_SKILL04                = 9;    // 技能4
    public const int OBJ_ANI_SKILL05                = 10;   // 技能5
    public const int OBJ_ANI_SKILL06                = 11;   // 技能6
    public const int OBJ_ANI_SKILL07                = 12;   // 技能7
    public const int OBJ_ANI_SKILL08                = 13;   // 技能8
    public const int OBJ_ANI_SKILL09                = 14;   // 技能9
    public const int OBJ_ANI_SKILL10                = 15;   // 技能10
    public const int OBJ_ANI_DAMAGE                 = 16;   // 受击
    public const int OBJ_ANI_DEATH                  = 17;   // 死亡  
    public const int OBJ_ANI_DIRECT                 = 18;   // 击飞
    public const int OBJ_ANI_PARRY                  = 19;   // 格挡
    public const int OBJ_ANI_STAND2                 = 20;
    public const int OBJ_ANI_WIN                    = 21;

    /// <summary>
    /// Clip names indexed by the OBJ_ANI values: 22 entries for slots 0 to 21, e.g.
    /// ANI_NAME[OBJ_ANI_DAMAGE] (16) is "hit" and ANI_NAME[OBJ_ANI_PARRY] (19) is "block".
    /// OBJ_ANI_NULL (-1) has no entry and has to be caught before indexing.
    /// </summary>
    public static string[] ANI_NAME = { "stand", "walk", "run", "attack01", "attack02", "attack03", "skill01", "skill02", "skill03", "skill04", "skill05", "skill06", "skill07", "skill08", "skill09", "skill10", "hit", "death", "skill01", "block", "stand02", "win" };

    public const string ANI_KEY = "ani_key";    

// 对象效果
    public const string AvatarName = "avatar";
    public const string FxName = "fx";
    public const string SoundName = "sound";
    public const string VelocityName = "Velocity";

    public const string GENERAL_DEATH_VEL_ANIM = "general_death";
    public const string SOLDIER_DEATH_VEL_ANIM = "soldier_death";
    // 对象组件
    public enum GOBPart
    {
        /// <summary>
        /// GOBPart_max (4) is one past the last part, so it equals the number of parts and the
        /// length of PART_NAME.
        /// </summary>
        GOBPart_mount = 0,  // 坐骑
        GOBPart_body,       // 身体
        GOBPart_weapon,     // 武器
        GOBPart_shadow,     // 阴影
        GOBPart_max,        // 最大值
    }
    /// <summary>
    /// Indexed by (int)GOBPart, e.g. PART_NAME[(int)GOBPart.GOBPart_weapon] is "weapon".
    /// </summary>
    public static string[] PART_NAME = { "mount", "body", "weapon", "shadow" };

    // 方向
    public const uint OBJ_DIR_LEFT                  = 0;
    /// <summary>
    /// GameObj.setDirection turns a left-facing object 180 degrees about Y and gives right no
    /// rotation; GOBVelocity mirrors animated X motion only for right.
    /// </summary>
    public const uint OBJ_DIR_RIGHT                 = 1;
    
    // 阵营
    public const uint CAMP_NULL                     = 0;
    public const uint CAMP_Tetrarch                 = 1;  // 蜀
    public const uint CAMP_Enemy                    = 2;  // 魏
    /// <summary>
    /// CAMP_MAX is one past the last camp. GameObj.PlayDamageFx picks damage font 1 for
    /// CAMP_Tetrarch and font 2 for any other camp.
    /// </summary>
    public const uint CAMP_MAX                      = 3;
}
