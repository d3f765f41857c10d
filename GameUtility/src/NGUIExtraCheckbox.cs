/*
 * Checkbox widget references, plus radio-group assignment.
 */
using UnityEngine;

public class NGUIExtraCheckbox : NGUIExtraControl
{
    public UISlicedSprite Background;
    public UILabel Label;
    public UISprite Checkmark;

    public NGUIExtraCheckbox()
    {
    }

    /// <summary>
    /// Requires a UICheckbox on this object; sets its radioButtonRoot.
    /// </summary>
    public void SetGroup(Transform tr)
    {
        gameObject.GetComponent<UICheckbox>().radioButtonRoot = tr;
    }
}
