/*
 * The main manor panel shows money, total hourly yield, protection time, VIP bonuses and the
 * guard-general slots. Awake indexes child controls by name, registers with the interface manager
 * and clears the manor tip flag. Start fills the slots from the player's current guard list and
 * fills the labels. When the choose-general frame closes, it calls ShowChooseGeneralCallBack,
 * which sends the current list through the same handler used for the server's set-general reply.
 */
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class ManorUI : BaseUI
{
    const string STR_RETURN_BUTTON = "return_Button";
    public ManorUIChooseGeneral _chooseGeneralFrame;
    public ManorUISimpleGeneral[] _generalList;
    public UILabel _labMoney;
    public UILabel _labIngot;
    public UILabel _labVipNum;
    public UILabel _labVipAdd;
    public UILabel _labVipTime;
    public UILabel _labMoneyAdd;
    public UILabel _labTimeAdd;
    Dictionary<string, NGUIExtraControl> m_controlList;
    public override void Awake()
    {
        base.Awake();
        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] s_controlList = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl ctrl in s_controlList)
        {
            // If two controls share a name, the later one overwrites the earlier one in the
            // dictionary.
            m_controlList[ctrl.name] = ctrl;
        }
        InterfaceManager.Instance.manorUI = this;
        Player.Instance.playerManor.IsShowTip = false;
    }

    public override void Start()
    {
        base.Start();
        Show();
        ShowChooseGeneralCallBack();
        updatePlayerStatus();
        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "manor");
        _labVipNum.text = Player.Instance.vip.VIPCusInfo.Level.ToString();
        _labVipAdd.text = Player.Instance.vip.VIPCusInfo.FiefIncome.ToString();
        _labVipTime.text = Player.Instance.vip.VIPCusInfo.FiefTime.ToString();
    }
    public void Dlg_Back()
    {
        Debug.Log("返回键按下了");
    
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }
    public void updatePlayerStatus()
    {
        RefreshMoney();
    }

    public void RefreshMoney()
    {
        InterfaceManager.Instance.commonTopUI.Refresh();
        int all = 0;
        foreach (Manor m in Player.Instance.playerManor.getManorList())
        {
            // Each owned manor's yield is computed at manorInfo.Lv and added up; for example,
            // manors yielding 300 and 450 display 750.
            all += AttrCalculate.getManorHourYieldMoney(m.manorInfo, m.manorInfo.Lv);
        }
        _labMoneyAdd.text = string.Format(GameConfig.Instance.GetGloableString(8143), all);
    }
    public override void Update()
    {
        if (!isShow())
            return;
        // The text is rebuilt every visible frame so that the protection countdown keeps moving.
        _labTimeAdd.text = string.Format(GameConfig.Instance.GetGloableString(8144), CExpand.FormatToTime((int)Player.Instance.playerManor.protectTime, false, false, CExpand.MaxTimeUnit.Week));
        base.Update();
    }

    void on_close_button_clicked(GameObject sender)
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }

    private void OnClick_Snatch()
    {
        InterfaceManager.Instance.LoadUI("ManorFightUI", 0f);
    }
    private void OnClick_Revenge()
    {
        InterfaceManager.Instance.LoadUI("ManorRevengeUI", 0f);
    }
    public void OnClick_ShowChooseGeneral()
    {
        AudioManager.Instance.PlaySound("UI_popup_window");
        _chooseGeneralFrame.Show(new ManorUIChooseGeneral.ChooseGeneralDlg(ShowChooseGeneralCallBack));
    }
    private void ShowChooseGeneralCallBack()
    {
        List<PlayerGeneral> list = Player.Instance.playerManor.getManorGeneralList();
        // Unused slots stay 0, and a list longer than three is cut to its first three entries.
        uint[] uidArray = new uint[3];
        int index = 0;
        foreach (PlayerGeneral general in list)
        {
            if (index >= uidArray.Length)
            {
                break;
            }
            uidArray[index++] = general.uid;
        }
        // Passing error code 0 makes the reply handler treat the local list as a successful
        // update.
        OnRecvSetManorGeneralNtf(0, uidArray[0], uidArray[1], uidArray[2]);
    }

    public void OnRecvSetManorGeneralNtf(int Errcode, uint id1, uint id2, uint id3)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            List<PlayerGeneral> list = Player.Instance.playerManor.getManorGeneralList();
            Util.Log("设置驻守封地武将:" + id1 + "," + id2 + "," + id3);
            int index = 0;
            // Every slot is reset to the empty look first, so slots beyond the list length do not
            // keep an old general.
            for (; index < _generalList.Length; index++)
            {
                _generalList[index].Show(null);
            }
            index = 0;
            // The ids in the arguments are only logged; the slots are filled from the player's
            // current manor general list.
            foreach (PlayerGeneral general in list)
            {
                if (index >= _generalList.Length)
                {
                    break;
                }
                _generalList[index].Show(general);
                index++;
            }
        }
    }
}
