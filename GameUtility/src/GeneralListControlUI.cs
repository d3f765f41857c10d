/*
 * Shows the player's generals as a horizontal strip of item slots that scrolls with a draggable
 * camera, with one general selected. On each rebuild the list is filtered by a GeneralFilter,
 * sorted with GenetalComparer and drawn into slots. The four built-in Item slots are reused,
 * Item_1 is cloned for extra generals, and surplus clones are destroyed. The selection is a single
 * index shared by m_generalFilterList and m_generalControlList, which are filled in the same
 * order, so both must be rebuilt together. Selecting a general enlarges its portrait, scrolls it
 * into view and raises selectGeneralEvent with that general.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GameUtility;

/// <summary>
/// Orders generals for display, where -1 means item1 comes first. A null general sorts after a
/// non-null one, and the rules below are tried in turn until one of them decides.
/// </summary>
public class GenetalComparer : IComparer<PlayerGeneral>
{
    bool m_bAssist;
    PlayerGeneral m_PlayerGeneral;
    public GenetalComparer()
    {
        m_bAssist = false;
        m_PlayerGeneral = null;
    }
    /// <summary>
    /// With bAssist true and a general given, generals that playerGeneral.isRelation reports as
    /// related sort ahead of the rest, after the rule for two active generals.
    /// </summary>
    public GenetalComparer(bool bAssist, PlayerGeneral playerGeneral)
    {
        m_bAssist = bAssist;
        m_PlayerGeneral = playerGeneral;
    }
    #region IComparer Members

    public int Compare(PlayerGeneral item1, PlayerGeneral item2)
    {
        PlayerGeneral general1 = item1;
        PlayerGeneral general2 = item2;
        if (general1 == null && general2 == null) return 0;
        if (general1 != null && general2 == null) return -1;
        if (general1 == null && general2 != null) return 1;

        bool isActive1 = general1.isActive();
        bool isActive2 = general2.isActive();

        bool isManor1 = general1.isManorGeneral();
        bool isManor2 = general2.isManorGeneral();

        bool isAssist1 = general1.isAssistGeneral();
        bool isAssist2 = general2.isAssistGeneral();

        int rank1 = general1.generalInfo.Rank;
        int rank2 = general2.generalInfo.Rank;

        int star1 = general1.star;
        int star2 = general2.star;

        int level1 = general1.level;
        int level2 = general2.level;

        // Roster positions from Player; they are used only to order two active generals.
        int index1 = Player.Instance.getGeneralIndex(general1.uid);
        int index2 = Player.Instance.getGeneralIndex(general2.uid);

        // Two active generals keep roster order, so indices 1 and 3 give -1. Equal indices fall
        // through to the later rules.
        if (isActive1 && isActive2)
        {
            if (index1 < index2)
                return -1;
            else if (index1 > index2)
                return 1;
        }
        //羁绊武将优先
        bool bIsRelation1 = false;
        bool bIsRelation2 = false;
        if (m_bAssist == true && m_PlayerGeneral != null)
        {
            bIsRelation1 = m_PlayerGeneral.isRelation(item1);
            bIsRelation2 = m_PlayerGeneral.isRelation(item2);
        }

        // A relation flag on only one side decides the order; both or neither fall through.
        if (m_bAssist == true)
        {
            if (bIsRelation1 || bIsRelation2)
            {
                if (bIsRelation1 == true && bIsRelation2 == false)
                    return -1;
                else if (bIsRelation1 == false && bIsRelation2 == true)
                    return 1;
            }
        }
        
        //被上阵 -> 部将 -> rank -> star -> level
        if (isActive1 != isActive2)
        {
            //上阵武将排在前面
            if (isActive1 == true && isActive2 == false)
                return -1;
            else if (isActive1 == false && isActive2 == true)
                return 1;
        }

        // Same pattern as the active check: a flag set on only one side puts that general first.
        if (isManor1 != isManor2)
        {
            //部将武将排在前面
            if (isManor1 == true && isManor2 == false)
                return -1;
            else if (isManor1 == false && isManor2 == true)
                return 1;
        }

        if (isAssist1 != isAssist2)
        {
            //助战武将排在前面
            if (isAssist1 == true && isAssist2 == false)
                return -1;
            else if (isAssist1 == false && isAssist2 == true)
                return 1;
        }

        // Rank, star, level and then ID compare in descending order, each one only when all
        // earlier keys tie. Example: ranks 5 and 3 return -1, so rank 5 comes first whatever the
        // stars. Equal ranks with stars 2 and 3 return 1.
        if (rank1 != rank2)
        {
            if (rank1 > rank2)
                return -1;
            else if (rank1 < rank2)
                return 1;
        }
        else
        {
            if (star1 != star2)
            {
                if (star1 > star2)
                    return -1;
                else if (star1 < star2)
                    return 1;
            }
            else
            {
                if (level1 != level2)
                {
                    if (level1 > level2)
                        return -1;
                    else if (level1 < level2)
                        return 1;
                }

                else
                {
                    int general1Id = general1.getID();
                    int general2Id = general2.getID();

                    if (general1Id > general2Id)
                        return -1;
                    else if (general1Id < general2Id)
                        return 1;
                }
            }
        }

        // Reached only when every key ties, getID included.
        return 0;
    }

    #endregion
}

/// <summary>
/// Relies on child controls named by the constants below and by STR_GENERALLIST_ITEM_NAME. A
/// missing name makes the dictionary lookups throw KeyNotFoundException.
/// </summary>
public class GeneralListControlUI : BaseUI
{
    private const string  STR_GENERALLIST_VIEW_CAMERA           = "View Camera";
    private const string  STR_GENERALLIST_VIEW_TL               = "View TopLeft";
    private const string  STR_GENERALLIST_VIEW_BR               = "View BottomRight";
    
    private const string  STR_GENERALLIST_ITEM_BG               = "item_bg";
    private const string  STR_GENERALLIST_ITEM_PANEL            = "item_panel";
    private const string  STR_GENERALLIST_ITEM_GENERAL_IMAGE    = "itemSprite";
    private const string  STR_GENERALLIST_ITEM_STATE_ACTIVE     = "activeSprite";
    private const string  STR_GENERALLIST_ITEM_STATE_LOCK       = "lockSprite";


    //last position of camera
    private Vector3 m_viewCameraInitPos = Vector3.zero;

    /// <summary>
    /// Overwritten in Awake by the x distance between the TopLeft and BottomRight markers.
    /// m_itemWidth stays 142 (568 / 4), which is the width scrolling assumes for one item.
    /// </summary>
    private float m_itemViewWidth = 568;
    private float m_itemWidth = 568 / 4;//142;
    //item name array
    private static string[] STR_GENERALLIST_ITEM_NAME = new string[] { "Item_1", "Item_2", "Item_3", "Item_4" };

    /// <summary>
    /// Raised with the newly selected general after each selection that passes the range checks.
    /// </summary>
    public delegate void SelectGeneralEvent(PlayerGeneral playerGeneral);
    public SelectGeneralEvent selectGeneralEvent;
    
    /// <summary>
    /// selectGeneral multiplies the portrait sprite's outer size by these factors. For example, a
    /// 200×200 sprite shows at 110×110 when selected and at 80×80 otherwise.
    /// </summary>
    private const float GENERALLIST_SELECTED_IMAGE_SCALE = 0.55f;
    private const float GENERALLIST_IMAGE_SCALE = 0.4f;

    //general filter
    private GeneralFilter m_generalFilter = new GeneralFilter();

    //selected item index
    private int m_iSelectedGeneralIndex = -1;

    //general list view control list
    private Dictionary<string, NGUIExtraControl> m_controlList;
    //general player list
    private List<PlayerGeneral> m_generalList;
    //general player filter list
    private List<PlayerGeneral> m_generalFilterList;
    //general control list
    private List<NGUIExtraControl> m_generalControlList;

    public override void Awake()
    {
        base.Awake();

        m_generalList       = new List<PlayerGeneral>();
        m_generalFilterList = new List<PlayerGeneral>();
        m_generalControlList = new List<NGUIExtraControl>();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] iControl = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl icon in iControl)
        {
            m_controlList[icon.name] = icon;
        }

        // The camera's starting position is the scroll reference: its current x minus this x is
        // how far the strip has scrolled.
        m_viewCameraInitPos = m_controlList[STR_GENERALLIST_VIEW_CAMERA].transform.localPosition;
        m_itemViewWidth = m_controlList[STR_GENERALLIST_VIEW_BR].transform.localPosition.x - m_controlList[STR_GENERALLIST_VIEW_TL].transform.localPosition.x;
        // Registers this instance as InterfaceManager's generalListControlUI.
        InterfaceManager.Instance.generalListControlUI = this;
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Start only calls the base method; the list is shown and filled only when _start is called.
    /// </summary>
    public void _start()
    {
        Show();
        updateList();
    }

    /// <summary>
    /// Empty override, so BaseUI's per-frame Update does not run for this list.
    /// </summary>
    public override void Update()
    {
    }

    public GeneralFilter getFilter()
    {
        return m_generalFilter;
    }
    
    /// <param name="reselected">需要重选</param>
    public void updateList(bool reselected = true,PlayerGeneral _selectGeneral = null)
    {
        m_generalList.Clear();
        // The displayed list itself comes from the filter in filterGeneral, not from this array.
        m_generalList = Player.Instance.getGeneralArray();

        filterGeneral();
        sortGeneralList();
        updateGeneralList();

        // With reselected and no general, the first entry is picked. With a general, its uid is
        // looked up, falling back to index 0 when absent. Without reselected, the previous index
        // is kept if there is one. A literal 0 binds to the private int overload, and a uid binds
        // to the uint overload.
        if (reselected)
        {
            if (_selectGeneral == null)
                selectGeneral(0, true);
            else
                selectGeneral(_selectGeneral.uid, true);
        }
        else
        {
            if (m_iSelectedGeneralIndex >= 0)
                selectGeneral(m_iSelectedGeneralIndex, true);
            else
                selectGeneral(0, true);
        }
    }

    /// <summary>
    /// filter general
    /// </summary>
    private void filterGeneral()
    {
        m_generalFilterList.Clear();

        // The state filter is reset to all on every rebuild, so only the quality filter set by
        // general_filter narrows the list.
        m_generalFilter.State_Filter = (GeneralFilter.State_All);
        m_generalFilterList = m_generalFilter.getFilterGeneralList();
    }

    /// <summary>
    /// sort general list
    /// </summary>
    private void sortGeneralList()
    {
        // The default comparer applies no relation ordering, only the active, manor, assist, rank,
        // star, level and ID keys.
        m_generalFilterList.Sort(new GenetalComparer());
    }

    /// <summary>
    /// update general list
    /// </summary>
    private void updateGeneralList()
    {
        // Item_1 is the template cloned for generals beyond the four built-in slots.
        GameObject itemSrcObj = m_controlList[STR_GENERALLIST_ITEM_NAME[0]].gameObject;
        //content
        GameObject contentObj = m_controlList[STR_GENERALLIST_ITEM_PANEL].gameObject;
        UITiledSprite bgSprite = m_controlList[STR_GENERALLIST_ITEM_BG].GetComponent<UITiledSprite>();

        m_generalControlList.Clear();

        // Slot spacing comes from the background sprite's outer width, not from m_itemWidth.
        float itemWidth = bgSprite.sprite.outer.width;
        float itemHeight = bgSprite.sprite.outer.height;


        // The background stretches to cover every item but never goes below 568. For example, 10
        // items of width 142 give 1420, while 2 items give 568.
        bgSprite.transform.localScale = new Vector3(Math.Max(568, itemWidth * m_generalFilterList.Count), itemHeight, 1);
        string itemName;
        GameObject itemObj = null;
        GeneralInfo generalInfo = null;
        PlayerGeneral playerGeneral = null;
        // Hides unused built-in slots; with 2 generals, Item_3 and Item_4 are deactivated.
        for(int i = m_generalFilterList.Count; i < STR_GENERALLIST_ITEM_NAME.Length; i++)
        {
            itemName = STR_GENERALLIST_ITEM_NAME[i];
            Transform itemTrans = contentObj.transform.FindChild(itemName);
            if (itemTrans != null)
            {
                NGUITools.SetActive(itemTrans.gameObject, false);
            }
        }
        // Removes clones beyond the list, starting at Item_5. Names up to the general count are
        // kept, and the rest are destroyed until a name is missing. For example, with 6 generals
        // Item_5 and Item_6 are kept, then Item_7, Item_8 and onward are destroyed.
        for (int i = STR_GENERALLIST_ITEM_NAME.Length; ; i++)
        {
            if (i < m_generalFilterList.Count)
                continue;

            itemName = string.Format("Item_{0:d}", i + 1);
            Transform itemTrans = contentObj.transform.FindChild(itemName);
            if (itemTrans != null)
            {
                //destroy item
                Destroy(itemTrans.gameObject);
            }
            else
                break;
        }


        for (int i = 0; i < m_generalFilterList.Count; i++)
        {
            playerGeneral = m_generalFilterList[i];
            generalInfo = playerGeneral.generalInfo;

            // Slot i is named Item_{i+1}, matching the built-in slots and the clean-up loop above.
            itemName = string.Format("Item_{0:d}", i + 1);
            Transform itemTrans = contentObj.transform.FindChild(itemName);
            if (itemTrans == null)
            {
                Vector3 newItemPos = itemSrcObj.transform.localPosition;
                // Clones sit one background width apart from Item_1, so slot i = 4 lands at
                // Item_1's x plus 4 widths.
                newItemPos.x += i * itemWidth;
                //create item
                itemObj = GameObject.Instantiate(itemSrcObj) as GameObject;
                itemObj.name = itemName;

                itemObj.transform.parent = contentObj.transform;
                itemObj.transform.localPosition = newItemPos;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localRotation = Quaternion.identity;
                // A clone copies Item_1's hidden badges and stars, so it is shown whole, as a
                // reused slot is, before they are set.
                NGUITools.SetActive(itemObj, true);
            }
            else
            {
                itemObj = itemTrans.gameObject;
                NGUITools.SetActive(itemObj, true);
            }

            // Controls are added in filter-list order, so index i here is the same general as
            // m_generalFilterList[i].
            m_generalControlList.Add(itemObj.GetComponent<NGUIExtraControl>());
            //update item properties
            UISprite generalImageControl = itemObj.transform.FindChild(STR_GENERALLIST_ITEM_GENERAL_IMAGE).GetComponent<UISprite>();
            if (generalImageControl != null)
            {
                //set general pic
                float scale = 1.0f;
                // Uses the index selected before the rebuild; every caller here runs selectGeneral
                // afterwards to set the real selection.
                if (m_iSelectedGeneralIndex == i)
                {
                    scale = GENERALLIST_SELECTED_IMAGE_SCALE;
                }
                else
                {
                    scale = GENERALLIST_IMAGE_SCALE;
                }
                GameUtility.Util.setUISpriteImage(generalImageControl, generalInfo.HeadIcon2,scale);
                Transform spriteActive = GameUtility.Util.GetComponent<Transform>(itemObj.gameObject, STR_GENERALLIST_ITEM_STATE_ACTIVE);
                // For each built slot, the active marker and lock icon are cleared and the colour
                // tween is played in reverse.
                spriteActive.GetComponent<UISprite>().enabled = false;

                TweenColor tc = generalImageControl.GetComponent<TweenColor>();

                Transform spriteLock = GameUtility.Util.GetComponent<Transform>(itemObj.gameObject, STR_GENERALLIST_ITEM_STATE_LOCK);
                if (spriteLock != null)
                    NGUITools.SetActive(spriteLock.gameObject, false);

                tc.Play(false);
                // Each badge is shown only when the general has that state.
                {
                    Transform spriteActiveStudy = GameUtility.Util.GetComponent<Transform>(itemObj.gameObject, "warSprite");
                    if (spriteActiveStudy != null)
                        NGUITools.SetActive(spriteActiveStudy.gameObject, Player.Instance.isActiveGeneral(playerGeneral));
                }

                {
                    Transform spriteManorStudy = GameUtility.Util.GetComponent<Transform>(itemObj.gameObject, "guardSprite");
                    if (spriteManorStudy != null)
                        NGUITools.SetActive(spriteManorStudy.gameObject, Player.Instance.playerManor.isManorGeneral(playerGeneral));
                }

                {
                    Transform spriteAssistStudy = GameUtility.Util.GetComponent<Transform>(itemObj.gameObject, "deputySprite");
                    if (spriteAssistStudy != null)
                        NGUITools.SetActive(spriteAssistStudy.gameObject, playerGeneral.isAssistGeneral());
                }

                //set star level
                for (int j = 0; j < 5; ++j)
                {
                    // Star children are named 0 to 4, and those below the star count are shown; a
                    // star count of 3 shows 0, 1 and 2.
                    Transform star = GameUtility.Util.GetComponent<Transform>(itemObj.gameObject, j.ToString());
                    if (star != null)
                    {
                        if (j < playerGeneral.star)
                            NGUITools.SetActive(star.gameObject, true);
                        else
                            NGUITools.SetActive(star.gameObject, false);
                    }
                }

                //set level
                UILabel levelLabel = GameUtility.Util.GetComponent<UILabel>(itemObj.gameObject, "LabLevel");
                if (levelLabel != null)
                {
                    // Shows the general's level, for example "LV 12".
                    levelLabel.text = string.Format("LV {0}", playerGeneral.level);
                }

                UISprite starBackground = GameUtility.Util.GetComponent<UISprite>(itemObj.gameObject, "StarBackground");
                if (starBackground != null)
                {
                    // The sprite name is read from a global string chosen by rank: 3→8112, 2→8113,
                    // 5→8114, 4→8115, 6→8116, and any other rank→8117.
                    switch (playerGeneral.generalInfo.Rank)
                    {
                        case 3:
                            GameUtility.Util.setUISpriteImage(starBackground, GameConfig.Instance.GetGloableString(8112));
                            break;
                        case 2:
                            GameUtility.Util.setUISpriteImage(starBackground, GameConfig.Instance.GetGloableString(8113));
                            break;
                        case 5:
                            GameUtility.Util.setUISpriteImage(starBackground, GameConfig.Instance.GetGloableString(8114));
                            break;
                        case 4:
                            GameUtility.Util.setUISpriteImage(starBackground, GameConfig.Instance.GetGloableString(8115));
                            break;
                        case 6:
                            GameUtility.Util.setUISpriteImage(starBackground, GameConfig.Instance.GetGloableString(8116));
                            break;
                        default:
                            GameUtility.Util.setUISpriteImage(starBackground, GameConfig.Instance.GetGloableString(8117));
                            break;
                    }
                }
            }


        }
        //add events
        for (int i = 0; i < m_generalControlList.Count; i++)
        {
            // Handlers are cleared first because reused slots keep the handler added on an earlier
            // rebuild.
            m_generalControlList[i].clickEvents.Clear();
            m_generalControlList[i].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_item_general_button_clicked));
        }
    }

    /// <summary>
    /// Public entry by uid; an unknown uid maps to index 0 through getGeneralIndexByUID.
    /// </summary>
    public void selectGeneral(uint uid, bool bforce)
    {
        int iGeneral = getGeneralIndexByUID(uid);
        selectGeneral(iGeneral, bforce);
    }
    /// <summary>
    /// An unforced call for the current index does nothing. An out-of-range index, including any
    /// index on an empty list, is ignored and the old selection stays.
    /// </summary>
    private void selectGeneral(int index, bool bforce)
    {
        //reselect cur general
        if (m_iSelectedGeneralIndex == index && bforce == false)
            return;

        if (index < 0 || index >= m_generalControlList.Count)
            return;

        //unselect cur general pic
        if (m_iSelectedGeneralIndex >= 0 && m_iSelectedGeneralIndex < m_generalControlList.Count)
        {
            // The previous portrait shrinks back to 0.4 of its sprite's outer size before the new
            // one grows to 0.55.
            NGUIExtraControl curControl = m_generalControlList[m_iSelectedGeneralIndex];                           //get item control
            UISprite generalImageControl = curControl.transform.FindChild(STR_GENERALLIST_ITEM_GENERAL_IMAGE).GetComponent<UISprite>();
            if (generalImageControl != null)
            {
                Vector3 curItemScale = new Vector3(1, 1, 1);
                curItemScale.x = generalImageControl.sprite.outer.width * GENERALLIST_IMAGE_SCALE;
                curItemScale.y = generalImageControl.sprite.outer.height * GENERALLIST_IMAGE_SCALE;
                generalImageControl.transform.localScale = curItemScale;
            }
        }
        //select new general pic
        if (index >= 0 && index < m_generalControlList.Count)
        {
            NGUIExtraControl newControl = m_generalControlList[index];                           //get item control
            UISprite generalImageControl = newControl.transform.FindChild(STR_GENERALLIST_ITEM_GENERAL_IMAGE).GetComponent<UISprite>();
            if (generalImageControl != null)
            {
                Vector3 newItemScale = new Vector3(1, 1, 1);
                newItemScale.x = generalImageControl.sprite.outer.width * GENERALLIST_SELECTED_IMAGE_SCALE;
                newItemScale.y = generalImageControl.sprite.outer.height * GENERALLIST_SELECTED_IMAGE_SCALE;
                generalImageControl.transform.localScale = newItemScale;
            }
        }
        // The index is stored before scrolling because adjustGeneralListPos reads it.
        m_iSelectedGeneralIndex = index;

        //move to nice position
        adjustGeneralListPos();

        //more event
        if (selectGeneralEvent != null)
        {
            // The same index is valid for m_generalFilterList because both lists are built in one
            // order.
            selectGeneralEvent(m_generalFilterList[m_iSelectedGeneralIndex]);
        }
    }

    /// <summary>
    /// Scrolls the camera only as far as needed to bring the selected item into view.
    /// </summary>
    private void adjustGeneralListPos()
    {
        if (m_iSelectedGeneralIndex < 0 || m_iSelectedGeneralIndex >= m_generalControlList.Count)
            return;

        NGUIExtraControl cameraControl = m_controlList[STR_GENERALLIST_VIEW_CAMERA];
        NGUIExtraControl itemControl = m_generalControlList[m_iSelectedGeneralIndex];

        if (cameraControl == null || itemControl == null)
            return;

        UIDraggableCamera camera = cameraControl.GetComponent<UIDraggableCamera>();

        Vector3 itemLocalPos = itemControl.transform.localPosition;
        // Visible item left edges run from offset to offset + (m_itemViewWidth − m_itemWidth),
        // where offset is the camera x minus its initial x. Example: with initial x 284, view 568,
        // item 142 and camera at 284, the offset is 0. An item at 710 exceeds 426, so the camera
        // moves to 710 + 284 − 426 = 568, and the visible range becomes 284 to 710.
        Vector3 cameraNewPos = camera.transform.localPosition;
        //if left item part is outside
        if (itemLocalPos.x < cameraNewPos.x - m_viewCameraInitPos.x)
        {
            cameraNewPos.x = itemLocalPos.x + m_viewCameraInitPos.x;
        }

        //if right part of item is outside
        if (itemLocalPos.x > cameraNewPos.x - m_viewCameraInitPos.x + (m_itemViewWidth - m_itemWidth))
        {
            cameraNewPos.x = itemLocalPos.x + m_viewCameraInitPos.x - (m_itemViewWidth - m_itemWidth);
        }

        camera.Reset();
        camera.transform.localPosition = cameraNewPos;
    }

    /// <summary>
    /// Returns -1 for an unknown name, which selectGeneral ignores.
    /// </summary>
    private int getItemIndexByItemName(string name)
    {
        for (int i = 0; i < m_generalControlList.Count; i++)
        {
            if (m_generalControlList[i].name == name)
                return i;
        }

        return -1;
    }

    /// <summary>
    /// Moves by skip only if the result stays in range, otherwise keeps the current index. The call
    /// is unforced, so an unchanged index does nothing; at the last of 4 items, skip +1 stays at 3.
    /// </summary>
    private void skipGeneral(int skip)
    {
        int index = m_iSelectedGeneralIndex;

        if (index + skip >= 0 && index + skip < m_generalControlList.Count)
        {
            index += skip;
        }

        selectGeneral(index, false);
    }

    public int getGeneralIndexByUID(uint uid)
    {
        for (int i = 0; i < m_generalFilterList.Count; i++)
			{
                if (m_generalFilterList[i].uid == uid)
                    return i;
				
			}
        
        // A uid that is not found yields 0, so it selects the first general instead of nothing.
        return 0;
    }


    /// <summary>
    /// Rebuilds from the current filter and keeps the given general selected by uid; general_back
    /// does the same.
    /// </summary>
    public void general_enter(uint uid)
    {
        filterGeneral();
        sortGeneralList();
        updateGeneralList();
        selectGeneral(getGeneralIndexByUID(uid), true);
    }

    public void general_back(uint uid)
    {
        filterGeneral();
        sortGeneralList();
        updateGeneralList();
        selectGeneral(getGeneralIndexByUID(uid), true);
    }

    /// <summary>
    /// Target of the general_filter message sent by GeneralFilterUI. The new quality value stays in
    /// m_generalFilter for later rebuilds, and the selection moves to the first general.
    /// </summary>
    public void general_filter( uint filter)
    {
        m_generalFilter.Quality_Filter = filter;

        filterGeneral();
        sortGeneralList();
        updateGeneralList();

        selectGeneral(0, true);
    }

    private void on_item_general_button_clicked(NGUIExtraControl sender)
    {
        AudioManager.Instance.PlaySound("UI_select_01");
        // The slot's GameObject name maps back to its index in m_generalControlList.
        int index = getItemIndexByItemName(sender.name);

        selectGeneral(index, true);
    }
}
