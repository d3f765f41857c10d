/*
 * Lets one prefab show either an item or a general. Based on mSimpleType, Awake finds or adds a
 * SimpleItemControl and/or SmallGeneralControl on the same object and hands them this component's
 * sprite and label references. setItem and setGeneral forward to those helpers and toggle the star
 * object, hiding it for items and showing it for generals. mSimpleType is read only in Awake, so
 * it must be set before then, for example in the inspector.
 */
using UnityEngine;

public class SimpleCommonControl : MonoBehaviour
{
    public UISprite _itemIcon;
    public UISprite _itemBackground;
    public UILabel _itemName;
    public UILabel _itemLevel;
    public UILabel _itemCount;
    public GameObject _starObj;
    public GameObject _itemLevelPanel;
    public GameObject _itemNamePanel;

    public enum SimpleType
    {
        Both,
        Item,
        General,
    }
    public SimpleType mSimpleType = SimpleType.Item;
    
    private SimpleItemControl mItemControl;
    private SmallGeneralControl mGeneralControl;

    public void Awake()
    {
        // Runs before either helper is looked up, so on the first Awake both are still null and
        // nothing gets reset.
        reset();

        if (mSimpleType == SimpleType.Both || mSimpleType == SimpleType.Item)
        {
            mItemControl = this.gameObject.GetComponent<SimpleItemControl>();
            if (mItemControl == null)
            {
                // Added when missing, so the prefab does not need to carry the helper beforehand.
                mItemControl = this.gameObject.AddComponent<SimpleItemControl>();
            }
            if (mItemControl != null)
            {
                mItemControl._itemIcon = _itemIcon;
                mItemControl._itemBackground = _itemBackground;
                mItemControl._itemName = _itemName;
                mItemControl._itemLevel = _itemLevel;
                mItemControl._itemCount = _itemCount;
                mItemControl._itemLevelPanel = _itemLevelPanel;
                mItemControl._itemNamePanel = _itemNamePanel;
            }
        }

        if (mSimpleType == SimpleType.Both || mSimpleType == SimpleType.General)
        {
            mGeneralControl = this.gameObject.GetComponent<SmallGeneralControl>();
            if (mGeneralControl == null)
            {
                mGeneralControl = this.gameObject.AddComponent<SmallGeneralControl>();
            }
            if (mGeneralControl != null)
            {                
                mGeneralControl._generalImage = _itemIcon;
                mGeneralControl._Background = _itemBackground;
                mGeneralControl._labName = _itemName;
                mGeneralControl._labLevel = _itemLevel;
                mGeneralControl._generalStar = _starObj;
                mGeneralControl._labCount = _itemCount;                
            }
        }
    }

    public void Start()
    {
    }
            
    public void reset()
    {
        if (mItemControl != null)
        {
            mItemControl.reset();
        }

        if(mGeneralControl != null)
        {
            mGeneralControl.reset();
        }
    }

    #region Item method
    public void setItem(int itemID)
    {
        // Defaults to level 1 and count 1.
        setItem(itemID, 1, 1);
    }

    public void setItem(int itemID, int level, int count)
    {
        if (_starObj != null)
        {
            NGUITools.SetActive(_starObj.gameObject, false);
        }

        if (mItemControl != null)
        {
            mItemControl.setItem(itemID, level, count);
            // A level of 1 or below hides the level panel after the helper has filled it.
            if (level <= 1 && _itemLevelPanel != null)
            {
                NGUITools.SetActive(_itemLevelPanel.gameObject, false);
            }
        }        
    }
    #endregion

    #region General method
    public void setGeneral(int generalID)
    {
        setGeneral(generalID, 1, 1);
    }

    public void setGeneral(int generalID, int generalLv, int generalStar)
    {
        if (_starObj != null)
        {
            NGUITools.SetActive(_starObj.gameObject, true);
        }

        // Does nothing if mSimpleType was Item at Awake, since no general helper was set up then.
        if (mGeneralControl != null)
        {
            mGeneralControl.setGeneral(generalID, generalLv, generalStar);
        }
    }
    #endregion
}
