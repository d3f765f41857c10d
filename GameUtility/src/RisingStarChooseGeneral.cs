/*
 * Lets the player pick generals to feed a star upgrade. Show takes the main general's uid, the
 * rank and star to match, the slot array and a callback. DrawCard lists owned generals of that
 * rank and star, leaving out the main general and any already in a slot. Each card's
 * RisingStarChooseGeneralOnClick reports toggles back through ChooseGeneral and Remove, which fill
 * and clear slots in _chooseList, where 0 marks an empty slot. The panel hides itself and passes
 * the array to the callback when the player backs out, when no candidate exists, or when selection
 * is complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class RisingStarChooseGeneral : MonoBehaviour {

    public delegate void ChooseGeneralDlg(uint[] data);

    public GameObject _fram;
    public Transform _drawPoint;
    public UIDraggableCamera _dragCamera;

    private ChooseGeneralDlg _dlg;
    private int _rank;
    private int _star;
    private uint _id;
    /// <summary>
    /// Slots of general uids, with 0 meaning empty. Show swaps this for the caller's array, so slot
    /// changes are seen by the caller's array too.
    /// </summary>
    private uint[] _chooseList = new uint[3];
    /// <summary>
    /// The drag camera's first local position. Vector3.zero marks it as not yet captured, and it is
    /// restored after each redraw so the list starts at the same place.
    /// </summary>
    private Vector3 mDragCameralPos = Vector3.zero;
    /// <summary>
    /// Set by DrawCard so that the table layout and camera reset happen in the next Update call
    /// instead of during the draw.
    /// </summary>
    private bool mReposition;
    public void Show(uint id ,int rank,int star,uint[] list, ChooseGeneralDlg callBack) {
        _id = id ;
        _dlg = callBack;
        _rank = rank;
        _star = star;
        _chooseList = list;
        gameObject.SetActiveRecursively(true);
        DrawCard();

        // The shared top bar's back button is pointed at Dlg_Back for as long as this panel is
        // open.
        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "wujiangshengxin");
    }

    public void Dlg_Back() {
        gameObject.SetActiveRecursively(false);
        _dlg(_chooseList);
    }

    private void DrawCard() {
        foreach (Transform t in _drawPoint) {
            Destroy(t.gameObject);
        }

        GeneralFilter filter = new GeneralFilter();
        // The filter's state mask is set to 7u before the list is built.
        filter.State_Filter = 7u;

        List<PlayerGeneral> list = filter.getFilterGeneralList();
        list.Sort(new GenetalComparer());

        int drawCount = 0;

        foreach (PlayerGeneral info in list) {
            // A candidate must match both the rank and the star exactly. It is then skipped if it
            // already sits in a slot or is the general being upgraded.
            if (info.generalInfo.Rank == _rank && _star == info.star) {
                bool continueType = false;
                foreach (uint u in _chooseList)
                {
                    if (u == info.uid) {
                        continueType = true;
                    }
                }
                if (_id == info.uid) {
                    continueType = true;
                }
                if (continueType)
                    continue;

                Transform tran = (Instantiate(_fram, Vector3.zero,Quaternion.identity) as GameObject).transform;
                tran.parent = _drawPoint;

                Vector3 v = tran.localPosition;
                // Cards are set at z = -10 in local space under the draw point.
                v.z = -10;
                tran.localPosition = v;

                tran.localScale = new Vector3(1, 1, 1);
                tran.GetComponent<GeneralFrame>().Show(info.uid);

                
                tran.GetComponent<RisingStarChooseGeneralOnClick>().Init(this, info.uid,_dragCamera);
                drawCount++;
            }
        }

        if (mDragCameralPos == Vector3.zero)
            mDragCameralPos = _dragCamera.transform.localPosition;

        mReposition = true;

        // With no candidate, a notice is shown and the panel closes at once, handing back the
        // slots unchanged.
        if (drawCount <= 0) {
            InterfaceManager.Instance.NoticeMessage(5001);
            Dlg_Back();
            return;
        }
    }

    void Update()
    {
        if (mReposition)
        {
            mReposition = false;
            _drawPoint.GetComponent<UITable>().Reposition();
            _dragCamera.transform.localPosition = mDragCameralPos;
            _dragCamera.Reset();
        }
    }

    public void Back() {
        gameObject.SetActiveRecursively(false);
        _dlg(_chooseList);
    }

    /// <summary>
    /// Puts the uid in the first empty slot; if every slot is full, the uid is not stored. The
    /// panel closes when every displayed card is selected or no slot is 0. For example, with 3
    /// slots [5, 8, 0], choosing 9 gives [5, 8, 9], which has no 0, so the callback runs.
    /// </summary>
    public void ChooseGeneral(uint id) {
        for (int i = 0; i < _chooseList.Length; i++) {
            if (_chooseList[i] == 0) {
                _chooseList[i] = id;
                break;
            }
        }

        bool _isover = true;
        RisingStarChooseGeneralOnClick[] ary = _drawPoint.GetComponentsInChildren<RisingStarChooseGeneralOnClick>();
        foreach (RisingStarChooseGeneralOnClick cls in ary) {
            if (!cls.IsChoose()) {
                _isover = false;
                break;
            }
        }
        if (!_isover) {
            foreach (uint u in _chooseList) {
                if (u == 0)
                    return;
            }
        }

        gameObject.SetActiveRecursively(false);
        _dlg(_chooseList);
    }

    /// <summary>
    /// Clears only the first slot holding the uid. An uid not found leaves the array unchanged.
    /// </summary>
    public void Remove(uint id) {
        for (int i = 0; i < _chooseList.Length; i++) {
            if (_chooseList[i] == id) {
                _chooseList[i] = 0;
                break;
            }
        }
    }
}
