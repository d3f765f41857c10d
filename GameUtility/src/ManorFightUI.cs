/*
 * Manor-capture screen listing up to three manor owners. It works the same way as the other arena
 * list: children are indexed by name in Awake, Start requests a list, the reply fills the slots,
 * and hiding destroys the object. Start also shows a VIP bonus percentage. The top bar is pointed
 * at this screen's back action. Going back re-points the top bar at manorUI before hiding, since
 * hiding destroys this screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManorFightUI : BaseUI
{
    const string STR_RETURN_BUTTON = "return_Button";
    const string STR_CHANGE_BUTTON = "change_Button";
    const string STR_INC_COUNT_BUTTON = "increase_Button";
    const string STR_FIGHT_COUNT_TEXT = "LabFightCount";
    const string STR_EMPTY_SHOW = "ObjEmptyShow";

    /// <summary>
    /// Set in the Inspector; filled once in Start with the VIP fief battle ratio followed by "%".
    /// </summary>
    public UILabel _vipAddNum;

    /// <summary>
    /// Keyed by GameObject name; for duplicate names the last control found wins.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;
    private List<SimpleManorPlayerInfo> m_playerInfoGroup;
    /// <summary>
    /// Slot names in display order; list index i fills slot i.
    /// </summary>
    private static string[] STR_PLAYER_ARRAY = new string[] {
        "FightPlayer_1",
        "FightPlayer_2",
        "FightPlayer_3"
    };

    public override void Awake()
    {
        base.Awake();
        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] controlList = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl control in controlList)
        {
            m_controlList[control.name] = control;
        }
        InterfaceManager.Instance.manorFightUI = this;
    }

    public override void Start()
    {
        base.Start();
        Show();

        //默认隐藏无数据说明
        if (m_controlList.ContainsKey(STR_EMPTY_SHOW) && m_controlList[STR_EMPTY_SHOW] != null)
            NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);

        //刷新UI
        updateInfo();

        //随机刷新玩家数据
        on_change_button_clicked(null);

        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "fiefsnatch");

        _vipAddNum.text = Player.Instance.vip.VIPCusInfo.FiefBattleRatio + "%";
    }

    public void Dlg_Back()
    {
        // The top bar is handed back to manorUI before Hide, because Hide leads to
        // setVisible(false), which destroys this object.
        InterfaceManager.Instance.commonTopUI.Init(InterfaceManager.Instance.manorUI.Dlg_Back, "manor");
        this.Hide();
    }

    public override void Update()
    {
        // While hidden, base.Update is skipped.
        if (!isShow())
            return;
        base.Update();
    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);
        if (!bValue)
        {
            // Any hide destroys the screen, so it must be recreated to show again.
            DestroyObject(gameObject);
        }
    }

    public void updateInfo()
    {
        // Throws if no child is named LabFightCount; the text comes preformatted from
        // Player.GetShowManorChallengeCount.
        UILabel objFightCountLabel = m_controlList[STR_FIGHT_COUNT_TEXT].GetComponent<UILabel>();
        if (objFightCountLabel != null)
        {
            objFightCountLabel.text = Player.Instance.GetShowManorChallengeCount();
        }
    }

    private void on_close_button_clicked(GameObject sender)
    {
        Hide();
    }

    private void on_change_button_clicked(GameObject sender)
    {
        NetMsg.SendRefreshManorsOwnerListRpt();
        // The waiting notice is cleared by EndNoticeWaiting in the reply handler.
        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }

    private void on_increase_count_button_clicked(GameObject sender)
    {
        
    }

    public void OnRecvRefreshManorsOwnerListNtf(int Errcode, List<SimpleManorPlayerInfo> simplePlayes)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        // On error, the previous list stays on screen.
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            updatePlayerInfoGroup(simplePlayes);
        }
    }

    //购买次数返回
    public void OnRecvBuyPiecesChallengeCountNtf(int Errcode)
    {
        // A zero code redraws the count label; any other code shows the error.
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            updateInfo();
        }
    }

    public void updatePlayerInfoGroup(List<SimpleManorPlayerInfo> playerInfoGroup)
    {
        m_playerInfoGroup = playerInfoGroup;

        for (int i = 0; i < STR_PLAYER_ARRAY.Length; i++)
        {
            // Count >= i+1 means entry i exists; one owner shows only the first slot.
            if (m_playerInfoGroup != null && m_playerInfoGroup.Count >= i + 1)
            {
                NGUITools.SetActive(m_controlList[STR_PLAYER_ARRAY[i]].gameObject, true);
                ManorPlayerControl control = m_controlList[STR_PLAYER_ARRAY[i]].GetComponent<ManorPlayerControl>();
                control.setPlayerInfo(m_playerInfoGroup[i]);
            }
            else
            {
                NGUITools.SetActive(m_controlList[STR_PLAYER_ARRAY[i]].gameObject, false);
            }
        }

        //显示无玩家数据说明
        if (m_controlList.ContainsKey(STR_EMPTY_SHOW) && m_controlList[STR_EMPTY_SHOW] != null)
        {
            // A null list and an empty list both show the empty hint.
            if (m_playerInfoGroup != null && m_playerInfoGroup.Count > 0)
                NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);
            else
                NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, true);
        }
    }


}
