/*
 * Draws the battle map in miniature. Each tracked MovableObject gets a sprite on the minimap
 * background, and every frame that sprite is moved and re-skinned from the object's world position
 * and camp, while a line box follows the camera horizontally. _start must run first: it reads the
 * background sprite's rectangle and the stage's map range and derives the scale rates that
 * updatePos, updateLineBox and the click handler use. Pressing the background converts the pointer
 * back into clamped map coordinates and moves the battle camera there. Awake registers this
 * instance as InterfaceManager's miniMapUI.
 */
using GameUtility;
using System.Collections.Generic;
using UnityEngine;

public class MiniMapUI : BaseUI
{
    private const string STR_MINIMAP_BG = "miniMap_bg";
    private const string STR_LINE_BOX = "LineBox";

    public UIAtlas uiAtlas;

    private Dictionary<string, NGUIExtraControl> m_controlList;
    /// <summary>
    /// The map's extent in world coordinates, taken from the stage.
    /// </summary>
    private MapStage.RangePos m_realRange;
    /// <summary>
    /// The drawable area on the background sprite: its outer rectangle shrunk by m_iBoundSize on
    /// each side.
    /// </summary>
    private MapStage.RangePos m_mapRange;
    private Camera m_uiCamera = null;
    /// <summary>
    /// Tracked objects, each with exactly one minimap sprite.
    /// </summary>
    private Dictionary<MovableObject, UISprite> m_objList;
    private int m_iBoundSize = 4;

    /// <summary>
    /// Minimap units per world unit; both stay 1 until _start computes them.
    /// </summary>
    private float m_fWidthRate = 1.0f;
    private float m_fHeightRate = 1.0f;

    public MiniMapUI()
        : base()
    {
        
    }

