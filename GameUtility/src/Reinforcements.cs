using UnityEngine;

/// <summary>
/// 援军: another player's general who helps in a stage, with its aid skill.
/// </summary>
public class Reinforcements
{
    public SimpleFriendInfo simplePlayer;
    public BasicGeneralInfo basicGeneral;

    General m_general;

    /// <summary>
    /// True when the helping player is in the friend list.
    /// </summary>
    public bool isFriend()
    {
        return simplePlayer != null && FriendManager.Instance.getFriendList().Exists(f => f.Name == simplePlayer.Name);
    }

    /// <summary>
    /// The general enters from behind the main general and walks up to it; it fights on the main
    /// general's side and stays off the mini map.
    /// </summary>
    public void generalToStage()
    {
        General mainPlayer = GOBManager.Instance.getMainPlayer();
        if (basicGeneral == null || mainPlayer == null)
            return;

        BattleGeneral battleGeneral = BattleGeneral.CreateBattleGeneral(basicGeneral);
        General general = General.CreateCeneral((int)mainPlayer.getCamp());
        if (battleGeneral == null || general == null)
            return;
        if (!general.setGeneral(battleGeneral.generalID, battleGeneral.level, battleGeneral.star))
            return;

        m_general = general;
        general.setGUID(battleGeneral.guid);
        general.reinforcements = true;
        general.updateGeneral(battleGeneral);

        Vector3 pos = mainPlayer.getPosition();
        float back = mainPlayer.getDirection() == GOBDefine.OBJ_DIR_RIGHT ? -1f : 1f;
        general.setDirection(mainPlayer.getDirection());
        general.setPosition(pos.x + back * MapStage.CHAR_BIRTH_OFFSET_X / 2, pos.z);
        GOBManager.Instance.addGeneral(general);

        pos.x += back * MapStage.MAP_GRID_SX;
        general.Moveto(pos);
    }

    /// <summary>
    /// The general on the stage uses its first active skill; before it has come, the aid skill of
    /// its type works on the main general and the aid tip shows it. False when nothing was used.
    /// </summary>
    public bool AidSkill()
    {
        if (m_general != null && !m_general.isDeath())
        {
            for (int i = 1; i <= ConfigDefine.Skill_Num; i++)
            {
                skill_info skill = m_general.getSkill(MovableObject.skill_index_s + i);
                if (skill != null && skill.skillInfo != null && !skill.skillInfo.isPassivitySkill())
                    return m_general._useSkill(i);
            }
            return false;
        }

        if (basicGeneral == null)
            return false;

        GeneralInfo generalInfo = GameConfig.Instance.GetGeneralInfo(basicGeneral.simpleGeneral.id);
        General mainPlayer = GOBManager.Instance.getMainPlayer();
        if (generalInfo == null || mainPlayer == null)
            return false;

        AidSkillInfo aidInfo = GameConfig.Instance.GetAidSkillInfoByGeneralType(generalInfo.nType);
        if (aidInfo == null || aidInfo.effectInfo == null)
            return false;

        SkillEffect effect = new SkillEffect();
        effect.setEffect(mainPlayer, mainPlayer, aidInfo.effectInfo);
        EffectManager.Instance.ExecEffect(effect);

        if (InterfaceManager.Instance.aidTip != null)
        {
            InterfaceManager.Instance.aidTip.setContent(generalInfo, string.Format("[FF0000]{0}:[-] {1}", aidInfo.Name, aidInfo.Des));
        }
        return true;
    }
}
