/*
 * Shows the player's resource panel: name and level, currencies, action points, gem count and
 * experience progress. Awake registers it with InterfaceManager as resourceDetailUI. Start fills
 * it once and plays the popup sound, while Update rewrites only the action point line on every
 * frame. The buttons either open other screens or destroy this panel.
 */
using UnityEngine;
public class ResourceDetailUI : BaseUI
{
    public UILabel WidgetName;
    public UILabel WidgetYuanbao;
    public UILabel WidgetGold;
    public UILabel WidgetAP;
    public UILabel WidgetGem;
    public UILabel WidgetExp;
    public UIFilledSprite WidgetExpProgress;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.resourceDetailUI = this;
    }

    public override void Start()
    {
        base.Start();
        Refresh();

        AudioManager.Instance.PlaySound("UI_popup_window");
    }

    public override void Update()
    {
        base.Update();
        // While fAPRecover is positive, its whole seconds are formatted as a countdown in minutes
        // and shown in yellow after the current/max pair. Otherwise only the pair is shown.
        if (Player.Instance.fAPRecover > 0)
        {
            string sTime = CExpand.FormatToTime(Mathf.FloorToInt(Player.Instance.fAPRecover), true, true, CExpand.MaxTimeUnit.Minute);
            // The maximum shown is the fixed number 120 in green markup, not a value read from
            // Player.
            WidgetAP.text = Player.Instance.actionPoint.ToString() + "/[00FF00]" + 120 + "[-] ([FFFF00]" + sTime + "[-])";
        }
        else
        {
            WidgetAP.text = Player.Instance.actionPoint.ToString() + "/[00FF00]" + 120 + "[-]";
        }
    }

    public void Refresh()
    {
        WidgetName.text = Player.Instance.name + "  Lv" + Player.Instance.level.ToString();
        WidgetYuanbao.text = Player.Instance.formatCash;
        WidgetGold.text = Player.Instance.formatMoney;
        WidgetAP.text = Player.Instance.actionPoint.ToString() + "/[00FF00]" + 120 + "[-]";
        WidgetGem.text = Player.Instance.formatCrystal;

        WidgetExp.text = Player.Instance.getLevelExp().ToString() + "/" + Player.Instance.getLevelMaxExp();
        // The bar fill is the fraction of the current level's experience, computed in floats. For
        // example, 30 of 120 gives 0.25.
        WidgetExpProgress.fillAmount = (float)Player.Instance.getLevelExp() / (float)Player.Instance.getLevelMaxExp();
    }

    public void OnClick_Add_ActionPoint()
    {
        InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint, null);
    }

    public void topupOnClick()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }

    public void OnBackClick()
    {
        // Destroying the whole GameObject is this panel's way of closing, and OnClick_Set and
        // OnClick_Exchange reuse it after loading their UI.
        Object.Destroy(gameObject);
    }

    public void OnClick_Set()
    {
        InterfaceManager.Instance.LoadUI("SetUI", 0);
        OnBackClick();
    }

    public void OnClick_Exchange() 
    {
        InterfaceManager.Instance.LoadUI("ExchangeBox", 0);
        OnBackClick();
    }

}
