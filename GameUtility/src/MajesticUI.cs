/*
 * Screen listing up to three opponents plus the player's fight count. Awake indexes every child
 * NGUIExtraControl by GameObject name and registers the screen on InterfaceManager. Start shows
 * it, hides the empty hint, fills the count, clears the slots, and then sends a refresh request.
 * OnRecvRefreshQunyingPlayerListNtf feeds the reply into updatePlayerInfoGroup. Buying a fight
 * count sends a request whose reply, OnRecvBuyCountNtf, only redraws the count label. Hiding the
 * screen destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MajesticUI : global::BaseUI
{
    const string STR_RETURN_BUTTON = "return_Button";
    const string STR_CHANGE_BUTTON = "change_Button";
    const string STR_INC_COUNT_BUTTON = "increase_Button";
    const string STR_FIGHT_COUNT_TEXT = "LabFightCount";
    const string STR_EMPTY_SHOW = "ObjEmptyShow";

    /// <summary>
    /// Keyed by GameObject name; if two controls share a name, the later one overwrites the
    /// earlier.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;
    private List<SimplePlayerInfo> m_playerInfoGroup;
    /// <summary>
    /// Slot names in display order; list index i fills slot i, and entries past the third are
    /// ignored.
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
        InterfaceManager.Instance.majesticUI = this;
    }

    public override void Start()
    {
        base.Start();
        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "qunyinghui");
        Show();

        //默认隐藏无数据说明
        if (m_controlList.ContainsKey(STR_EMPTY_SHOW) && m_controlList[STR_EMPTY_SHOW] != null)
            NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);

        //刷新UI
        updateInfo();

        //随机刷新玩家数据
        updatePlayerInfoGroup(null);
        // Reuses the button handler to request a fresh player list; until the reply arrives, every
        // slot stays hidden.
        on_change_button_clicked(null);
    }

    public void Dlg_Back()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }

    public override void Update()
    {
        // While hidden, base.Update is skipped entirely.
        if (!isShow())
            return;
        base.Update();
    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);
        if (!bValue)
        {
            // Hiding destroys the whole object, so showing the screen again needs a new instance.
            DestroyObject(gameObject);
        }
    }


    public void updatePlayerInfoGroup(List<SimplePlayerInfo> playerInfoGroup)
    {
        m_playerInfoGroup = playerInfoGroup;

        for (int i = 0; i < STR_PLAYER_ARRAY.Length; i ++ )
        {
            // Count >= i+1 means entry i exists; with two players, slots 1 and 2 are shown and
            // slot 3 is hidden.
            if (m_playerInfoGroup != null && m_playerInfoGroup.Count >= i+1)
            {
                // The dictionary indexer throws KeyNotFoundException if a slot name has no
                // matching child control.
                NGUITools.SetActive(m_controlList[STR_PLAYER_ARRAY[i]].gameObject, true);
                MajesticPlayerControl control = m_controlList[STR_PLAYER_ARRAY[i]].GetComponent<MajesticPlayerControl>();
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
            // An empty list and a null list both show the empty hint.
            if (m_playerInfoGroup != null && m_playerInfoGroup.Count > 0)
                NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);
            else
                NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, true);
        }
    }

    public void updateInfo()
    {
        // The indexer needs a child named LabFightCount; GetComponent can still return null, which
        // is checked below.
        UILabel objFightCountLabel = m_controlList[STR_FIGHT_COUNT_TEXT].GetComponent<UILabel>();
        if (objFightCountLabel != null)
        {
            objFightCountLabel.text = Player.Instance.majesticFightCount.ToString();
        }
    }

    private void on_close_button_clicked(GameObject sender)
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }

    private void on_change_button_clicked(GameObject sender)
    {
        NetMsg.SendRefreshQunyingPlayerListRpt();
        // The waiting notice stays up until a reply handler calls EndNoticeWaiting.
        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }

    public void OnRecvRefreshQunyingPlayerListNtf(int Errcode, List<SimplePlayerInfo> simplePlayes)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        // A non-zero code shows the error and leaves the current slots untouched.
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            updatePlayerInfoGroup(simplePlayes);
        }
    }

    private void on_increase_count_button_clicked(GameObject sender)
    {
        NetMsg.SendBuyQunyingPvpCountRpt();
        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }

    public void OnRecvBuyCountNtf(int Errcode)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            // A successful purchase only redraws the count from Player.Instance.
            updateInfo();
        }
    }


}
