/*
 * Marks one general card as selected or not, showing the _choose sprite while selected. There are
 * two Init forms: one keeps the RisingStarChooseGeneral panel and calls its ChooseGeneral and
 * Remove, and the other keeps a ChooseGeneralDlg callback. Choose toggles the state and, if a
 * callback is set, sends the new state to it and skips the panel. SetChoose changes the state and
 * sprite without notifying anyone.
 */
using UnityEngine;

public class RisingStarChooseGeneralOnClick : MonoBehaviour {

    public delegate void ChooseGeneralDlg( bool tf , uint id , RisingStarChooseGeneralOnClick cls );

    public UISprite _choose;

    private uint _id;
    private RisingStarChooseGeneral _returnScripts;
    private bool _isChoose;
    private ChooseGeneralDlg _dlg;


    public void Awake() {
        _choose.enabled = false;
    }

    public void Init(RisingStarChooseGeneral script , uint id , UIDraggableCamera cam) {
        _id = id;
        _returnScripts = script;
        GetComponent<UIDragCamera>().draggableCamera = cam;
    }

    /// <summary>
    /// Callback form; the optional isChoose sets the starting state and its highlight, so lists
    /// that are drawn again can show earlier picks.
    /// </summary>
    public void Init(ChooseGeneralDlg callBack, uint id,UIDraggableCamera cam,bool isChoose = false)
    {
        _id = id;
        _dlg = callBack;
        GetComponent<UIDragCamera>().draggableCamera = cam;
        _isChoose = isChoose;
        if (_isChoose) {
            _choose.enabled = true;
        }
        else {
            _choose.enabled = false;
        }
    }

    public bool IsChoose() {
        return _isChoose;
    }

    public void SetChoose(bool tf) {
        _isChoose = tf;
        if (_isChoose){
            _choose.enabled = true;
        }else {
            _choose.enabled = false;
        }
    }

    /// <summary>
    /// Called on a click: the state flips first, so the callback or the panel gets the new state.
    /// With no callback, selecting calls ChooseGeneral and deselecting calls Remove.
    /// </summary>
    public void Choose() {
        _isChoose = !_isChoose;
        if (_isChoose) {
            _choose.enabled = true;
            if (_dlg != null)
            {
                _dlg(_isChoose, _id, this);
            }
            else {
                _returnScripts.ChooseGeneral(_id);
            }
        }else {
            _choose.enabled = false;
            if (_dlg != null)
            {
                _dlg(_isChoose, _id, this);
            }
            else {
                _returnScripts.Remove(_id);
            }
        }
    }
}
