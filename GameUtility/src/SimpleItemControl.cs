/*
 * Displays one item or piece of equipment in a slot. setItem and setEquip build or accept an
 * item_info, and updateItemInfo shows its background color, icon, name, equipment level,
 * description and count, hiding parts that do not apply. setNull hides everything instead. A click
 * toggles the select mark, redraws the slot, loads a selection effect on first use and raises
 * itemClickedEvent with the current item. When a PlayerGeneral is assigned, equipment that the
 * general's isFateEquip accepts also shows the fate mark.
 */
using UnityEngine;

public class SimpleItemControl : MonoBehaviour
{
    public UISprite _itemIcon;
    public UISprite _itemBackground;
    public UILabel _itemName;
    public UILabel _itemLevel;
    public UILabel _itemDesc;
    public UILabel _itemCount;
    public GameObject _itemLevelPanel;
    public GameObject _itemNamePanel;

    /// <summary>
    /// Null while the slot is empty; it is set only through setItem.
    /// </summary>
    private item_info _item;

    public UISprite _sprFateMark;
    public UISprite _sprSelectMark;
    /// <summary>
    /// Holds the selection state and is re-applied to the mark after every setItem.
    /// </summary>
    public bool _selectedMark;
    public delegate void ItemClickedEvent(item_info item);
    
    public bool _showSelectMark;
    public bool _showSelectEffect;        //是否显示选中框特效
    /// <summary>
    /// Composite format with the count as argument 0, e.g. "x{0}" with count 5 gives "x5".
    /// </summary>
    public string _countFormat = "{0}";   //数量文本格式化
    /// <summary>
    /// Multiplies the x and y scale of the icon and background each time they are drawn.
    /// </summary>
    public float ICON_SCALE = 1;    //图标大小比例
    public ItemClickedEvent itemClickedEvent;

    private GameObject _selectEffect;              //选中框特效

    private PlayerGeneral _general;

    /// <summary>
    /// Passed by ref to getIconBaseScale on each icon update.
    /// </summary>
    private Vector3? _iconBaseScale;

    public void Awake()
    {
        reset();

        // Applies the inspector value of _selectedMark to the select mark sprite.
        select = _selectedMark;
    }

    public void Start()
    {        
    }

    private void loadSelectEffect()
    {
        if (_showSelectEffect && _selectEffect == null)
        {
            // Created only when the effect is enabled and not yet loaded; later calls reuse it.
            _selectEffect = InterfaceManager.Instance.LoadUI("select_frame_effect", this.gameObject, 0);
            _selectEffect.transform.localPosition = new Vector3(-11,6,0);
            _selectEffect.transform.localScale = new Vector3(0.79f,0.72f,1);
        }
    }

    public item_info item
    {
        get
        {
            return _item;
        }
    }

    public equip_info equip
    {
        get
        {
            // Returns null instead of casting when the item is not equipment.
            if (_item != null && _item.isEquip())
            {
                return (equip_info)_item;
            }
            return null;
        }
    }

    public milibook_info milibook
    {
        get
        {
            if (_item != null && _item.isMilibook())
            {
                return (milibook_info)_item;
            }
            return null;
        }
    }

    public void reset()
    {
        setNull();
    }

    public PlayerGeneral general
    {
        set
        {
            _general = value;
        }
    }

    #region SetItem
    public void setItem(item_info item)
    {
        // A null item clears the slot. In both cases the select mark is re-applied afterwards.
        _item = item;
        if (_item == null)
        {
            setNull();
        }
        else
        {
            updateItemInfo();
        }
        select = _selectedMark;
    }

    public void setItem(int itemID)
    {
        setItem(itemID, 1);
    }

    public void setItem(int itemID, int count)
    {
        // An ID found in the equipment table becomes equipment at level 1 with the given count;
        // any other ID becomes a temporary item.
        EquipInfo equipInfo = GameConfig.Instance.GetEquipInfo(itemID);
        if (equipInfo != null)
        {
            setEquip(itemID, 1, count);
        }
        else
        {
            setItem(item_info.createTempItem(itemID, count));
        }
    }

