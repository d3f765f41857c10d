using UnityEngine;

/// <summary>
/// One button of the compose screen's top row: the equipment a recipe makes.
/// </summary>
public class EquipComposeItem : MonoBehaviour
{
    public SimpleItemControl _item;

    private EquipCompose m_equipCompose;

    public EquipCompose equipCompose
    {
        get { return m_equipCompose; }
    }

    public void setEquipCompose(EquipCompose equipCompose)
    {
        m_equipCompose = equipCompose;
        _item.setItem(equipCompose.equipID);
    }
}
