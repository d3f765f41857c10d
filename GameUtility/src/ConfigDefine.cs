/// <summary>
/// Shared compile-time constants: list sizes, fixed IDs, the default screen size and resource
/// folder paths.
/// </summary>
public class ConfigDefine
{
    public const int MAX_FRIEND_NUM = 50;

    public const int Attack_Num = 3;
    public const int Skill_Num = 3;
    public const int BattleGeneral_Num = 3;
    public const int FormationPos_Num = 5;
    public const int EquipCompose_Material_Num = 6;

    /// <summary>
    /// Fixed general ID used by the tutorial.
    /// </summary>
    public const int Tutorial_GeneralID = 10001;
    public const int Challenge_WorldMap_ID = 1; // 挑战对应的世界地图ID

    public const int EffectParams_Num = 4;

    /// <summary>
    /// Reference resolution of 960 by 640, a 3:2 aspect ratio.
    /// </summary>
    public const int DEFAULT_SCREEN_WIDTH = 960;
    public const int DEFAULT_SCREEN_HEIGHT = 640;

    /// <summary>
    /// Folder prefixes end with a slash so that a file name can be appended directly. The three
    /// Character/ entries below are full paths with no trailing slash.
    /// </summary>
    public const string ResPath_SpriteAnim = "SpriteAnimation/";
    public const string ResPath_FX_SpriteAnim = "SpriteAnimation/FX/";

    public const string ResPath_Buttle_Prefab = "Buttle/";
    public const string ResPath_Character = "Character/";

    public const string ResPath_General = "Character/general";
    public const string ResPath_Soldier = "Character/soldier";
    public const string ResPath_Bullet = "Character/bullet";
    public const string ResPath_Stage = "Stage/";
    public const string ResPath_FX = "FX/";
    public const string ResPath_Sound = "Audio/Sounds/";
    public const string ResPath_BGM = "Audio/BGM/";
    public const string ResPath_Cutscene = "Cutscene/";

    // UI
    public const string ResPath_UI = "UI/";
    /// <summary>
    /// UI image folder under the UI root; UI effects live under the FX root instead.
    /// </summary>
    public const string ResPath_Image = "UI/Image/";
    public const string ResPath_UI_FX = "FX/UI/";


}
