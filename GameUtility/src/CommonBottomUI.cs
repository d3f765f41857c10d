/*
 * Bottom bar showing the player's VIP level and currencies. Refresh copies current Player values
 * into whichever labels are assigned and skips null ones, so a layout can show only a subset.
 * Awake refreshes once and registers the bar with InterfaceManager, and Init simply refreshes
 * again.
 */
using UnityEngine;


public class CommonBottomUI : BaseUI
{
    public UILabel _labVip;
    public UILabel _labMoney;
    public UILabel _labCrystal;
    public UILabel _labIngot;
    public UILabel _labAPoint;
    public UILabel _labExploit;
    public UILabel _labFSPoint;

    public override void Awake()
    {
        base.Awake();

        Refresh();

        InterfaceManager.Instance.commonBottomUI = this;
    }

    public void Refresh()
    {
        // Shows "VIP" followed by the level, for example "VIP3".
        if (_labVip != null)
            _labVip.text = "VIP" + Player.Instance.vipLevel.ToString();
        if (_labMoney != null)
            _labMoney.text = Player.Instance.formatMoney;
        if (_labCrystal != null)
            _labCrystal.text = Player.Instance.formatCrystal;
        if (_labIngot != null)
            _labIngot.text = Player.Instance.formatCash;
        if (_labAPoint != null)
            _labAPoint.text = Player.Instance.actionPoint.ToString();
        if (_labExploit != null)
            _labExploit.text = Player.Instance.exploit.ToString();
        if (_labFSPoint != null)
            _labFSPoint.text = Player.Instance.friendship.ToString();
    }

    public void Init()
    {
        Refresh();
    }

    public void OnClick_AddIngot()
    {
        // The add-ingot button leaves for the pay scene.
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }
}
