/*
 * Shows one opponent's name, level and up to three generals, and starts a PVP battle against that
 * opponent. setPlayerInfo stores the info and refreshes the label and slots at once. The fight
 * handler reads the same stored info to configure BattleManager before loading the stage scene.
 */
using UnityEngine;

public class MajesticPlayerControl : MonoBehaviour {

    public UILabel _LabPlayerName;

    public SimplenessGeneralControl _SimpGeneral_1;
    public SimplenessGeneralControl _SimpGeneral_2;
    public SimplenessGeneralControl _SimpGeneral_3;

    private SimplePlayerInfo m_playerInfo;

	public void Awake () {
	
	}

    public void setPlayerInfo(SimplePlayerInfo playerInfo)
    {
        m_playerInfo = playerInfo;
        updatePlayerInfo();
    }

    void updatePlayerInfo()
    {
        if (m_playerInfo == null)
            return;

        if (_LabPlayerName != null)
        {
            _LabPlayerName.text = m_playerInfo.name + " Lv" + m_playerInfo.lv.ToString();
        }

        // Slot i is shown only when generals holds at least i + 1 entries; with two generals,
        // slots 1 and 2 are filled and slot 3 is hidden. Unassigned slot fields are skipped.
        SimplenessGeneralControl[] simpGeneraControls = new SimplenessGeneralControl[] {_SimpGeneral_1, _SimpGeneral_2, _SimpGeneral_3};
        for (int i = 0; i < simpGeneraControls.Length; ++i)
        {
            SimplenessGeneralControl simpGeneral = simpGeneraControls[i];
            if (simpGeneral != null)
            {
                if (m_playerInfo.generals.Count >= (i + 1))
                {
                    NGUITools.SetActive(simpGeneral.gameObject, true);
                    simpGeneral.setSimpGeneralInfo(m_playerInfo.generals[i]);
                }
                else
                {
                    NGUITools.SetActive(simpGeneral.gameObject, false);
                }
            }
        }
    }

    void on_fight_button_clicked()
    {
        if (m_playerInfo == null)
            return;

        // The checks run in order and the first failure stops the fight: the active general check,
        // then the opponent having generals, then majesticFightCount above zero.
        if (!CheckManager.Instance.CheckActiveGeneral())
            return;

        if (m_playerInfo == null || m_playerInfo.generals == null || m_playerInfo.generals.Count == 0)
        {
            InterfaceManager.Instance.NoticeMessage(4125);
            return;
        }

        if (Player.Instance.majesticFightCount <= 0)
        {
            InterfaceManager.Instance.NoticeMessage(4000);
            return;
        }

        // Battle mode, region, enemy generals and enemy name are all set before LoadScene is
        // requested.
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVP);
        BattleManager.Instance.setRegional(1000002);
        BattleManager.Instance.setEnemyPlayerGeneral(m_playerInfo.generals);
        BattleManager.Instance.enemyPlayerName = m_playerInfo.name;

        SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
    }
}
