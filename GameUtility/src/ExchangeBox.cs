using UnityEngine;

/// <summary>
/// The redeem-code box opened from the resource panel: sends the code typed into it. The server
/// answers with OnRedeemCodeNtf.
/// </summary>
public class ExchangeBox : BaseUI
{
    public UIInput _inputBox;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.exchangeBoxUI = this;
    }

    /// <summary>
    /// An empty code is not sent and the box stays open.
    /// </summary>
    public void OnClick_Ok()
    {
        string code = _inputBox.text.Trim();
        if (code.Length == 0)
            return;

        NetMsg.SendRedeemCodeRpt(code);
        OnBackClick();
    }

    public void OnBackClick()
    {
        InterfaceManager.Instance.exchangeBoxUI = null;
        Object.Destroy(gameObject);
    }
}
