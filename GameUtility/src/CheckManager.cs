using UnityEngine;

/// <summary>
/// The checks the screens make before they show a button, a tip or a step. Most parts of the game
/// open once the player has cleared the stage that teaches them (see AttrDefine).
/// </summary>
public class CheckManager
{
    const string STR_SKIP_BATTLE_ENTER_KEYNAME = "Key_SkipBattleEnter";

    static CheckManager instance = null;
    public static CheckManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CheckManager();
            }
            return instance;
        }
    }

    // The general last picked in the general screens, so the next one opens on it; 0 is none.
    uint m_generalListControlUID;

    public bool Init()
    {
        m_generalListControlUID = 0;
        return true;
    }

    // Open on the teaching stage itself and once it is cleared.
    static bool isOpenWithStage(int regionalID, int teachingRegionalID)
    {
        return regionalID == teachingRegionalID || Player.Instance.isCompletedRegionialMap(teachingRegionalID);
    }

    /// <summary>
    /// A battle needs a general on the line-up; without one the player is guided to activate one.
    /// </summary>
    public bool CheckActiveGeneral()
    {
        if (Player.Instance.getActiveGeneralCount() > 0)
            return true;
        TutorialManager.Instance.StartGuide(AttrDefine.GUIDE_GENERAL_ACTIVE);
        return false;
    }

    public bool IsEquipShowTip()
    {
        return Player.Instance.isCompletedRegionialMap(AttrDefine.EQUIP_UPGRADE_TIP_MAPID);
    }

    public bool checkShowSoldierFormationAttr()
    {
        return Player.Instance.isCompletedRegionialMap(AttrDefine.SOLDIER_FORMATION_MAPID);
    }

    public bool checkShowReinUI(int regionalID)
    {
        return isOpenWithStage(regionalID, AttrDefine.REGIONAL_ACTIVITY_REIN_MAP_ID);
    }

    public bool checkShowQianDaoUI()
    {
        return Player.Instance.isCompletedRegionialMap(AttrDefine.REGIONAL_ACTIVITY_QD_MAP_ID);
    }

    public bool checkShowBattle_SpeedButton()
    {
        return isOpenWithStage(BattleManager.Instance.regionalID, AttrDefine.REGIONAL_DOUBLE_SPEED_MAP_ID);
    }

    public bool checkShowBattle_RetreatButton()
    {
        return isOpenWithStage(BattleManager.Instance.regionalID, AttrDefine.REGIONAL_GIVEUP_MAP_ID);
    }

    #region 跳过战斗入场

    public bool IsSkipBattleEnter()
    {
        return PlayerPrefs.GetInt(STR_SKIP_BATTLE_ENTER_KEYNAME) != 0;
    }

    public void SetSkipBattleEnter(bool skip)
    {
        PlayerPrefs.SetInt(STR_SKIP_BATTLE_ENTER_KEYNAME, skip ? 1 : 0);
    }

    /// <summary>
    /// The player's setting, except in the tutorial battle, whose entrance is always shown.
    /// </summary>
    public bool CheckSkipBattleEnter()
    {
        return IsSkipBattleEnter() && BattleManager.Instance.getGameBattleMode() != GameBattleMode.GameBattleMode_Tutorial;
    }

    #endregion

    public void setGeneralListControlUID(uint uid)
    {
        m_generalListControlUID = uid;
    }

    public uint checkGeneralListControlUID()
    {
        return m_generalListControlUID;
    }
}
