using UnityEngine;

/// <summary>
/// The chapter map screen; shows the player's action points, refreshed with the player status.
/// </summary>
public class MapUI : BaseUI
{
    public UILabel _vitality;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.mapUI = this;
    }

    public override void Start()
    {
        base.Start();
        Refresh();
    }

    public void Refresh()
    {
        if (_vitality != null)
        {
            _vitality.text = Player.Instance.actionPoint.ToString();
        }
    }
}