    /** 父类函数列表 */
    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] children = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl widget in children)
        {
            m_controlList[widget.name] = widget;
        }

        // Presses on the background reach on_map_clicked for both the press and the release.
        m_controlList[STR_MINIMAP_BG].pressEvents.Add(on_map_clicked);

        m_objList = new Dictionary<MovableObject, UISprite>();
        InterfaceManager.Instance.miniMapUI = this;
    }

    public override void Start()
    {
        base.Start();
        Show();
    }

    public override void Update()
    {
        // Each tracked object's sprite is moved and its camp sprite re-chosen every frame.
        if (m_objList != null)
        {
            UISprite sprite = null;
            MovableObject obj = null;

            foreach (KeyValuePair<MovableObject, UISprite> pair in m_objList)
            {
                obj = pair.Key;
                sprite = pair.Value;

                updatePos(obj, sprite);
                updateObjSprite(obj, sprite);
            }
        }

        updateLineBox();
    }

    /// <summary>
    /// Forgets all tracked objects without destroying their sprites, then deactivates this UI. The
    /// sprites are its children, so they are hidden with it.
    /// </summary>
    public void _startUIFadeOut()
    {
        clearAllObj(false);
        NGUITools.SetActive(gameObject, false);
    }

    public void _start()
    {
        m_uiCamera = Util.gameMain.uiCamera.GetComponent<Camera>();

        UISprite mapSprite = m_controlList[STR_MINIMAP_BG].GetComponent<UISprite>();
        m_mapRange = new MapStage.RangePos();
        // Example: an outer rect from 0 to 200 with a bound of 4 gives a drawable x range of 4 to
        // 196.
        m_mapRange.x1 = (int)mapSprite.sprite.outer.xMin + m_iBoundSize;
        m_mapRange.y1 = (int)mapSprite.sprite.outer.yMin + m_iBoundSize;
        m_mapRange.x2 = (int)mapSprite.sprite.outer.xMax - m_iBoundSize;
        m_mapRange.y2 = (int)mapSprite.sprite.outer.yMax - m_iBoundSize;

        MapStage map = SceneManager.Instance.getMapStage();
        m_realRange = map.getMapRange();

        // Example: a drawable width of 192 over a world width of 384 gives a width rate of 0.5.
        m_fWidthRate = (float)(m_mapRange.x2 - m_mapRange.x1) / (float)(m_realRange.x2 - m_realRange.x1);
        m_fHeightRate = (float)(m_mapRange.y2 - m_mapRange.y1) / (float)(m_realRange.y2 - m_realRange.y1);
    }

    public void updatePos(MovableObject obj, UISprite sprite)
    {
        float fx = (int)obj.getPositionX();
        float fz = (int)obj.getPositionZ();

        // World coordinates are first truncated to whole units. X becomes an offset from the map's
        // centre: with x1 = 0, rate 0.5 and drawable width 192, x = 192 gives 96 - 96 = 0. Z is
        // flipped so larger Z sits lower: with y1 = 0, rate 0.5 and drawable height 192, z = 40
        // gives 192 - 20 + 15 = 187.
        float fRealX = (fx - m_realRange.x1) * m_fWidthRate;
        float fRealZ = (fz - m_realRange.y1) * m_fHeightRate;
        fRealX -= (m_mapRange.x2 - m_mapRange.x1) / 2;
        fRealZ = m_mapRange.y2 - m_mapRange.y1 - fRealZ + 15;

        sprite.transform.localPosition = new Vector3(fRealX, fRealZ, 0.0f);
    }

    public void updateLineBox()
    {
        Vector3 cameraPos = CameraControl.Instance.getCameraLocalPosition();

        MapStage map = SceneManager.Instance.getMapStage();
        Vector3 viewPos = map.worldPos2MapPos(cameraPos);

        float fItemX = (int)viewPos.x;
        float fItemZ = (int)viewPos.z;

        float fRealX = (fItemX - m_realRange.x1) * m_fWidthRate;
        // Only X follows the camera; the box keeps its current Y and Z.
        fRealX -= (m_mapRange.x2 - m_mapRange.x1) / 2 + 26;//去横向偏移

        GameObject obj = m_controlList[STR_LINE_BOX].gameObject;
        if (obj != null)
        {
            float fPos1 = obj.transform.localPosition.y;
            float fPos2 = obj.transform.localPosition.z;
            obj.transform.localPosition = new Vector3(fRealX, fPos1, fPos2);
        }
    }

    public void updateObjSprite(MovableObject obj, UISprite sprite)
    {
        // Camp 1 gets sprite m, and any other camp gets m1.
        if (obj.getCamp() == 1)
        {
            sprite.spriteName = "m";
        }
        else
        {
            sprite.spriteName = "m1";
        }
    }

    public void addObj(MovableObject obj)
    {
        // Adding an object that is already tracked does nothing.
        if (m_objList.ContainsKey(obj))
            return;

        GameObject go = base.gameObject;
        // The sprite is a new child widget of this UI drawn from uiAtlas. Generals are drawn at
        // twice the scale of other objects.
        UISprite sprite = NGUITools.AddWidget<UISprite>(go);

        sprite.pivot = UIWidget.Pivot.Center;
        sprite.atlas = uiAtlas;
        sprite.depth = 1;
        updateObjSprite(obj, sprite);

        if (obj.isGeneral())
        {
            sprite.gameObject.transform.localScale = new Vector3(6.0f, 6.0f, 1.0f);
        }
        else
        {
            sprite.gameObject.transform.localScale = new Vector3(3.0f, 3.0f, 1.0f);
        }
        
        updatePos(obj, sprite);
        m_objList[obj] = sprite;
    }

    public void removeObj(MovableObject obj)
    {
        if (!m_objList.ContainsKey(obj))
            return;

        // Destroys the sprite and stops tracking the object. Objects that are not tracked are
        // ignored.
        UISprite sprite = m_objList[obj];

        DestroyObject(sprite.gameObject);
        m_objList.Remove(obj);
    }

    /// <summary>
    /// With bDestory false the sprites stay in the scene but are no longer updated.
    /// </summary>
    public void clearAllObj(bool bDestory)
    {
        UISprite sprite = null;

        foreach (KeyValuePair<MovableObject, UISprite> pair in m_objList)
        {
            sprite = pair.Value;

            if (bDestory)
            {
                DestroyObject(sprite.gameObject);
            }
        }

        m_objList.Clear();
    }

    void on_map_clicked(NGUIExtraControl sender, bool isDown)
    {
        // Acts only on the press, not the release, and only while BattleManager allows operations.
        if (!isDown)
            return;

        if (!BattleManager.Instance.isCanOperator())
        {
            return;
        }

        float fScreenX = Input.mousePosition.x;
        float fScreenY = Input.mousePosition.y;

        //安卓和iOS有多点触摸
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {

            // On Android and iOS, the first touch's position replaces the mouse position whenever
            // a touch exists.
            if (Input.touchCount > 0)
            {
                fScreenX = Input.GetTouch(0).position.x;
                fScreenY = Input.GetTouch(0).position.y;
            }
        }

        GameObject sprite = m_controlList[STR_MINIMAP_BG].gameObject;

        // The background's screen position is shifted left by half the drawable width and up by
        // half its height. The one ratio, fUILayerWidthRatio, scales both axes.
        Vector3 point = m_uiCamera.WorldToScreenPoint(sprite.transform.position);

        Rect rect = m_uiCamera.pixelRect;
        float fUILayerWidthRatio = rect.width/960;

        point.x -= (m_mapRange.x2 - m_mapRange.x1) / 2 * fUILayerWidthRatio;
        point.y += (m_mapRange.y2 - m_mapRange.y1) / 2 * fUILayerWidthRatio;

        float fXOffset = fScreenX - point.x; 
        // The Y offset is measured downward from the shifted point, matching the flipped Z in
        // updatePos.
        float fYOffset = point.y - fScreenY;

        // Steps are screen pixels per world unit. Example: drawable width 192, ratio 1 and world
        // width 384 give a step of 0.5, so a click 30 px right of the shifted point maps to x1 +
        // 60.
        float fXStep = (m_mapRange.x2 - m_mapRange.x1) * fUILayerWidthRatio / (m_realRange.x2 - m_realRange.x1);
        float fYStep = (m_mapRange.y2 - m_mapRange.y1) * fUILayerWidthRatio / (m_realRange.y2 - m_realRange.y1);

        float fXReal = fXOffset / fXStep + m_realRange.x1;
        float fYReal = fYOffset / fYStep + m_realRange.y1;

        // The result is clamped to the world map range, so clicks near the border still target a
        // position inside the map.
        if (fXReal < m_realRange.x1)
            fXReal = m_realRange.x1;

        if (fXReal > m_realRange.x2)
            fXReal = m_realRange.x2;

        if (fYReal < m_realRange.y1)
            fYReal = m_realRange.y1;

        if (fYReal > m_realRange.y2)
            fYReal = m_realRange.y2;

        BattleManager.Instance.CameraGotoMapPos(fXReal, fYReal);
    }

}
