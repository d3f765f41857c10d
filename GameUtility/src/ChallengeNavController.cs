/*
 * Lists challenge maps as a table of ChallengeNavFrame cells and selects one of them. DrawList
 * clears the table, instantiates a frame for each RegionalMapInfo from GetRegionalMapList(1),
 * repositions the table, then clicks the chosen frame so its details appear in the challenge
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeNavController : BaseUI
{
    public GameObject _frame;
    public UITable _uitable;
    public UIDraggableCamera _camera;

    public override void FirstUpdate()
    {
        Refresh();
    }

    public void Refresh()
    {
        DrawList();
    }

    void DrawList()
    {
        Clear(_uitable.transform);
        List<RegionalMapInfo> list = GameConfig.Instance.GetRegionalMapList(1);

        int index = 0;
        // The last frame whose map and map level are both unlocked is selected; if none is, the
        // first frame is used. With A and B unlocked and C locked, B is selected.
        ChallengeNavFrame lastUIItem = null; 
        foreach (RegionalMapInfo info in list)
        {
            Transform item = (Instantiate(_frame) as GameObject).transform;
            item.parent = _uitable.transform;
            item.localScale = Vector3.one;
            item.GetComponent<UIDragCamera>().draggableCamera = _camera;
            ChallengeNavFrame frame = item.GetComponent<ChallengeNavFrame>();
            frame.Init(info, index++);
            if (Player.Instance.isUnlockRegionalMap(info.ID)
                && Player.Instance.isUnLockRegionalMapLevel(info.ID))
            {
                lastUIItem = frame;
            }
            else if (lastUIItem == null)
            {
                lastUIItem = frame;
            }
        }
        // Layout runs before the click so the selected frame's raise is applied to its final
        // position.
        _uitable.Reposition();
        if (lastUIItem != null)
            lastUIItem.OnClick_Click();
    }
}
