/*
 * Numbers the game-object attribute types 0 through 25 and maps between a number, its lowercase
 * key in the name table, and a display string fetched from GameConfig.
 */
using UnityEngine;

public class GOBAttrType
{
    public const uint Type_Null		    = 0;
    public const uint Type_job		    = 1;
    public const uint Type_level	    = 2;
    public const uint Type_exp		    = 3;
    public const uint Type_exp_max      = 4;
    public const uint Type_exploit      = 5;
    public const uint Type_atk		    = 6;
    public const uint Type_hp		    = 7;
    public const uint Type_hp_max	    = 8;
    public const uint Type_mp		    = 9;
    public const uint Type_mp_max	    = 10;
    public const uint Type_energy       = 11;
    public const uint Type_energy_recover = 12;
    public const uint Type_leadNum      = 13;
    public const uint Type_speed        = 14;
    public const uint Type_star         = 15;
    public const uint Type_starExp      = 16;
	public const uint Type_starExp_max	= 17;
    public const uint Type_excRecover   = 18;
    public const uint Type_mpUse        = 19;
    public const uint Type_battleScore  = 20;
    public const uint Type_leadNum_max  = 21;
    public const uint Type_skillDamage  = 22;
    public const uint Type_agi          = 23;
    public const uint Type_int          = 24;
    public const uint Type_Max		    = 25;

    /// <summary>
    /// Indexed by type value, so the order must match the constants; it has 26 entries, including
    /// "Max".
    /// </summary>
    public static string[] name = {
        "null", "job", "level", "exp", "exp_max", "exploit",
        "atk", "hp", "hp_max", "mp", "mp_max",
        "energy", "energy_recover", "leadNum", "speed", "star", "starExp", "starExp_max",
        "excRecover", "mpUse", "battleScore", "leadNum_max", "skillDamage", "agi", "int",
        "Max" };

    public static string getAttrName(uint attrType)
    {
        // Indexes the array directly, so any value above 25 throws IndexOutOfRangeException.
        return GOBAttrType.name[attrType];
    }

    public static uint getAttrType(string attrName)
    {
        // Searches indexes 0 to 24 only, so "Max" never matches; unknown names and "null" both
        // return Type_Null (0).
        for (uint i = 0; i < GOBAttrType.Type_Max; i++)
        {
            if (GOBAttrType.name[i] == attrName)
                return i;
        }
        return GOBAttrType.Type_Null;
    }

    public static string getAttrDisplayName(uint attrType)
    {
        // Display strings sit at global string id 100 plus the type, so Type_hp (7) reads id 107;
        // a null result becomes "none".
        string displayName = GameConfig.Instance.GetGloableString(100 + (int)attrType);
        if (displayName == null)
        {
            displayName = "none";
        }
        return displayName;
    }
}
