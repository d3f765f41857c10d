/*
 * Picker for one assist slot of the hero shown in LieutenantShowGeneralModel. Show hides that
 * screen, shows this list and points the top bar's back action here. Leaving, by back or by
 * choosing, restores the top bar to LieutenantUI.Dlg_Back and clears the list. It then swaps the
 * screens back and passes the slot and a uid to SetAssistGeneral.
 */
using System.Collections.Generic;
using UnityEngine;

public class LieutenantChooseGeneralModel : BaseUI
{
    public GameObject _frame;
    public UITable _drawPoint;
    public UIDraggableCamera _camera;
    private LieutenantShowGeneralModel _lieutenantShowGeneralModel;
    /// <summary>
    /// Slot index that is passed on to SetAssistGeneral.
    /// </summary>
    private int _pos;

    public override void Awake()
    {
        base.Awake();
        gameObject.SetActiveRecursively(false);
    }

    public void Show(LieutenantShowGeneralModel cls, int pos)
    {
        _lieutenantShowGeneralModel = cls;
        _pos = pos;
        _lieutenantShowGeneralModel.gameObject.SetActiveRecursively(false);
        gameObject.SetActiveRecursively(true);
        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "fujiang");
        DrawList();
    }

    public void Dlg_Back()
    {
        Debug.Log("返回键按下了");
        InterfaceManager.Instance.commonTopUI.Init(InterfaceManager.Instance.lieutenantUI.Dlg_Back, "fujiang");
        foreach (Transform obj in _drawPoint.transform)
        {
            Destroy(obj.gameObject);
        }
        _drawPoint.Reposition();
        _lieutenantShowGeneralModel.gameObject.SetActiveRecursively(true);
        gameObject.SetActiveRecursively(false);
        // Uid 0 makes SetAssistGeneral only refresh, so going back changes no slot.
        _lieutenantShowGeneralModel.SetAssistGeneral(_pos, 0);
    }

    private void DrawList()
    {
        foreach (Transform obj in _drawPoint.transform)
        {
            Destroy(obj.gameObject);
        }

        // 用武将列表
        GeneralFilter _filter = new GeneralFilter();
        // Uses the same filter and current hero that LieutenantShowGeneralModel checks before
        // opening this picker.
        _filter.State_Filter = 31u;
        _filter.currentGeneral = _lieutenantShowGeneralModel.GeneralInfo;

        List<PlayerGeneral> _list = _filter.getFilterGeneralList();
        _list.Sort(new GenetalComparer(true, _lieutenantShowGeneralModel.GeneralInfo));

        // 绘制列表
        foreach (PlayerGeneral general in _list)
        {
            Transform father = (Instantiate(_frame, Vector3.zero, Quaternion.identity) as GameObject).transform;
            father.GetComponent<UIDragCamera>().draggableCamera = _camera;
            // Each frame sends its button message to this object and is parented before
            // UITable.Reposition lays the entries out.
            father.GetComponent<GeneralFrame>().Show(general.uid, _lieutenantShowGeneralModel.GeneralInfo.uid);
            father.GetComponent<UIButtonMessage>().target = this.gameObject;
            father.parent = _drawPoint.transform;
            father.localPosition = Vector3.one;
            father.localScale = Vector3.one;
        }
        _drawPoint.Reposition();
    }

    public void OnClick_Choose(GameObject obj)
    {
        GeneralFrame _frame = obj.GetComponent<GeneralFrame>();
        if (_frame == null)
            return;
        InterfaceManager.Instance.commonTopUI.Init(InterfaceManager.Instance.lieutenantUI.Dlg_Back, "fujiang");
        foreach (Transform _obj in _drawPoint.transform)
        {
            Destroy(_obj.gameObject);
        }
        _drawPoint.Reposition();
        _lieutenantShowGeneralModel.gameObject.SetActiveRecursively(true);
        gameObject.SetActiveRecursively(false);
        // A real uid makes SetAssistGeneral send the equip request for this slot.
        _lieutenantShowGeneralModel.SetAssistGeneral(_pos, _frame.uid);
    }
}
