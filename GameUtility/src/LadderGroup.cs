/*
 * Groups several ladder seats and fills them in order from a list of player entries. Missing
 * entries become empty or hidden seats, and a single seat can be replaced by index.
 */
using UnityEngine;

public class LadderGroup : BaseUI {

    public LadderFrame[] _frame;

    public GameObject _objCloud;

    public LadderGroup()
    {
    }

    /// <summary>
    /// Init the specified and showBG.
    /// info Null to initilize an empty group
    /// </summary>
    public void Init(bool showBG, params TianTiPlayerInfo[] info)
    {
        for (int i = 0; i < _frame.Length; ++i)
        {
            if (info != null && i < info.Length)
                _frame[i].Init(info[i], showBG);
            else _frame[i].Init(null, showBG);
        }

        if (_objCloud != null)
            _objCloud.SetActiveRecursively(showBG);
    }

    /// <summary>
    /// Updates only the seat at index and does nothing when index is out of range. The seat is
    /// initialised with showBG false, so a null info hides it.
    /// </summary>
    public void UpdatePlayerInfo(int index, TianTiPlayerInfo info)
    {
        for (int i = 0; i < _frame.Length; ++i)
        {
            if (i == index)
                _frame[i].Init(info);
        }
    }
}
