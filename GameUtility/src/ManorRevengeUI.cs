/*
 * Lists players from recorded manor fights, sorted, and starts a revenge battle when the server
 * answers a challenge. Start hides the empty notice, points the shared top bar's back action at
 * Dlg_Back and draws the rows. OnRecvChallengeManorsOwnerNtf ends the waiting notice and, on
 * success, configures BattleManager with the server's result and seed before loading the stage
 * scene. Hiding the panel destroys it, so it is rebuilt each time it opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class ManorRevengeUI : BaseUI
{
    public UIGrid _drawPoint;
    public GameObject _frame;
    public GameObject _emptyShow;
    public UIDraggableCamera _dragCamera;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.manorRevengeUI = this;
    }

    public override void Start()
    {
        base.Start();
        if (_emptyShow != null)
        {
            NGUITools.SetActive(_emptyShow.gameObject, false);
        }
        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "fiefrevenge");
        DrawFrame();
    }

    public override void Update()
    {
        // Base update work is skipped while the panel is hidden.
        if (!isShow())
            return;

        base.Update();
    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);
        if (!bValue)
        {
            DestroyObject(gameObject);
        }
    }
    private void DrawFrame()
    {
        foreach (Transform child in _drawPoint.transform)
        {
            Destroy(child.gameObject);
        }

        List<ManorFightPlayerInfo> infoList = FriendManager.Instance.getManorFightPlayerList();
        // The list returned by FriendManager is sorted in place.
        infoList.Sort(new ManorFightPlayerCompler());
        foreach (ManorFightPlayerInfo info in infoList)
        {
            Transform o = (Instantiate(_frame) as GameObject).transform;
            o.parent = _drawPoint.transform;
            o.localScale = new Vector3(1, 1, 1);
            o.GetComponent<ManorRevengePlayer>().Init(info, _dragCamera);
        }

        _drawPoint.Reposition();

        if (_emptyShow != null)
        {
            // The empty notice is shown only when no rows were drawn.
            if (infoList != null && infoList.Count > 0)
            {
                NGUITools.SetActive(_emptyShow.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(_emptyShow.gameObject, true);
            }
        }
    }

    public void Dlg_Back()
    {
        // The top bar's back action is handed back to the manor panel before hiding, so the shared
        // bar returns to its previous owner.
        InterfaceManager.Instance.commonTopUI.Init(InterfaceManager.Instance.manorUI.Dlg_Back, "manor");
        Hide();
    }

    public void OnRecvChallengeManorsOwnerNtf(int Errcode, int money, uint itemUID, string target_name, int result, int random_seed)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        Debug.Log("Tianti -- Errcode:" + Errcode + " money:" + money + " result:" + result);
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Manor_Revenge);
            BattleManager.Instance.setRegional(1000002);
            // The server supplies the outcome and the random seed, so the stage runs a simulation
            // of a fight that has already been decided.
            BattleManager.Instance.SetBattleSimulation(result, random_seed);
            BattleManager.Instance.SetSimulationPlayerGeneral();
            BattleManager.Instance.enemyPlayerName = target_name;

            BattleManager.Instance.SetManorPlayerInfo(target_name);
            // Reward data is cleared first so that values from an earlier battle do not carry
            // over.
            BattleManager.Instance.drawRewoadData.clear();
            BattleManager.Instance.drawRewoadData.money = money;
            BattleManager.Instance.drawRewoadData.itemUID = itemUID;

            // 场景之间相互转换
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage
                , SceneEffect.SceneEffect_FadeInOut_Black);
        }
    }
}
