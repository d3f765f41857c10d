/*
 * Runs the pre-battle screen, where one of up to three own generals is matched against one of up
 * to three enemy generals. Each side is a three-slot carousel, and the middle slot (iPos 2) is the
 * pick. Awake maps child controls by name, gives each general's camera a render texture shown on
 * its sprite, and records each slot's home position and scale. Start fills m_ItemInfoList from
 * BattleManager, centers the initial picks and styles them. Clicks and vertical swipes rotate a
 * carousel one step through SelectGeneral. The start button hands both centered generals to
 * BattleManager, and Update then loads the next scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReadyBattleUI : BaseUI
{
    /// <summary>
    /// Home local position and scale of one carousel slot. Awake captures it, and SelectGeneral and
    /// MoveInGeneral use it as the tween target.
    /// </summary>
    public class itemInitPos
    {
        public Vector3 position;
        public Vector3 scale;
    }

    /// <summary>
    /// Carousel state of one sprite. iPos is its current slot (1..3, with 2 the center) and changes
    /// as the carousel rotates. iIndex is its original 1-based slot, never changes, and is what the
    /// start button passes to BattleManager. battleGeneral is null for an empty slot.
    /// </summary>
    public class itemControlInfo
    {
        public int iPos;
        public int iIndex;
        public BattleGeneral battleGeneral;

        public itemControlInfo(int _pos, int _index, BattleGeneral _general)
        {
            iPos = _pos;
            iIndex = _index;
            battleGeneral = _general;
        }
    }

    /// <summary>
    /// Assigned on the component. updateItemRenderState picks among the first three by item state,
    /// and updateRenderShader uses Child_AlphaShader or Enable_TransColorShader.
    /// </summary>
    public Shader Disable_LerpShader;
    public Shader Enable_TransColorShader;
    public Shader Black_BlendShader;
    public Shader Child_AlphaShader;

    /// <summary>
    /// In both name arrays the first SELF_ITEM_NUMBER entries are the own side, so MAX_ITEM_NUMBER
    /// is 6. Several loops and the slot wrap in SelectGeneral use a literal 3, so these counts and
    /// those literals have to change together.
    /// </summary>
    protected static int SELF_ITEM_NUMBER = 3;
    protected static int ENEMY_ITEM_NUMBER = 3;
    protected static int MAX_ITEM_NUMBER = SELF_ITEM_NUMBER + ENEMY_ITEM_NUMBER;

    /// <summary>
    /// Parallel to ITEM_SPRITE_NAME_ARRAY by index: 0-2 are own slots 1-3 and 3-5 are enemy slots
    /// 1-3. The npcItem object holds the ReadyGeneralItem and its camera, and the sprite at the
    /// same index shows that camera's image and takes clicks and touches.
    /// </summary>
    private static string[] ITEM_NAME_ARRAY = new string[]
    {
        STR_ITEM1_1,
        STR_ITEM1_2,
        STR_ITEM1_3,
        STR_ITEM2_1,
        STR_ITEM2_2,
        STR_ITEM2_3
    };

    /// <summary>
    /// These names are also the keys of m_ItemInfoList, so one string finds both the control and
    /// its carousel state.
    /// </summary>
    private static string[] ITEM_SPRITE_NAME_ARRAY = new string[]
    {
        STR_ITEM_SPRITE1_1,
        STR_ITEM_SPRITE1_2,
        STR_ITEM_SPRITE1_3,
        STR_ITEM_SPRITE2_1,
        STR_ITEM_SPRITE2_2,
        STR_ITEM_SPRITE2_3
    };

    /// <summary>
    /// Set on touch Began and cleared after one swipe step or on touch end, so a single touch
    /// rotates a carousel at most one slot.
    /// </summary>
    protected bool m_bTouchChangeGeneral = false;
    /// <summary>
    /// Cleared after a swipe, so the click that the same touch raises on release is ignored by the
    /// item handlers. It is restored on the next Began.
    /// </summary>
    protected bool m_bResponseClickGeneral = true;
    /// <summary>
    /// Camp under the touch when it began: 1 own, 2 enemy, 0 when no sprite was hit.
    /// </summary>
    protected uint m_uiChangeGeneralCamp = 0;

    /// <summary>
    /// Set by the start button. Update counts m_fLoadWaitTime down and calls startBattle when it
    /// reaches zero; at its initial 0 that happens on the first Update after the click.
    /// </summary>
    protected bool m_bStartBattle = false;
    protected float m_fLoadWaitTime = 0.0f;

    protected bool m_bPlayHeroAppearSound = false;

    /// <summary>
    /// Keyed by child GameObject name. If two children share a name, the last one found wins.
    /// </summary>
    protected Dictionary<string, NGUIExtraControl> m_controlList = null;
    /// <summary>
    /// Camp, then slot 1..3, to that slot's home transform. Keys 0..2 are created, but only camps 1
    /// and 2 are filled.
    /// </summary>
    protected Dictionary<uint, Dictionary<int, itemInitPos>> m_ItemPosList = null;
    /// <summary>
    /// Camp, then sprite name, to its state. Camp 0 exists but is never filled, so a touch that
    /// hits no sprite (camp 0) finds nothing to rotate.
    /// </summary>
    protected Dictionary<uint, Dictionary<string, itemControlInfo>> m_ItemInfoList = null;

    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        // Without the includeInactive argument GetComponentsInChildren skips inactive children, so
        // every named control must be active at Awake or the lookups below throw
        // KeyNotFoundException.
        NGUIExtraControl[] controlArray = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl control in controlArray)
        {
            m_controlList[control.name] = control;
        }

        // The dictionary indexer throws if a child with this name is absent, so these names must
        // match the hierarchy.
        m_controlList[STR_START_BUTTON].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_start_button_clicked));

        m_controlList[STR_ITEM_SPRITE1_1].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_itme1_1_clicked));
        m_controlList[STR_ITEM_SPRITE1_2].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_itme1_2_clicked));
        m_controlList[STR_ITEM_SPRITE1_3].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_itme1_3_clicked));

        m_controlList[STR_ITEM_SPRITE2_1].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_itme2_1_clicked));
        m_controlList[STR_ITEM_SPRITE2_2].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_itme2_2_clicked));
        m_controlList[STR_ITEM_SPRITE2_3].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_itme2_3_clicked));

        m_ItemPosList = new Dictionary<uint, Dictionary<int, itemInitPos>>();
        for (uint i = 0; i < 3; i++)
        {
            m_ItemPosList[i] = new Dictionary<int, itemInitPos>();
        }

        m_ItemInfoList = new Dictionary<uint, Dictionary<string, itemControlInfo>>();
        for (uint i = 0; i < 3; i++)
        {
            m_ItemInfoList[i] = new Dictionary<string, itemControlInfo>();
        }

        // Must run before the capture loop: it sets each sprite's localScale (1.2 or 0.8 of 512),
        // and the loop records that scale as the slot's home scale.
        createRenderTexture();

        itemInitPos itemPos = null;
        GameObject itemGameObject = null;
        for (int i = 0; i < MAX_ITEM_NUMBER; i++)
        {
            itemPos = new itemInitPos();
            itemGameObject = m_controlList[ITEM_SPRITE_NAME_ARRAY[i]].gameObject;
            itemPos.position = itemGameObject.transform.localPosition;
            itemPos.scale = itemGameObject.transform.localScale;

            // Maps the array index to a camp and 1-based slot, e.g. i = 4 gives camp 2, iIndex 1,
            // slot 2.
            int iIndex = i;
            if (i < SELF_ITEM_NUMBER)
            {
                m_ItemPosList[1][iIndex + 1] = itemPos;
            }
            else
            {
                iIndex = i - SELF_ITEM_NUMBER;
                m_ItemPosList[2][iIndex + 1] = itemPos;
            }

            // A 0.001 duration makes ItemTweenAnim sample the tween end at once and disable it, so
            // each item snaps to its home slot and its tweens start from a known state.
            ItemTweenAnim(itemGameObject, itemPos.position, itemPos.scale, 0.001f, 0.0f, UITweener.Style.Once);
        }

        int iInning = BattleManager.Instance.getBattleInningIndex();

        // Whatever the inning index, each side group's position tween is sampled at its end and
        // disabled, so the groups appear already in place.
        TweenPosition tweenPos = m_controlList[STR_ITEMS_LEFT].GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            if (iInning > 0)
            {
                tweenPos.Sample(1.0f, true);
                tweenPos.enabled = false;
            }
            else
            {
                tweenPos.Sample(1.0f, true);
                tweenPos.enabled = false;
            }
        }
        tweenPos = m_controlList[STR_ITEMS_RIGHT].GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            if (iInning > 0)
            {
                tweenPos.Sample(1.0f, true);
                tweenPos.enabled = false;
            }
            else
            {
                tweenPos.Sample(1.0f, true);
                tweenPos.enabled = false;
            }
        }

        // Registers this screen so other code can reach it through InterfaceManager.
        InterfaceManager.Instance.readyBattleUI = this;
    }

    public override void Start()
    {
        base.Start();

        Show();
        // updateGeneralAttr must come first because it fills m_ItemInfoList, which every later
        // call reads. updateSelected may rotate the carousels, and SelectGeneral then refreshes
        // the render state and panel again.
        updateGeneralAttr();
        updateItemRenderState();
        updateSelected();
        updateSoldierFormationAttr();
        // false selects Child_AlphaShader with DontSave for every general item.
        updateRenderShader(false);
    }

    public override void Update()
    {
        base.Update();

        // m_fUpdateTime comes from BaseUI. The flag makes the appear sound play once, after the
        // first half second.
        if (m_bPlayHeroAppearSound == false && m_fUpdateTime >= 0.5f)
        {
            m_bPlayHeroAppearSound = true;
            AudioManager.Instance.PlaySound("UI_hero_appear");
        }

        // While a start is pending, the early return skips touch handling, so the carousels can no
        // longer be rotated.
        if (m_bStartBattle == true)
        {
            m_fLoadWaitTime -= Time.deltaTime;

            if (m_fLoadWaitTime <= 0.0f)
            {
                startBattle();
                m_bStartBattle = false;
            }

            return;
        }

        updateTouchControl();
    }

    public override void FirstUpdate()
    {
        // Slides all general items in from off screen.
        MoveInGeneral();
    }

    protected void updateTouchControl()
    {
        // Only the first touch is read.
        if (Input.touchCount > 0)
        {
            Touch myTouch = Input.GetTouch(0);

            if (myTouch.phase == TouchPhase.Began)
            {
                m_bTouchChangeGeneral = true;
                m_bResponseClickGeneral = true;
                float fx = myTouch.position.x;
                float fy = myTouch.position.y;

                // An empty string from getItemSpriteByPos maps to camp 0.
                m_uiChangeGeneralCamp = 0;
                string itemSprite = getItemSpriteByPos(fx, fy);
                m_uiChangeGeneralCamp = getItemSpriteCamp(itemSprite);
            }
            else if (myTouch.phase == TouchPhase.Moved)
            {
                if (m_bTouchChangeGeneral == true)
                {
                    // deltaPosition is the movement since the last frame, so this is a
                    // 5-pixel-per-frame threshold. Example: deltaY 7 rotates up and centers the
                    // slot-3 item. Deltas of -3 do nothing and leave the swipe armed for later
                    // frames.
                    int iSwing = 5;
                    float fDeltaY = myTouch.deltaPosition.y;

                    if (fDeltaY >= iSwing || fDeltaY <= -iSwing)
                    {
                        if (fDeltaY >= iSwing)
                        {
                            changeGeneralPos(true, m_uiChangeGeneralCamp);
                        }
                        else if (fDeltaY <= -iSwing)
                        {
                            changeGeneralPos(false, m_uiChangeGeneralCamp);
                        }

                        // Cleared only after the rotation call, because the click handlers return
                        // early while m_bResponseClickGeneral is false.
                        m_bTouchChangeGeneral = false;
                        m_bResponseClickGeneral = false;
                    }
                }
            }
            else if (myTouch.phase == TouchPhase.Canceled || myTouch.phase == TouchPhase.Ended)
            {
                // m_bResponseClickGeneral is left as is; it resets on the next Began.
                m_bTouchChangeGeneral = false;
            }
        }
    }

    /// <summary>
    /// Hit-tests a screen point against each sprite's collider and returns the first matching
    /// sprite name, or an empty string.
    /// </summary>
    protected string getItemSpriteByPos(float fx, float fy)
    {
        Vector3 checkMin = new Vector3();
        Vector3 checkMax = new Vector3();

        for (int i = 0; i < ITEM_SPRITE_NAME_ARRAY.Length; i++)
        {
            BoxCollider boxCollider = m_controlList[ITEM_SPRITE_NAME_ARRAY[i]].GetComponent<BoxCollider>();
            Transform itemTransform = m_controlList[ITEM_SPRITE_NAME_ARRAY[i]].transform;
            // WorldToScreenPoint gives pixel coordinates with a bottom-left origin, the same space
            // as Touch.position.
            Vector3 screenPos = GameUtility.Util.gameMain.uiCamera.GetComponent<Camera>().WorldToScreenPoint(itemTransform.position);
            // The collider's center and half-size are scaled by the item's local scale and added
            // to the projected pivot. Example: extents.x 0.5, center 0, scale 614.4 gives a box
            // 307.2 pixels to each side.
            checkMin.x = screenPos.x + (boxCollider.center.x - boxCollider.extents.x) * itemTransform.localScale.x;
            checkMin.y = screenPos.y + (boxCollider.center.y - boxCollider.extents.y) * itemTransform.localScale.y;
            checkMax.x = screenPos.x + (boxCollider.center.x + boxCollider.extents.x) * itemTransform.localScale.x;
            checkMax.y = screenPos.y + (boxCollider.center.y + boxCollider.extents.y) * itemTransform.localScale.y;

            // Bounds are inclusive, and where boxes overlap, the earlier array entry wins.
            if (checkMin.x <= fx && checkMin.y <= fy && checkMax.x >= fx && checkMax.y >= fy)
            {
                return ITEM_SPRITE_NAME_ARRAY[i];
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// The camp comes from the array index: indexes below SELF_ITEM_NUMBER give 1, the rest 2, and
    /// an unknown or empty name gives 0.
    /// </summary>
    protected uint getItemSpriteCamp(string itemName)
    {
        for (int i = 0; i < (int)ITEM_SPRITE_NAME_ARRAY.Length; i++)
        {
            if (itemName == ITEM_SPRITE_NAME_ARRAY[i])
            {
                if (i < SELF_ITEM_NUMBER)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }

        return 0;
    }

    protected GameObject getItemObjectByPos(int ipos, uint iCamp)
    {
        // Camps outside 0..2 throw on this indexer; the null check covers only a null value.
        Dictionary<string, itemControlInfo> itemInfoList = m_ItemInfoList[iCamp];
        if (itemInfoList == null)
        {
            return null;
        }

        itemControlInfo itemInfo = null;
        foreach (var pair in itemInfoList)
        {
            itemInfo = pair.Value;
            if (itemInfo.iPos == ipos)
            {
                // Returns the first item currently sitting at ipos; null if none, e.g. before
                // updateGeneralAttr has filled the camp.
                return m_controlList[pair.Key].gameObject;
            }
        }

        return null;
    }

    protected void changeGeneralPos(bool bup, uint iCamp)
    {
        Dictionary<string, itemControlInfo> itemInfoList = m_ItemInfoList[iCamp];
        if (itemInfoList == null)
        {
            return;
        }

        // A swipe up centers the item in slot 3, a swipe down the one in slot 1. Going through the
        // click handlers applies their guards, such as skipping an empty slot.
        int ipos = bup ? 3 : 1;

        itemControlInfo itemInfo = null;
        foreach (var pair in itemInfoList)
        {
            itemInfo = pair.Value;
            if (itemInfo.iPos == ipos)
            {
                if (iCamp == 1)
                {
                    if (bup)
                    {
                        // The handler finds the item by sender.name, so the sprite passed decides
                        // what moves.
                        on_itme1_3_clicked(m_controlList[pair.Key]);
                    }
                    else
                    {
                        on_itme1_1_clicked(m_controlList[pair.Key]);
                    }
                }
                else
                {
                    if (bup)
                    {
                        on_itme2_3_clicked(m_controlList[pair.Key]);
                    }
                    else
                    {
                        on_itme2_1_clicked(m_controlList[pair.Key]);
                    }
                }

                // Only one item holds a given slot, so the search stops at the first match.
                break;
            }
        }
    }

    protected void startBattle()
    {
        // PVP sorts the own generals and goes straight to the stage with a black fade. Every other
        // mode goes to the ReadyContrast scene with no effect.
        if (BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP)
        {
            BattleManager.Instance.sortSelfGeneral();
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
        }
        else
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_ReadyContrast, SceneEffect.SceneEffect_Null);
        }
    }

    /// <summary>
    /// Copies the first own sprite's render texture to a PNG. The cast needs the RenderTexture
    /// assigned by createRenderTexture. ReadPixels reads from RenderTexture.active, so that is set
    /// around the read and cleared after. WriteAllBytes needs the screenshot folder beside the data
    /// folder to exist, and two shots in the same second share one name.
    /// </summary>
    protected void screenshot()
    {
        GameObject obj = m_controlList[ITEM_SPRITE_NAME_ARRAY[0]].gameObject;
        MeshRenderer render = obj.GetComponent<MeshRenderer>();
        int width = render.material.mainTexture.width;
        int height = render.material.mainTexture.height;

        Texture2D myTexture = new Texture2D(width, (int)height, TextureFormat.ARGB32, false);
        RenderTexture.active = (RenderTexture)render.material.mainTexture;
        myTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        RenderTexture.active = null;

        byte[] bytes;
        bytes = myTexture.EncodeToPNG();

        string strDate = System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
        string fileName = Application.dataPath + "/" + ".." + "/screenshot/" + "Img" + strDate + ".png";
        System.IO.File.WriteAllBytes(fileName, bytes);
    }

    // delegate event
    private void on_start_button_clicked(NGUIExtraControl sender)
    {
        // The centered (iPos 2) item of each camp is the pick.
        itemControlInfo itemInfo1 = getSelectItemInfo(1);
        itemControlInfo itemInfo2 = getSelectItemInfo(2);

        if (itemInfo1 == null || itemInfo2 == null)
        {
            return;
        }

        // An empty or dead pick on either side silently blocks the start.
        if (itemInfo1.battleGeneral == null || itemInfo1.battleGeneral.death)
        {
            return;
        }

        if (itemInfo2.battleGeneral == null || itemInfo2.battleGeneral.death)
        {
            return;
        }

        // iIndex is the general's original slot, not its current carousel position.
        BattleManager.Instance.selectGeneralIndex(itemInfo1.iIndex, true);
        BattleManager.Instance.selectGeneralIndex(itemInfo2.iIndex, false);

        m_bStartBattle = true;
    }

    private void on_itme1_1_clicked(NGUIExtraControl sender)
    {
        // False after a swipe within the same touch, so a swipe does not also count as a click.
        if (m_bResponseClickGeneral == false)
        {
            return;
        }

        if (!m_ItemInfoList[1].ContainsKey(sender.name))
        {
            return;
        }

        if (m_ItemInfoList[1][sender.name].battleGeneral == null)
        {
            return;
        }

        itemControlInfo itemInfo = (itemControlInfo)m_ItemInfoList[1][sender.name];
        // false requests the 0.3 second animated rotation.
        SelectGeneral(itemInfo, 1, false);
    }

    private void on_itme1_2_clicked(NGUIExtraControl sender)
    {
        if (m_bResponseClickGeneral == false)
        {
            return;
        }

        if (!m_ItemInfoList[1].ContainsKey(sender.name))
        {
            return;
        }

        if (m_ItemInfoList[1][sender.name].battleGeneral == null)
        {
            return;
        }

        itemControlInfo itemInfo = m_ItemInfoList[1][sender.name];
        if (itemInfo.battleGeneral == null)
        {
            return;
        }

        SelectGeneral(itemInfo, 1, false);
    }

    private void on_itme1_3_clicked(NGUIExtraControl sender)
    {
        if (m_bResponseClickGeneral == false)
        {
            return;
        }

        if (!m_ItemInfoList[1].ContainsKey(sender.name))
        {
            return;
        }

        if (m_ItemInfoList[1][sender.name].battleGeneral == null)
        {
            return;
        }

        itemControlInfo itemInfo = m_ItemInfoList[1][sender.name];
        if (itemInfo.battleGeneral == null)
        {
            return;
        }

        SelectGeneral(itemInfo, 1, false);
    }

    private void on_itme2_1_clicked(NGUIExtraControl sender)
    {
    }

    private void on_itme2_2_clicked(NGUIExtraControl sender)
    {
    }

    private void on_itme2_3_clicked(NGUIExtraControl sender)
    {
    }

    /// <summary>
    /// Centers the initial picks with no animation. The enemy choice uses hp and death state, and
    /// the own choice keeps BattleManager's selection unless that general is dead.
    /// </summary>
    protected void updateSelected()
    {
        BattleGeneral general = BattleManager.Instance.getSelectedGeneral(false);
        if (general != null)
        {
            // The loops below reassign iIndex on every pass, so the enemy pick comes from hp and
            // death state alone.
            int iIndex = BattleManager.Instance.getSelectedIndex(false) - 1;
            bool bHasMaxHeroHp = false;
            bool bHaveSurvivalHero = false;

            // First enemy by slot at full hp.
            for (int i = 0; i < ENEMY_ITEM_NUMBER; i++)
            {
                iIndex = i;
                general = BattleManager.Instance.getEnemyGeneralByIndex(i + 1);
                if (general != null && general.hp == general.maxHp)
                {
                    bHasMaxHeroHp = true;
                    break;
                }
            }

            if (bHasMaxHeroHp == false)
            {
                // Fallback: first living enemy by slot. If neither loop finds one, nothing is
                // centered.
                for (int i = 0; i < ENEMY_ITEM_NUMBER; i++)
                {
                    iIndex = i;
                    general = BattleManager.Instance.getEnemyGeneralByIndex(i + 1);
                    if (general != null && general.death == false)
                    {
                        bHaveSurvivalHero = true;
                        break;
                    }
                }
            }

            if (bHasMaxHeroHp == true || bHaveSurvivalHero == true)
            {
                // Enemy sprite names follow the own ones. Example: the full-hp enemy in slot 3
                // gives iIndex 2 and itemSprite2_3, which SelectGeneral rotates into the center.
                string itemName = ITEM_SPRITE_NAME_ARRAY[SELF_ITEM_NUMBER + iIndex];
                itemControlInfo itemInfo = m_ItemInfoList[2][itemName];
                SelectGeneral(itemInfo, 2, true);
            }
        }

        general = BattleManager.Instance.getSelectedGeneral(true);
        if (general != null)
        {
            int iIndex = BattleManager.Instance.getSelectedIndex(true) - 1;
            if (general.death == true)
            {
                // If every own general is dead, iIndex ends at 2 and slot 3 is centered anyway.
                for (int i = 0; i < SELF_ITEM_NUMBER; i++)
                {
                    iIndex = i;
                    general = BattleManager.Instance.getSelfGeneralByIndex(i + 1);
                    if (general != null && general.death == false)
                    {
                        break;
                    }
                }
            }
            string itemName = ITEM_SPRITE_NAME_ARRAY[iIndex];
            itemControlInfo itemInfo = m_ItemInfoList[1][itemName];
            // One rotation step is enough because updateGeneralAttr left each iPos equal to its
            // slot, so any slot is either center or next to it. An item already centered returns
            // with no change.
            SelectGeneral(itemInfo, 1, true);
        }
    }

    /// <summary>
    /// Returns the centered item of a camp, or null if none sits at iPos 2.
    /// </summary>
    protected itemControlInfo getSelectItemInfo(uint iCamp)
    {
        Dictionary<string, itemControlInfo> itemInfoList = m_ItemInfoList[iCamp];
        if (itemInfoList == null)
        {
            return null;
        }

        itemControlInfo itemInfo = null;
        foreach (var pair in itemInfoList)
        {
            itemInfo = pair.Value;
            if (itemInfo.iPos == 2)
            {
                return itemInfo;
            }
        }

        return null;
    }

    /// <summary>
    /// Same search as getSelectItemInfo, but returns the sprite name.
    /// </summary>
    protected string getSelectItemName(uint iCamp)
    {
        Dictionary<string, itemControlInfo> itemInfoList = m_ItemInfoList[iCamp];
        if (itemInfoList == null)
        {
            return null;
        }

        itemControlInfo itemInfo = null;
        foreach (var pair in itemInfoList)
        {
            itemInfo = pair.Value;
            if (itemInfo.iPos == 2)
            {
                return pair.Key;
            }
        }

        return null;
    }

    /// <summary>
    /// Rotates every item of the camp by one slot so that the given item (at slot 1 or 3) lands in
    /// slot 2. It then re-tweens each item to its new home, raises the center's draw depth and
    /// refreshes shaders and the soldier and formation panel.
    /// </summary>
    protected void SelectGeneral(itemControlInfo itemInfo, uint iCamp, bool immediate)
    {
        Dictionary<int, itemInitPos> itemPosList = m_ItemPosList[iCamp];
        Dictionary<string, itemControlInfo> itemInfoList = m_ItemInfoList[iCamp];
        if (itemPosList == null || itemInfoList == null)
        {
            return;
        }

        int iChange = 0;
        // Already centered: no sound, no movement, no refresh.
        if (itemInfo.iPos == 2)
        {
            return;
        }
        else if (itemInfo.iPos > 2)
        {
            // Example: a click on slot 1 gives +1, so items at 1, 2, 3 move to 2, 3, and 4, which
            // wraps to 1.
            iChange = -1;
        }
        else if (itemInfo.iPos < 2)
        {
            iChange = 1;
        }

        AudioManager.Instance.PlaySound("UI_switch_hero");

        itemInitPos itemPos = null;
        itemControlInfo itemInfoTemp = null;
        foreach (var pair in itemInfoList)
        {
            itemInfoTemp = pair.Value;
            itemInfoTemp.iPos += iChange;

            // The wrap keeps every iPos within 1..3, the only keys in m_ItemPosList.
            if (itemInfoTemp.iPos < 1)
            {
                itemInfoTemp.iPos = 3;
            }
            if (itemInfoTemp.iPos > 3)
            {
                itemInfoTemp.iPos = 1;
            }

            // Empty slots rotate too; their inactive objects still take the new home.
            itemPos = itemPosList[itemInfoTemp.iPos];
            if (immediate == true)
            {
                ItemTweenAnim(m_controlList[pair.Key].gameObject, itemPos.position, itemPos.scale, 0.001f, 0.0f, UITweener.Style.Once);
            }
            else
            {
                ItemTweenAnim(m_controlList[pair.Key].gameObject, itemPos.position, itemPos.scale, 0.3f, 0.0f, UITweener.Style.Once);
            }

            NGUICustomSprite customSprite = (NGUICustomSprite)m_controlList[pair.Key].GetComponent<NGUICustomSprite>();
            if (customSprite != null)
            {
                // Depth 2 draws the centered sprite above the side ones.
                if (itemInfoTemp.iPos == 2)
                {
                    customSprite.depth = 2;
                }
                else
                {
                    customSprite.depth = 1;
                }
            }
        }

        // The center changed, so shaders, star panels and the matchup panel are refreshed.
        updateItemRenderState();
        updateSoldierFormationAttr();
    }

    /// <summary>
    /// Tweens an item's local position and scale from where it is now to the target. A missing
    /// TweenPosition or TweenScale is simply skipped.
    /// </summary>
    protected void ItemTweenAnim(GameObject item, Vector3 pos, Vector3 scale, float time, float delay, UITweener.Style style)
    {
        TweenPosition tweenPosition = item.GetComponent<TweenPosition>();
        if (tweenPosition != null)
        {
            // Starting from the current transform lets an interrupted tween continue from where
            // the item stands.
            tweenPosition.from = item.transform.localPosition;
            tweenPosition.to = pos;
            tweenPosition.delay = delay;
            tweenPosition.duration = time;
            tweenPosition.style = style;
            tweenPosition.Reset();
            // Durations up to 0.001 sample the end at once and disable the tween, giving an
            // instant snap.
            if (time <= 0.001f)
            {
                tweenPosition.Sample(1.0f, true);
                tweenPosition.enabled = false;
            }
            else
            {
                tweenPosition.Play(true);
            }
        }

        TweenScale tweenScale = item.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.from = item.transform.localScale;
            tweenScale.to = scale;
            tweenScale.delay = delay;
            tweenScale.duration = time;
            tweenScale.style = style;
            tweenScale.Reset();
            if (time <= 0.001f)
            {
                tweenScale.Sample(1.0f, true);
                tweenScale.enabled = false;
            }
            else
            {
                tweenScale.Play(true);
            }
        }
    }

    protected void ItemTweenAnimEnd(TweenPosition tweenerPos)
    {

    }

    /// <summary>
    /// Slides each item from 512 units outside its side to its current slot with iTween. It relies
    /// on m_ItemInfoList having been filled by updateGeneralAttr; otherwise getItemObjectByPos
    /// returns null and the transform access throws.
    /// </summary>
    public void MoveInGeneral()
    {
        GameObject itemGameObject = null;
        Vector3 realPos = new Vector3();
        Vector3 initPos = new Vector3();

        for (int i = 0; i < MAX_ITEM_NUMBER; i++)
        {
            int iTime = i;
            float fItemdelay = 0.1f;

            if (i < SELF_ITEM_NUMBER)
            {
                // The item is found by its current iPos, so it flies to the slot it now occupies
                // even after a rotation.
                itemGameObject = getItemObjectByPos(iTime + 1, 1);
                realPos = m_ItemPosList[1][iTime + 1].position;
                initPos = realPos - new Vector3(512.0f, 0.0f, 0.0f);
            }
            else
            {
                iTime = i - SELF_ITEM_NUMBER;
                itemGameObject = getItemObjectByPos(iTime + 1, 2);
                realPos = m_ItemPosList[2][iTime + 1].position;
                initPos = realPos + new Vector3(512.0f, 0.0f, 0.0f);
            }

            // Delays: slot 2 at 0.1, slot 1 at 0.22, slot 3 at 0.34 seconds, so the center arrives
            // first.
            if (iTime == 0)
            {
                fItemdelay = fItemdelay + 0.12f;
            }

            if (iTime == 2)
            {
                fItemdelay = fItemdelay + 0.24f;
            }

            // The item is moved to the start point first so it is not seen at home before the
            // delayed move begins.
            itemGameObject.transform.localPosition = initPos;
            iTween.MoveTo(itemGameObject, iTween.Hash("position", realPos, "time", 0.3f, "delay", fItemdelay,
                                                      "isLocal", true, "easetype", iTween.EaseType.easeInOutQuad));
        }
    }

    protected void updateGeneralAttr()
    {
        // Clears all three camps, including 0, before rebuilding.
        for (uint iClear = 0; iClear < 3; iClear++)
        {
            m_ItemInfoList[iClear].Clear();
        }

        GameObject itemGameObject = null;
        SoldierInfo soldierInfo = null;

        BattleGeneral battleGeneral = null;
        uint iCamp = 0;
        for (int i = 0; i < MAX_ITEM_NUMBER; i++)
        {
            int iTime = i;

            if (i < SELF_ITEM_NUMBER)
            {
                iCamp = 1;
                battleGeneral = BattleManager.Instance.getSelfGeneralByIndex(iTime + 1);
            }
            else
            {
                iTime = i - 3;
                iCamp = 2;
                battleGeneral = BattleManager.Instance.getEnemyGeneralByIndex(iTime + 1);
            }
            // Both iPos and iIndex become the slot number, which discards any rotation without
            // moving the objects.
            m_ItemInfoList[iCamp][ITEM_SPRITE_NAME_ARRAY[i]] = new itemControlInfo(iTime + 1, iTime + 1, battleGeneral);

            if (battleGeneral == null)
            {
                // An empty slot keeps its entry but hides its whole sprite hierarchy.
                m_controlList[ITEM_SPRITE_NAME_ARRAY[i]].gameObject.SetActiveRecursively(false);
            }
            else
            {
                m_controlList[ITEM_SPRITE_NAME_ARRAY[i]].gameObject.SetActiveRecursively(true);
                soldierInfo = GameConfig.Instance.GetSoldierInfo(battleGeneral.corps.id);

                // The general goes to the ReadyGeneralItem on the npcItem object at the same
                // index, which refreshes its own display.
                itemGameObject = m_controlList[ITEM_NAME_ARRAY[i]].gameObject;
                ReadyGeneralItem generalItem = itemGameObject.GetComponent<ReadyGeneralItem>();
                generalItem.general = battleGeneral;
                generalItem.updateInfo();
            }
        }
    }

    /// <summary>
    /// Fills the soldier and formation matchup panel for the two centered generals, or hides it
    /// when CheckManager says not to show it.
    /// </summary>
    protected void updateSoldierFormationAttr()
    {
        itemControlInfo itemSelfInfo = getSelectItemInfo(1);
        itemControlInfo itemEnemyInfo = getSelectItemInfo(2);

        if (itemSelfInfo == null || itemEnemyInfo == null)
        {
            return;
        }

        if (itemSelfInfo.battleGeneral == null || itemEnemyInfo.battleGeneral == null)
        {
            return;
        }

        BattleGeneral self = itemSelfInfo.battleGeneral;
        BattleGeneral enemy = itemEnemyInfo.battleGeneral;
        if (self == null || enemy == null)
        {
            return;
        }

        GameObject soldierFormationPanelObject = m_controlList[STR_SOLDIER_FORMATION].gameObject;
        if (soldierFormationPanelObject != null)
        {
            // When hidden, the soldier and formation items are left as they were.
            if (CheckManager.Instance.checkShowSoldierFormationAttr() == false)
            {
                soldierFormationPanelObject.SetActiveRecursively(false);
                return;
            }
            else
            {
                soldierFormationPanelObject.SetActiveRecursively(true);
                TutorialManager.Instance.checkSoldierFormationGuide();
            }
        }

        ReadySoldierItem soldier_1 = m_controlList[STR_SOLDIER_1].GetComponent<ReadySoldierItem>();
        ReadySoldierItem soldier_2 = m_controlList[STR_SOLDIER_2].GetComponent<ReadySoldierItem>();
        ReadyFormationItem formation_1 = m_controlList[STR_FORMATION_1].GetComponent<ReadyFormationItem>();
        ReadyFormationItem formation_2 = m_controlList[STR_FORMATION_2].GetComponent<ReadyFormationItem>();

        // The items are mirrored: the first gets own versus enemy, the second enemy versus own.
        soldier_1.setCorps(self.corps, enemy.corps);
        soldier_1.updateInfo();
        soldier_2.setCorps(enemy.corps, self.corps);
        soldier_2.updateInfo();
        formation_1.setFormation(self.formations, enemy.formations);
        formation_1.updateInfo();
        formation_2.setFormation(enemy.formations, self.formations);
        formation_2.updateInfo();
    }

    /// <summary>
    /// Sets each item's shader, death state and star panel from its general and slot.
    /// </summary>
    protected void updateItemRenderState()
    {
        GameObject itemGameObject = null;
        GameObject itemSpriteObject = null;
        itemControlInfo itemInfo = null;

        uint iCamp = 0;
        for (int i = 0; i < MAX_ITEM_NUMBER; i++)
        {
            int iTime = i;
            if (i < SELF_ITEM_NUMBER)
            {
                iCamp = 1;
            }
            else
            {
                iTime = i - SELF_ITEM_NUMBER;
                iCamp = 2;
            }

            itemGameObject = m_controlList[ITEM_NAME_ARRAY[i]].gameObject;
            itemInfo = m_ItemInfoList[iCamp][ITEM_SPRITE_NAME_ARRAY[i]];
            itemSpriteObject = m_controlList[ITEM_SPRITE_NAME_ARRAY[i]].gameObject;
            MeshRenderer render = itemSpriteObject.GetComponent<MeshRenderer>();

            // Renderer.material returns a per-renderer material instance; DontSave keeps that
            // instance out of saved scenes.
            render.material.shader.hideFlags = HideFlags.None;
            render.material.hideFlags = HideFlags.DontSave;

            // The color is reset to white for every item, including empty slots, before the empty
            // ones are skipped.
            render.material.color = Color.white;

            if (itemInfo.battleGeneral == null)
            {
                continue;
            }

            ReadyGeneralItem generalItem = itemGameObject.GetComponent<ReadyGeneralItem>();
            generalItem.setDeath(itemInfo.battleGeneral.death);
            generalItem.showStarPanel(itemInfo.iPos == 2 ? true : false);

            // Death takes priority, so a dead centered general still gets Disable_LerpShader.
            if (itemInfo.battleGeneral.death)
            {
                render.material.shader = Disable_LerpShader;
            }
            else if (itemInfo.iPos == 2)
            {
                render.material.shader = Enable_TransColorShader;
            }
            else
            {
                render.material.shader = Black_BlendShader;
            }
        }
    }

    /// <summary>
    /// Gives each general's item camera a 512 by 512 render texture, shows it on the matching
    /// sprite and sizes that sprite.
    /// </summary>
    protected void createRenderTexture()
    {
        int _clientWidth = 512;
        int _clientHeight = 512;
        Camera camera = null;
        GameObject item_GameObject = null;
        GameObject itemSprite_GameObject = null;

        for (int i = 0; i < MAX_ITEM_NUMBER; i++)
        {
            item_GameObject = m_controlList[ITEM_NAME_ARRAY[i]].gameObject;
            itemSprite_GameObject = m_controlList[ITEM_SPRITE_NAME_ARRAY[i]].gameObject;

            // A ReadyGeneralItem must be present on each npcItem. With no itemCamera, the sprite
            // keeps its scene texture and scale.
            camera = item_GameObject.GetComponent<ReadyGeneralItem>().itemCamera;
            if (camera != null)
            {
                RenderTexture renderTexture = new RenderTexture(_clientWidth, _clientHeight, 8, RenderTextureFormat.Default);
                renderTexture.filterMode = FilterMode.Trilinear;

                camera.targetTexture = renderTexture;
                camera.pixelRect = new Rect(0, 0, _clientWidth, _clientHeight);
                // Square target, so the aspect is 1.
                camera.aspect = (float)_clientWidth / (float)_clientHeight;

                itemSprite_GameObject.GetComponent<MeshRenderer>().material.mainTexture = renderTexture;
                itemSprite_GameObject.GetComponent<MeshRenderer>().material.color = Color.white;

                Vector3 scale = new Vector3(_clientWidth, _clientHeight, 1);
                // True only for i = 1 and 4, the middle slot of each camp: scale 614.4. The side
                // slots get 409.6.
                if ((i + 1) % 3 == 2)
                {
                    scale.x *= 1.2f;
                    scale.y *= 1.2f;
                }
                else
                {
                    scale.x *= 0.8f;
                    scale.y *= 0.8f;
                }
                itemSprite_GameObject.transform.localScale = scale;
            }
        }
    }

    public void updateRenderShader(bool bReset)
    {
        // false gives Child_AlphaShader with DontSave; true gives Enable_TransColorShader with no
        // hide flags.
        Shader targetShader = Child_AlphaShader;
        HideFlags flags = HideFlags.DontSave;
        if (bReset == true)
        {
            targetShader = Enable_TransColorShader;
            flags = HideFlags.None;
        }
        for (int i = 0; i < ITEM_NAME_ARRAY.Length; i++)
        {
            if (m_controlList.ContainsKey(ITEM_NAME_ARRAY[i]) == false)
            {
                continue;
            }
            // Unity's == null also holds for destroyed objects, so destroyed entries are skipped.
            if (m_controlList[ITEM_NAME_ARRAY[i]] == null)
            {
                continue;
            }

            GameObject itemObject = m_controlList[ITEM_NAME_ARRAY[i]].gameObject;
            if (itemObject != null)
            {
                ReadyGeneralItem generalItem = itemObject.GetComponent<ReadyGeneralItem>();
                generalItem.updateRenderShader(targetShader, flags);
            }
        }
    }

    public void OnClick_Back()
    {
        // Returns to the scene that matches the battle mode. Modes not listed here load nothing.
        if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Challenge)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Challenge, SceneEffect.SceneEffect_FadeInOut_Black);
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Runaway)
        {
            // The activity type is set on ActivityManager before loading the Activity scene, which
            // both activity modes share.
            ActivityManager.Instance.setActivityType(ActivityType.Activity_Runaway);
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black);
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Ikkitousen)
        {
            ActivityManager.Instance.setActivityType(ActivityType.Activity_Ikkitousen);
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black);
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_PVE)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_SelectMap, SceneEffect.SceneEffect_FadeInOut_Black);
        }
    }

    const int MAX_GENERAL_NUM = 3;
    const int SELECT_INDEX = 2;

    /// <summary>
    /// These strings are keys into m_controlList and must equal the child GameObject names.
    /// </summary>
    const string STR_ITEMS_LEFT = "left_items";
    const string STR_ITEMS_RIGHT = "right_items";

    const string STR_ITEM_SPRITE1_1 = "itemSprite1_1";
    const string STR_ITEM_SPRITE1_2 = "itemSprite1_2";
    const string STR_ITEM_SPRITE1_3 = "itemSprite1_3";

    const string STR_ITEM_SPRITE2_1 = "itemSprite2_1";
    const string STR_ITEM_SPRITE2_2 = "itemSprite2_2";
    const string STR_ITEM_SPRITE2_3 = "itemSprite2_3";

    const string STR_ITEM1_1 = "npcItem1_1";
    const string STR_ITEM1_2 = "npcItem1_2";
    const string STR_ITEM1_3 = "npcItem1_3";

    const string STR_ITEM2_1 = "npcItem2_1";
    const string STR_ITEM2_2 = "npcItem2_2";
    const string STR_ITEM2_3 = "npcItem2_3";

    const string STR_START_BUTTON = "startBattle_Button";

    const string STR_SOLDIER_FORMATION = "soldierFormation";

    const string STR_SOLDIER_1 = "soldier_1";
    const string STR_SOLDIER_2 = "soldier_2";
    const string STR_FORMATION_1 = "formation_1";
    const string STR_FORMATION_2 = "formation_2";
}
