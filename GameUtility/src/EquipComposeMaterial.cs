using UnityEngine;

/// <summary>
/// One material slot of the compose screen: the piece a recipe needs, and the player's stack of it
/// (item) when there is one. A disabled slot is not part of the recipe.
/// </summary>
public class EquipComposeMaterial : MonoBehaviour
{
    public SimpleItemControl _item;

    private item_info m_item;
    private int m_itemID;
    private bool m_bDisabled;

    public item_info item
    {
        get { return m_item; }
    }

    public int itemID
    {
        get { return m_itemID; }
    }

    /// <summary>
    /// item is null when the player has none of the piece; the slot still shows the piece.
    /// </summary>
    public void setItem(item_info item, int itemID)
    {
        m_item = item;
        m_itemID = itemID;
        m_bDisabled = false;
        if (item != null)
            _item.setItem(item);
        else
            _item.setItem(itemID);
    }

    public void disableItem()
    {
        m_item = null;
        m_itemID = 0;
        m_bDisabled = true;
        _item.setNull_Disable();
    }

    public bool isDisabled()
    {
        return m_bDisabled;
    }
}
