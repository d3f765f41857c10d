using UnityEngine;

/// <summary>
/// One goods card of the cash shop: name, description, price and icon of its entry.
/// </summary>
public class CashShopItem : MonoBehaviour
{
    public UILabel _labName;
    public UILabel _labPrice;
    public UILabel _labIntroduction;
    public UISprite _sprItemImage;

    private CashShopItemInfo _cashShopItemInfo;

    public void Show(CashShopItemInfo info)
    {
        _cashShopItemInfo = info;
        if (info == null)
            return;

        _labName.text = info.Name;
        _labIntroduction.text = info.Description;
        _labPrice.text = info.CurrentPrice.ToString();
        GameUtility.Util.setUISpriteImage(_sprItemImage, info.Icon);
    }

    public CashShopItemInfo cashShopItemInfo
    {
        get { return _cashShopItemInfo; }
    }
}