    /// <summary>
    /// Same as the two-argument form but passes level on; level is ignored when the ID is not
    /// equipment.
    /// </summary>
    public void setItem(int itemID, int level, int count)
    {
        EquipInfo equipInfo = GameConfig.Instance.GetEquipInfo(itemID);
        if (equipInfo != null)
        {
            setEquip(itemID, level, count);
        }
        else
        {
            setItem(item_info.createTempItem(itemID, count));
        }
    }
    #endregion

    #region SetEquip
    public void setEquip(int equipID)
    {
        setEquip(equipID, 1, 1);
    }

    public void setEquip(int equipID, int level, int count)
    {
        equip_info item = equip_info.createEquip(equipID, level);
        // If createEquip returns null, setItem receives null and clears the slot.
        if (item != null)
        {
            item.count = count;
        }
        setItem(item);
    }
    #endregion    

    #region InfoDisplay
    public void setNull_Disable()
    {
        setNull();

        if (_itemBackground != null)
        {
            GameUtility.Util.setUISpriteImage(_itemBackground, "ICON_Gray");
            // The sprite was sized to its pixels, so ICON_SCALE applies once on each call.
            Vector3 temp = _itemBackground.gameObject.transform.localScale;
            temp.x *= ICON_SCALE;
            temp.y *= ICON_SCALE;
            _itemBackground.gameObject.transform.localScale = temp;
        }
    }
    
    public void setNull()
    {
        if (_itemBackground != null)
        {
            // Passing null info gives the background color used for an empty slot.
            GameUtility.Util.setItemBGSpriteColor(_itemBackground, null);
            Vector3 temp = _itemBackground.gameObject.transform.localScale;
            temp.x *= ICON_SCALE;
            temp.y *= ICON_SCALE;
            _itemBackground.gameObject.transform.localScale = temp;
        }
        if (_itemIcon != null)
        {
            NGUITools.SetActive(_itemIcon.gameObject, false);
        }

        if (_itemName != null)
        {
            NGUITools.SetActive(_itemName.gameObject, false);
        }
        if (_itemNamePanel != null)
        {
            NGUITools.SetActive(_itemNamePanel.gameObject, false);
        }
        
        if (_itemLevel != null)
        {
            NGUITools.SetActive(_itemLevel.gameObject, false);
        }
        if (_itemLevelPanel != null)
        {
            NGUITools.SetActive(_itemLevelPanel.gameObject, false);
        }        

        if (_itemDesc != null)
        {
            NGUITools.SetActive(_itemDesc.gameObject, false);
        }

        if (_itemCount != null)
        {
            NGUITools.SetActive(_itemCount.gameObject, false);
        }

        if (_sprFateMark != null)
        {
            NGUITools.SetActive(_sprFateMark.gameObject, false);
        }
    }

