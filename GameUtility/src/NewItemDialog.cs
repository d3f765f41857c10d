/*
 * Pops up the name and icon of a newly obtained item and closes when its background is clicked.
 * showItem looks the ID up in GameConfig and fills the name label and icon sprite. On close the
 * dialog re-enables the equip compose screen's buttons and destroys itself, so each instance is
 * shown once.
 */
using UnityEngine;
using System.Collections.Generic;
using GameUtility;

public class NewItemDialog : BaseUI
{
    private const string STR_ITEM_EQUIP_ICON = "equip_icon";
    private const string STR_ITEM_EQUIP_NAME = "eqiup_name";

    private const string STR_FRAME_BG = "bg";
    private const string STR_SCALE = "Scale";

    Dictionary<string, NGUIExtraControl> m_controlList;

    int m_itemID;
    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl c in controls)
        {
            m_controlList[c.name] = c;
        }
        // Sampling the scale tween at time 0 puts the Scale control at the tween's start before
        // the dialog first appears.
        TweenScale twnScale = m_controlList[STR_SCALE].GetComponent<TweenScale>();
        if (twnScale != null)
            twnScale.Sample(0.0f, false);

        // The bg control's click is routed to the close handler, so the whole backdrop acts as a
        // close button.
        m_controlList[STR_FRAME_BG].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_close_button_clicked));  
        InterfaceManager.Instance.newItemDialog = this;
    }

    public override void Start()
    {    
        base.Start();  
        // Start shows the dialog whether or not showItem has filled it.
        Show();
        AudioManager.Instance.PlaySound ("UI_popup_window");
    }

    public override void Update()
    {
        if (!isShow())
            return;

        base.Update();
    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);

        if (!bValue)
        {
            // Re-enables the equip compose screen's buttons when this closes; GameObject.Find
            // returns null when no "equipComposeUI" object exists, and then no screen is updated.
            GameObject equipComposeObj = GameObject.Find("equipComposeUI");
            EquipComposeUI equipCompose = equipComposeObj != null ? equipComposeObj.GetComponent<EquipComposeUI> () : null;
            if (equipCompose != null) {
                equipCompose.ActiveButton ();
            }
            GameObject.DestroyObject(gameObject);
        }
    }

    void on_close_button_clicked(NGUIExtraControl sender)
    {
        Hide();
    }

    public void showItem(int itemID)
    {
        m_itemID = itemID;
        // Show runs only when updateItem succeeds; an ID of 0 or below, or one with no ItemInfo,
        // leaves the labels as they were.
        if (updateItem())
        {
            Show();
        }
    }

    bool updateItem()
    {
        if (m_itemID <= 0)
            return false;

        ItemInfo itemInfo = GameConfig.Instance.GetItemInfo(m_itemID);
        if (itemInfo == null)
            return false;
        
        UILabel itemName = m_controlList[STR_ITEM_EQUIP_NAME].GetComponent<UILabel>();
        if (itemName != null)
            itemName.text = itemInfo.Name;

        UISprite itemFace = m_controlList[STR_ITEM_EQUIP_ICON].GetComponent<UISprite>();
        if (itemFace != null)
            Util.setUISpriteImage(itemFace, itemInfo.Icon);

        return true;
    }
}
