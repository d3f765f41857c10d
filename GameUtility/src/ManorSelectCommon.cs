/*
 * One manor tile on the map. It shows the manor's name and level, a background by state, and a
 * charge icon once stored money passes a fraction of the hourly yield. Init looks up whether the
 * player owns this building, and a missing prerequisite overrides the label and hides the circle
 * sprites. Clicking reaps when the charge icon is live and otherwise opens an upgrade detail
 * panel. Update re-checks the threshold each frame, and ManorMap finds tiles through manorID to
 * show the icon again after a reap reply.
 */
using UnityEngine;

public class ManorSelectCommon : MonoBehaviour
{
    public UILabel _labName;
    public UISprite _sprCharge;
    public UISprite[] _sprCircle;
    public Transform _drawPoint;
    public UISprite _labNameBackground;
    public GameObject _fxPoint;
    private ManorInfo _info;
    Manor _manor;
    public float _showChargeNum = 0.05f;

    public void Init(ManorInfo info)
    {
        _info = info;
        // Null here means the player has not built this manor, and the label then shows level 0.
        _manor = Player.Instance.playerManor.getCurrentManor(_info.BuildID);

        if (_manor == null)
        {
            _labName.text = _info.Name + " lv.0";
            _labNameBackground.spriteName = "bgYellow";
        }
        else
        {
            _labName.text = _manor.manorInfo.Name + " lv." + _manor.lv;
            _labNameBackground.spriteName = GameConfig.Instance.GetGloableString(8064);
            _labNameBackground.spriteName = "bgGreen";
        }

        // PreBuild 0 means there is no prerequisite. Otherwise an unbuilt prerequisite locks this
        // tile and replaces its name text.
        if (info.PreBuild != 0 && Player.Instance.playerManor.getCurrentManor(info.PreBuild) == null)
        {
            foreach (UISprite sprCircle in _sprCircle)
            {
                if (sprCircle != null)
                {
                    sprCircle.enabled = false;
                }
            }
            _labName.text = GameConfig.Instance.GetGloableString(8142);
            _labNameBackground.spriteName = "bgGrey";
        }

        // The background is sized to its sprite's outer size after the sprite name has been chosen
        // above.
        _labNameBackground.gameObject.transform.localScale = new Vector3(_labNameBackground.sprite.outer.width, _labNameBackground.sprite.outer.height, 1);

        if (_manor != null)
        {
            // With the default 0.05 and an hourly yield of 2000, the icon turns on once stored
            // money exceeds 100.
            if (_manor.money > AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.lv) * _showChargeNum)
            {
                _sprCharge.enabled = true;
                _sprCharge.transform.collider.enabled = true;
            }
            else
            {
                _sprCharge.enabled = false;
                _sprCharge.transform.collider.enabled = false;
            }
        }
        else
        {
            _sprCharge.enabled = false;
            _sprCharge.transform.collider.enabled = false;
        }
    }

    public int manorID
    {
        get
        {
            // Returns the owned manor's id when it is built, otherwise the building id from
            // config; ManorMap matches this against the reaped manor id.
            if (_manor != null)
                return _manor.id;
            return _info.BuildID;
        }
    }

    public void ResetSprCharge()
    {
        if (_sprCharge != null)
        {
            // Reactivates the icon object that OnClick_Charge deactivated; whether it renders
            // still depends on the enabled flags that Update sets.
            _sprCharge.gameObject.SetActiveRecursively(true);
        }
    }

    public void OnClick_Choose()
    {
        // Reaping needs the object to be active and both the sprite and collider enabled. A tile
        // that is awaiting a reap reply therefore opens the detail panel instead of reaping again.
        if (_sprCharge.gameObject.active && _sprCharge.enabled && _sprCharge.transform.collider.enabled)
        {
            OnClick_Charge();
            return;
        }

        GameObject tempObject = null;
        tempObject = Instantiate(ResourceManager.Load("UIPerfab/Manor/ManorLevelUpDetailUI") as GameObject) as GameObject;
        // The panel is parented three levels up, outside the tile's own container.
        tempObject.transform.parent = this.transform.parent.parent.parent;
        tempObject.transform.position = new Vector3(0, 0, 0);
        tempObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        tempObject.transform.localScale = new Vector3(1, 1, 1);
        tempObject.transform.GetComponent<ManorLevelUpDetailUI>().Init(_info, _manor);

        AudioManager.Instance.PlaySound("UI_popup_window");
    }

    public void Update()
    {
        if (_manor != null)
        {
            if (_manor.money > AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.lv) * _showChargeNum)
            {
                _sprCharge.enabled = true;
                _sprCharge.transform.collider.enabled = true;
            }
            else
            {
                _sprCharge.enabled = false;
                _sprCharge.transform.collider.enabled = false;
            }
        }
        else
        {
            _sprCharge.enabled = false;
            _sprCharge.transform.collider.enabled = false;
        }
    }
    public void OnClick_Charge()
    {
        if (_manor != null)
        {
            ManorInfo info = _manor.manorInfo;
            if (info != null)
            {
                InterfaceManager.Instance.PlayUIFX("fx_jinbi", _fxPoint);
                AudioManager.Instance.PlaySound("shoumai");
                NetMsg.SendReapManorRpt(info.BuildID);
                if (_sprCharge != null)
                {
                    // Deactivating the icon at once blocks repeat reaps until ManorMap gets the
                    // reply and calls ResetSprCharge.
                    _sprCharge.gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8065));
            }
        }
        else
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8065));
        }
    }
}
