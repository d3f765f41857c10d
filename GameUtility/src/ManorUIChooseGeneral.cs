/*
 * A picker for up to three manor guard generals. Show stores the close callback and rebuilds the
 * cards: current guards first, then every other general from a filtered, sorted list. Clicks
 * toggle ids in a three-slot array where 0 marks an empty slot. Back sends the three ids, hides
 * the frame and runs the callback, which redraws from the player's current list without waiting
 * for the server reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class ManorUIChooseGeneral : MonoBehaviour
{
    public GameObject _fram;
    public Transform _drawPoint;
    public UIDraggableCamera _dragCamera;
    
    ChooseGeneralDlg _dlg;
    uint[] _chooseList = new uint[3];

    public void Awake()
    {
        // The frame stays hidden until Show is called.
        gameObject.SetActiveRecursively(false);
    }

    public void Show(ChooseGeneralDlg callBack)
    {
        _dlg = callBack;
        DrawCard();
        gameObject.SetActiveRecursively(true);
    }
    private void DrawCard()
    {
        // Children are collected first and then detached before being destroyed. This avoids
        // changing the hierarchy while enumerating it and leaves only new cards for Reposition.
        List<Transform> oldCards = new List<Transform>();
        foreach (Transform child in _drawPoint)
        {
            oldCards.Add(child);
        }
        foreach (Transform child in oldCards)
        {
            child.parent = null;
            Destroy(child.gameObject);
        }

        GeneralFilter filter = new GeneralFilter();
        filter.State_Filter = 21;
        List<PlayerGeneral> list2 = filter.getFilterGeneralList();
        list2.Sort(new GenetalComparer());

        List<PlayerGeneral> list = Player.Instance.playerManor.getManorGeneralList();
        int index = 0;
        // A fresh array drops picks from an earlier opening and is then seeded with the current
        // guards, at most three.
        _chooseList = new uint[3];
        foreach (PlayerGeneral gen in list)
        {
            if (index < _chooseList.Length)
            {
                _chooseList[index++] = gen.uid;
            }
        }


        int i = 0;
        foreach (PlayerGeneral model in list)
        {
            Transform tr = (Instantiate(_fram, Vector3.zero, Quaternion.identity) as GameObject).transform;
            tr.parent = _drawPoint;
            Vector3 tempPos = tr.localPosition;
            tempPos.z = -10;
            tr.localPosition = tempPos;
            tr.localScale = new Vector3(1, 1, 1);
            tr.GetComponent<GeneralFrame>().Show(model.uid);
            // Current guards start marked as chosen, so clicking one of them deselects it.
            tr.GetComponent<RisingStarChooseGeneralOnClick>().Init(new RisingStarChooseGeneralOnClick.ChooseGeneralDlg(OnClick_General),
                model.uid, _dragCamera, true);

            i++;
        }
        foreach (PlayerGeneral general in list2)
        {
            bool isChoose = false;
            // Scans the current guards so that a general already drawn above is not drawn a second
            // time.
            foreach (PlayerGeneral ch in list)
            {
                if (ch.uid == general.uid)
                {
                    isChoose = true;
                }
            }
            if (!isChoose)
            {
                Transform tr = (Instantiate(_fram, Vector3.zero, Quaternion.identity) as GameObject).transform;
                tr.parent = _drawPoint;
                Vector3 tempPos = tr.localPosition;
                tempPos.z = -10;
                tr.localPosition = tempPos;
                tr.localScale = new Vector3(1, 1, 1);
                tr.GetComponent<GeneralFrame>().Show(general.uid);
                tr.GetComponent<RisingStarChooseGeneralOnClick>().Init(new RisingStarChooseGeneralOnClick.ChooseGeneralDlg(OnClick_General),
                    general.uid, _dragCamera, isChoose);

                i++;
            }
            
        }
        _drawPoint.GetComponent<UITable>().Reposition();
        
    }

    private void OnClick_General(bool isChoose, uint id, RisingStarChooseGeneralOnClick cls)
    {
        // Only adding is capped: with three non-zero entries, a fourth pick is refused, the card
        // is unmarked and the array is left unchanged.
        if (isChoose)
        {
            int chooseCount = 0;
            for (int i = 0; i < _chooseList.Length; i++)
            {
                if (_chooseList[i] > 0)
                {
                    chooseCount++;
                }
            }
            if (chooseCount >= _chooseList.Length)
            {
                InterfaceManager.Instance.NoticeMessage(string.Format(GameConfig.Instance.GetGloableString(8066), 3));
                cls.SetChoose(false);
                return;
            }
        }
        ChangeInList(id);
    }

    private void ChangeInList(uint uid)
    {
        // An id that is already present is removed by zeroing its slot, so the same call toggles;
        // otherwise the id fills the first empty slot.
        for (int i = 0; i < _chooseList.Length; i++)
        {
            if (_chooseList[i] == uid)
            {
                _chooseList[i] = (uint)0;
                return;
            }
        }
        for (int j = 0; j < _chooseList.Length; j++)
        {
            if (_chooseList[j] <= 0)
            {
                _chooseList[j] = uid;
                break;
            }
        }
    }

    public void Back()
    {
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        // The ids are cast to int for the request, and empty slots are sent as 0.
        NetMsg.SendSetManorGeneralRpt((int)_chooseList[0], (int)_chooseList[1], (int)_chooseList[2]);
        gameObject.SetActiveRecursively(false);
        _dlg();
    }

    public delegate void ChooseGeneralDlg();
}