    private void updateItemInfo()
    {
        // An item flagged by isNull leaves the slot unchanged rather than clearing it.
        if (_item == null || _item.isNull())
        {
            return;
        }
        
        if (_itemBackground != null)
        {
            GameUtility.Util.setItemBGSpriteColor(_itemBackground, _item.itemInfo);
            Vector3 temp = _itemBackground.gameObject.transform.localScale;
            temp.x *= ICON_SCALE;
            temp.y *= ICON_SCALE;
            _itemBackground.gameObject.transform.localScale = temp;
        }
        if (_itemIcon != null)
        {
            NGUITools.SetActive(_itemIcon.gameObject, true);
            // Scale is set only when the sprite change succeeds. For example, with ICON_SCALE 0.8
            // and a base scale of 100x100, the icon becomes 80x80.
            if (GameUtility.Util.setUISpriteImage(_itemIcon,_item.itemInfo.Icon))
            {
                Vector3 temp = GameUtility.Util.getIconBaseScale(_itemIcon, ref _iconBaseScale);
                temp.x *= ICON_SCALE;
                temp.y *= ICON_SCALE;
                _itemIcon.gameObject.transform.localScale = temp;
            }            
        }

        if (_itemName != null)
        {
            NGUITools.SetActive(_itemName.gameObject, true);
            if (_itemNamePanel != null)
            {
                NGUITools.SetActive(_itemNamePanel.gameObject, true);
            }
            UILabel _itemNameLabel = _itemName.GetComponent<UILabel>();
            if (_itemNameLabel != null)
            {
                _itemNameLabel.text = _item.itemInfo.Name;
            }
        }

        if (_itemLevel != null)
        {
            // Only equipment shows a level, read by casting the item to equip_info.
            if (_item.isEquip())
            {
                NGUITools.SetActive(_itemLevel.gameObject, true);
                if (_itemLevelPanel != null)
                {
                    NGUITools.SetActive(_itemLevelPanel.gameObject, true);
                }
                UILabel _itemLevelLabel = _itemLevel.GetComponent<UILabel>();
                if (_itemLevelLabel != null)
                {
                    _itemLevelLabel.text = string.Format("{0:d}", ((equip_info)_item).lv);
                }
            }
            else 
            {
                NGUITools.SetActive(_itemLevel.gameObject, false);
                if (_itemLevelPanel != null)
                {
                    NGUITools.SetActive(_itemLevelPanel.gameObject, false);
                }
            }
        }

        if (_itemDesc != null)
        {
            NGUITools.SetActive(_itemDesc.gameObject, true);
            UILabel _itemDescLabel = _itemDesc.GetComponent<UILabel>();
            if (_itemDescLabel != null)
            {
                _itemDescLabel.text = _item.itemInfo.Des;
            }
        }

        if (_itemCount != null)
        {
            // A count of 1 or less hides the label; count 3 with format "{0}" shows "3". A null or
            // empty format falls back to ToString.
            if (_item.count > 1)
            {                
                NGUITools.SetActive(_itemCount.gameObject, true);
                if (_countFormat != null && _countFormat != string.Empty)
                {
                    _itemCount.text = string.Format(_countFormat, _item.count);
                }
                else
                {
                    _itemCount.text = _item.count.ToString();
                }
            }
            else
            {
                NGUITools.SetActive(_itemCount.gameObject, false);
            }
        }

        if (_sprFateMark != null)
        {
            // Hidden first, and shown only when a general is set and the equipment is a fate item
            // for that general.
            NGUITools.SetActive(_sprFateMark.gameObject, false);
            if (_general != null && _item.isEquip())
            {
                //有人缘装备在身上，判定是否为有人缘装备
                NGUITools.SetActive(_sprFateMark.gameObject, false);
                if (equip != null && _general.isFateEquip(equip.id) == true)
                {
                    //是人缘装备，则显示出来。
                    NGUITools.SetActive(_sprFateMark.gameObject, true);
                }
            }
        }
    }
    #endregion

    public bool select
    {
        get
        {
            return _selectedMark;
        }
        set
        {
            // Stored even when the mark sprite is missing. With _showSelectMark off, the sprite
            // stays hidden whatever the value.
            _selectedMark = value;
            if (_sprSelectMark != null)
            {
                if (_showSelectMark)
                {
                    NGUITools.SetActive(_sprSelectMark.gameObject, _selectedMark);
                }
                else
                {
                    NGUITools.SetActive(_sprSelectMark.gameObject, false);
                }
            }
        }
    }

    public void setShowSelectMark(bool bSel)
    {
        _showSelectMark = bSel;
    }
    public void setShowSelectEffect(bool bShow)
    {
        _showSelectEffect = bShow;
    }

    #region Events
    /// <summary>
    /// Does nothing until loadSelectEffect has created the effect.
    /// </summary>
    public void showSelectFrameEffect(bool bShow)
    {
        if (_selectEffect == null)
            return;
        _selectEffect.SetActiveRecursively(bShow);
    }

    public void on_item_clicked()
    {
        // Toggles selection and redraws the slot before the event is raised.
        select = !select;

        updateItemInfo();
        
        // The effect is loaded and shown only for a non-empty item. Nothing here hides it again,
        // so a second click only toggles the mark.
        if (_item != null && _item.isNull() == false)
        {
            loadSelectEffect();
            showSelectFrameEffect(true);            
        }
        
        if (itemClickedEvent != null)
        {
            // Listeners receive the current item, which may be null.
            itemClickedEvent(_item);
        }
    }
    #endregion
}
