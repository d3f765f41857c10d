/*
 * A BaseUI element that shows a given string in its label.
 */
using UnityEngine;


public class LabFrameUI : BaseUI {

    public UILabel _labText;

    public LabFrameUI()
    {
    }

    public void Init(string str)
    {
        _labText.text = str;
    }
}
