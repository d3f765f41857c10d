/*
 * Shows one opposing player's name, level, scaled money and up to three generals, and starts a
 * manor battle against that player. setPlayerInfo stores the data and shows or hides the control,
 * and updatePlayerInfo fills the labels and slots from it. The fight button checks the challenge
 * count and may route through a purchase dialog. startFight then hands the stored name and
 * generals to BattleManager and loads the stage scene.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 简化的封地玩家信息类
/// </summary>
public class SimpleManorPlayerInfo
{
    public string name;
    public int lv;
    public int money;
    public List<BasicGeneralInfo> generals = new List<BasicGeneralInfo>();
}
/// <summary>
/// 封地玩家控件类
/// </summary>
public class ManorPlayerControl : MonoBehaviour
{
    public UILabel _labLevel;
    public UILabel _LabPlayerName;
    public UILabel _labMoney;


    public SimplenessGeneralControl _SimpGeneral_1;
    public SimplenessGeneralControl _SimpGeneral_2;
    public SimplenessGeneralControl _SimpGeneral_3;
    SimpleManorPlayerInfo m_playerInfo;

    public void Start()
    {
        // The control starts hidden until setPlayerInfo supplies data, and passing null hides it
        // again.
        gameObject.SetActiveRecursively(false);
    }

    public void setPlayerInfo(SimpleManorPlayerInfo playerInfo)
    {
        if (playerInfo == null)
        {
            gameObject.SetActiveRecursively(false);
            return;
        }
        gameObject.SetActiveRecursively(true);
        m_playerInfo = playerInfo;

        updatePlayerInfo();
    }

    void updatePlayerInfo()
    {
        if (m_playerInfo == null)
        {
            return;
        }
        if (_LabPlayerName != null)
        {
            _LabPlayerName.text = m_playerInfo.name;
        }
        if (_labMoney != null)
        {
            // This is integer percentage scaling: money 1234 with a ratio of 150 gives
            // 1234*150/100 = 1851, and the remainder is dropped.
            int money = m_playerInfo.money * Player.Instance.vip.VIPCusInfo.FiefBattleRatio / 100;
            _labMoney.text = money.ToString();
        }
        if (_labLevel != null)
        {
            _labLevel.text = m_playerInfo.lv.ToString();
        }
        SimplenessGeneralControl[] _list = new SimplenessGeneralControl[] { _SimpGeneral_1, _SimpGeneral_2, _SimpGeneral_3 };
        for (int i = 0; i < _list.Length; ++i)
        {
            if (_list[i] != null)
            {
                // Slot i is shown only when at least i+1 generals exist; with two generals, the
                // first two slots are filled and the third is hidden.
                if (m_playerInfo.generals.Count >= i + 1)
                {
                    NGUITools.SetActive(_list[i].gameObject, true);
                    _list[i].setSimpGeneralInfo(m_playerInfo.generals[i]);
                }
                else
                {
                    NGUITools.SetActive(_list[i].gameObject, false);
                }
            }
        }
    }

    void on_fight_button_clicked()
    {
        if (m_playerInfo == null)
        {
            return;
        }
        // Flag 2 is compared against both limits. At or above the maximum, the challenge is
        // refused. Between the free count and the maximum, the buy dialog is given startFight.
        // Below the free count, the fight starts directly.
        if (Player.Instance.getFlag(2) >= AttrDefine.MAX_MANOR_CHALLENGE_COUNT)
        {
            InterfaceManager.Instance.NoticeMessage(8062);
        }
        else if (Player.Instance.getFlag(2) >= AttrDefine.MAX_MANOR_CHALLENGE_FREE_COUNT)
        {
            InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.ManorCount, startFight);
        }
        else
        {
            startFight();
        }
    }

    void startFight()
    {
        // startFight can also run after a purchase, so it repeats its own checks instead of
        // relying on the click handler.
        if(!CheckManager.Instance.CheckActiveGeneral())
        {
            return;
        }

        if (m_playerInfo == null || m_playerInfo.generals == null || m_playerInfo.generals.Count == 0)
        {
            InterfaceManager.Instance.NoticeMessage(4125);
            return;
        }

        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_FIGHT_MANOR);
        BattleManager.Instance.setRegional(1000002);
        BattleManager.Instance.setEnemyPlayerGeneral(m_playerInfo.generals);
        BattleManager.Instance.enemyPlayerName = m_playerInfo.name;

        BattleManager.Instance.SetManorPlayerInfo(m_playerInfo.name);
        // 场景之间相互转换
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage
            , SceneEffect.SceneEffect_FadeInOut_Black);
    }
}
