/*
 * Shows a small popup of quality checkboxes and passes the chosen quality to another UI. ShowUI
 * creates the popup through InterfaceManager, or, if one already exists, hides that one and
 * returns null. The caller then hands setFilter the target UI and the current filter. Awake wires
 * each checkbox to its own click handler, and Start shows the window and ticks the box that
 * matches the stored filter. Each handler hides the popup and sends its bit value to the target as
 * a "general_filter" message. Making the popup invisible through setVisible destroys its
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralFilterUI : BaseUI
{
	/// <summary>
	/// These names must match child GameObjects in the prefab, because the dictionary lookups below
	/// throw KeyNotFoundException when a name is missing.
	/// </summary>
	private const string STR_WINDOW					= "Window";
    private const string STR_CHECKBOX_ALL_NAME		= "Checkbox_all";
	private const string STR_CHECKBOX_WHITE_NAME	= "Checkbox_white";
    private const string STR_CHECKBOX_GREEN_NAME	= "Checkbox_green";
    private const string STR_CHECKBOX_BLUE_NAME		= "Checkbox_blue";
    private const string STR_CHECKBOX_PURPLE_NAME	= "Checkbox_purple";
    private const string STR_CHECKBOX_ORANGE_NAME	= "Checkbox_orange";

    //general filter
    private GeneralFilter m_generalFilter = new GeneralFilter();

	private Dictionary<string, NGUIExtraControl> m_controlList;

    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] iControl = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl icon in iControl)
        {
            // Controls are keyed by GameObject name, and a duplicate name overwrites the earlier
            // entry, so the last control found wins.
            m_controlList[icon.name] = icon;
        }

        TweenScale windowTweenScale = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (windowTweenScale != null)
        {
            // Samples the tween at factor 0 and resets it, so the window starts at the tween's
            // opening scale before PlayUIAnim plays it.
            windowTweenScale.Sample(0, false);
            windowTweenScale.Reset();
        }

        // The six handlers differ only in the filter value they send.
        m_controlList[STR_CHECKBOX_ALL_NAME].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_all_clicked));
        m_controlList[STR_CHECKBOX_WHITE_NAME].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_white_clicked));
		m_controlList[STR_CHECKBOX_GREEN_NAME].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_green_clicked));
		m_controlList[STR_CHECKBOX_BLUE_NAME].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_blue_clicked));
		m_controlList[STR_CHECKBOX_PURPLE_NAME].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_purple_clicked));
		m_controlList[STR_CHECKBOX_ORANGE_NAME].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_orange_clicked));
    }

    public override void Start()
    {
        base.Start();
        // The box is ticked from the filter stored by setFilter, so setFilter has to run before
        // Start for the initial tick to match.
        Show();
        updateCheckBox();
    }

    public override void Update()
    {
        // While the popup is hidden, the base per-frame update is skipped.
        if (isShow() == false)
            return;
        
        base.Update();
    }

    public override bool PlayUIAnim(bool bForward)
    {
        // Returns true only when a scale tween was started. A hidden window, or one without a
        // TweenScale, reports false.
        if (isShow() == false)
            return false;
        
        TweenScale windowTweenScale = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (windowTweenScale != null)
        {
            windowTweenScale.Play(bForward);
            return true;
        }

        return false;
    }

    public override bool isUIAnimCompleted()
    {
        TweenScale windowTweenScale = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        // A tween disables itself when it finishes, so a disabled TweenScale counts as done. With
        // no tween there is nothing to wait for.
        if (windowTweenScale != null)
            return !(windowTweenScale.enabled);
        return true;
    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);

        if (bValue == false) 
        {
            // Becoming invisible destroys the whole popup instead of keeping it for reuse.
            DestroyObject(this.gameObject);
        }
    }

    public static GeneralFilterUI ShowUI()
    {
        GeneralFilterUI generalFilterUI = null;

        // Acts as a toggle: an existing popup is hidden and null is returned, so callers must
        // check for null before calling setFilter.
        GameObject obj = InterfaceManager.Instance.FindUI("generalFilterUI");
        if (obj != null)
        {
            generalFilterUI = obj.GetComponent<GeneralFilterUI>();
            if (generalFilterUI != null)
            {
                generalFilterUI.Hide();
            }

            return null;
        }
        
        // Returns the new instance's GeneralFilterUI, or null when loading fails or the prefab
        // lacks that component.
        obj = InterfaceManager.Instance.LoadUI("generalFilterUI", 0f);
        if (obj != null)
        {  
            generalFilterUI = obj.GetComponent<GeneralFilterUI>();
            return generalFilterUI;
        }

        return null;
    }

    private void updateCheckBox()
    {
        // Every box is cleared first, so at most one stays ticked. A filter value outside the six
        // handled below leaves all boxes unchecked.
        m_controlList[STR_CHECKBOX_ALL_NAME].GetComponent<UICheckbox>().isChecked = false;
        m_controlList[STR_CHECKBOX_WHITE_NAME].GetComponent<UICheckbox>().isChecked = false;
        m_controlList[STR_CHECKBOX_GREEN_NAME].GetComponent<UICheckbox>().isChecked = false;
        m_controlList[STR_CHECKBOX_BLUE_NAME].GetComponent<UICheckbox>().isChecked = false;
        m_controlList[STR_CHECKBOX_PURPLE_NAME].GetComponent<UICheckbox>().isChecked = false;
        m_controlList[STR_CHECKBOX_ORANGE_NAME].GetComponent<UICheckbox>().isChecked = false;

        // Example: Quality_Filter 0x08 ticks only the blue box, and 0x00 ticks the all box.
        if (m_generalFilter.Quality_Filter == 0x00)
        {
            m_controlList[STR_CHECKBOX_ALL_NAME].GetComponent<UICheckbox>().isChecked = true;
        }
        else if (m_generalFilter.Quality_Filter == 0x02)
        {
            m_controlList[STR_CHECKBOX_WHITE_NAME].GetComponent<UICheckbox>().isChecked = true;
        }
        else if (m_generalFilter.Quality_Filter == 0x04)
        {
            m_controlList[STR_CHECKBOX_GREEN_NAME].GetComponent<UICheckbox>().isChecked = true;
        }
        else if (m_generalFilter.Quality_Filter == 0x08)
        {
            m_controlList[STR_CHECKBOX_BLUE_NAME].GetComponent<UICheckbox>().isChecked = true;
        }
        else if (m_generalFilter.Quality_Filter == 0x10)
        {
            m_controlList[STR_CHECKBOX_PURPLE_NAME].GetComponent<UICheckbox>().isChecked = true;
        }
        else if (m_generalFilter.Quality_Filter == 0x20)
        {
            m_controlList[STR_CHECKBOX_ORANGE_NAME].GetComponent<UICheckbox>().isChecked = true;
        }
    }

    private void on_all_clicked(NGUIExtraControl sender)
    {
        //卡牌全部
        Hide();
        // SendMessage calls a method named general_filter on the target's GameObject, such as
        // GeneralListControlUI.general_filter. With no target set, nothing is sent and the boxes
        // are not refreshed.
        if (m_pTargetUI != null)
        {
            m_pTargetUI.SendMessage("general_filter", (uint)0x00);
            // updateCheckBox reads m_generalFilter, which this handler does not change, so the
            // ticks still follow the value given to setFilter.
            updateCheckBox();
        }
    }

    /// <summary>
    /// Receiver of the filter message; it stays null until setFilter is called.
    /// </summary>
    private BaseUI m_pTargetUI;
    public void setFilter(BaseUI ui, uint filter)
    {
        /**
         * @filter 
         * 	0x00:全部
         * 	0x02:白
         * 	0x04:绿
         * 	0x08:蓝
         * 	0x10:紫
         * 	0x20:橙
         * */
        m_pTargetUI = ui;
        // The filter is kept only to pick which checkbox starts ticked.
        m_generalFilter.Quality_Filter = filter;
    }
    private void on_white_clicked(NGUIExtraControl sender)
    {
		//卡牌白
		Hide();
        if (m_pTargetUI != null)
        {
            // Sends 0x02, the value that updateCheckBox maps to the white box.
            m_pTargetUI.SendMessage("general_filter", (uint)0x02);
            updateCheckBox();
        }
    }
	
	private void on_green_clicked(NGUIExtraControl sender)
	{
		//卡牌绿
		Hide();
        if (m_pTargetUI != null)
        {
            m_pTargetUI.SendMessage("general_filter", (uint)0x04);
            updateCheckBox();
        }
    }
	
	private void on_blue_clicked(NGUIExtraControl sender)
	{
		//卡牌蓝
		Hide();
        if (m_pTargetUI != null)
        {
            m_pTargetUI.SendMessage("general_filter", (uint)0x08);
            updateCheckBox();
        }
    }
	
	private void on_purple_clicked(NGUIExtraControl sender)
	{
		//卡牌紫
		Hide();
        if (m_pTargetUI != null)
        {
            m_pTargetUI.SendMessage("general_filter", (uint)0x10);
            updateCheckBox();
        }
    }
	
	private void on_orange_clicked(NGUIExtraControl sender)
	{
		//卡牌橙
		Hide();
        if (m_pTargetUI != null)
        {
            // Sends 0x20, the value that updateCheckBox maps to the orange box.
            m_pTargetUI.SendMessage("general_filter", (uint)0x20);
            updateCheckBox();
        }
    }
}
