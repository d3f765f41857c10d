/*
 * A Unity NGUI screen that shows one selected general and lets the player manage its three
 * equipment slots, up to three skills, its current corps, its formation and its assist general.
 * Awake indexes every NGUIExtraControl child by name, builds per-frame lookup tables from the
 * control enums, sets the side panels sliding in and wires the slot icons to click handlers.
 * Selecting a general, from the list control or a restored uid in Start, fills the general frame;
 * clicking a slot swaps the visible sub-frame through changeUI and pushes data into that frame's
 * component. Upgrade requests go out through NetMsg behind NetworkManager.sendLock, and the
 * matching OnRecv*Ntf handlers release the lock, apply the result and play the level-up effects,
 * which Update polls to completion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

#region UI 界面 property ui
public class PropertyUI : BaseUI
{
    /// <summary>
    /// Each StringValue is the name of a child object under general_frame; InitFrameControlList
    /// registers those children, and later code fetches them by passing StringEnum.GetStringValue
    /// of a member as the inner key.
    /// </summary>
    private enum GENERAL_UI_CONTROL
    {
        [StringValue("Recruit_Button")]
        STR_GENERAL_RECRUIT_BUTTON,
        [StringValue("Enter_Button")]
        STR_GENERAL_ENTER_BUTTON,
        [StringValue("Back_Button")]
        STR_GENERAL_BACK_BUTTON,
    }

    /// <summary>
    /// Children of equip_frame, looked up through m_frameControlList["equip_frame"]; names such as
    /// "Upgrade_Button" repeat in other enums without clashing because each frame has its own inner
    /// table.
    /// </summary>
    private enum EQUIP_UI_CONTROL
    {
        [StringValue("EquipFrame")]
        STR_EQUIP_FRAME,

        [StringValue("Upgrade_Button")]
        STR_EQUIP_UPGRADE_BUTTON,

        [StringValue("Disboard_Button")]
        STR_EQUIP_DISBOARD_BUTTON,
    }
    /// <summary>
    /// Children of skill_frame; updateSkillInfo toggles the learn and upgrade buttons, the cost
    /// group ("consume") and the max-level tip group and its label by these names.
    /// </summary>
    private enum SKILL_UI_CONTROL
    {
        [StringValue("SkillFrame")]
        STR_SKILL_FRAME,

        [StringValue("Learn_Button")]
        STR_SKILL_LEARN_BUTTON,

        [StringValue("Upgrade_Button")]
        STR_SKILL_UPGRADE_BUTTON,

        [StringValue("consume")]
        STR_SKILL_CONSUME_PARENT,

        [StringValue("maxLevel_tip")]
        STR_SKILL_MAXLV_TIP_PARENT,

        [StringValue("labMaxLvText")]
        STR_SKILL_MAXLV_TIP_TEXT,
    }
    /// <summary>
    /// Children of soldier_frame, used by updateCorpsInfo to switch the change and upgrade buttons,
    /// cost group and max-level tip.
    /// </summary>
    private enum SOLDIER_UI_CONTROL
    {
        [StringValue("SoldierFrame")]
        STR_SOLDIER_FRAME,

        [StringValue("Upgrade_Button")]
        STR_SOLDIER_UPGRADE_BUTTON,

        [StringValue("Change_Button")]
        STR_SOLDIER_CHANGE_BUTTON,

        [StringValue("consume")]
        STR_SOLDIER_CONSUME_PARENT,

        [StringValue("maxLevel_tip")]
        STR_SOLDIER_MAXLV_TIP_PARENT,

        [StringValue("labMaxLvText")]
        STR_SOLDIER_MAXLV_TIP_TEXT,
    }
    /// <summary>
    /// Children of formation_frame; updateFormationInfo drives the learn, upgrade and change
    /// buttons plus the cost and max-level tip groups through these names.
    /// </summary>
    private enum FORMATION_UI_CONTROL
    {
        [StringValue("FormationFrame")]
        STR_FORMATION_FRAME,

        [StringValue("Learn_Button")]
        STR_FORMATION_LEARN_BUTTON,

        [StringValue("Upgrade_Button")]
        STR_FORMATION_UPGRADE_BUTTON,

        [StringValue("Change_Button")]
        STR_FORMATION_CHANGE_BUTTON,

        [StringValue("consume")]
        STR_FORMATION_CONSUME_PARENT,

        [StringValue("maxLevel_tip")]
        STR_FORMATION_MAXLV_TIP_PARENT,

        [StringValue("labMaxLvText")]
        STR_FORMATION_MAXLV_TIP_TEXT,

    }
    /// <summary>
    /// Upgrade and rising-star entry objects; Start deactivates them when the tutorial has not
    /// opened the matching system function yet.
    /// </summary>
    public GameObject _objLevelUP;
    public GameObject _objRisingStar;

    /// <summary>
    /// Every NGUIExtraControl under this object keyed by its GameObject name; a later control with
    /// the same name overwrites an earlier one, and indexing a name the prefab lacks throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;
    /// <summary>
    /// Outer key is a frame name such as "equip_frame", inner key is an enum StringValue, so one
    /// button name can exist in several frames.
    /// </summary>
    private Dictionary<string, Dictionary<string, NGUIExtraControl>> m_frameControlList;
    /// <summary>
    /// Tween parameters copied from the left frame's TweenPosition in Awake; setUITweenPostion
    /// reapplies these four values to another frame's tween.
    /// </summary>
    private Vector3 m_uitpFrom = Vector3.zero;
    private Vector3 m_uitpTo = Vector3.zero;
    private float m_uitpDelay = 0;
    private float m_uitpDuration = 0;

    /// <summary>
    /// Name of the frame currently in front; it starts empty so the first changeUI call in Start is
    /// not skipped by the same-name check.
    /// </summary>
    private string m_strCurrentUIName = string.Empty;
    private const string STR_RETURN_BUTTON = "return_Button";
    private const string STR_GENERAL_FRAME_NAME = "general_frame";
    private const string STR_EQUIP_FRAME_NAME = "equip_frame";
    private const string STR_SKILL_FRAME_NAME = "skill_frame";
    private const string STR_SOLDIER_FRAME_NAME = "soldier_frame";
    private const string STR_FORMATION_FRAME_NAME = "formation_frame";
    private const string STR_LEFT_FRAME_NAME = "left_frame";
    private const string STR_RIGHT_FRAME_NAME = "right_frame";
    private const string STR_GENERALLIST_FRAME_NAME = "generallist_frame";

    /// <summary>
    /// Scrollable general list; its selection callback is routed to OnSelectGeneralEvent.
    /// </summary>
    private GeneralListControlUI m_pGeneralListUI;
    /// <summary>
    /// Which sub-UI was loaded before this screen slid out; onMoveToCompleted reads it to reveal
    /// that sub-UI's frames.
    /// </summary>
    private WaitLoadUI m_eWaitLoadUI;

    /// <summary>
    /// Config data of the selected general; most handlers check it and m_selectPlayerGeneral
    /// together, and OnSelectGeneralEvent sets both.
    /// </summary>
    private GeneralInfo m_selectGeneralInfo = null;
    private PlayerGeneral m_selectPlayerGeneral = null;

    /// <summary>
    /// The equipment, skill, corps and formation currently shown in their sub-frames; each is
    /// replaced by the matching click handler or network notice before its update method runs.
    /// </summary>
    private equip_info m_equipInfo = null;
    private skill_info m_skillInfo = null;
    private corps_info m_corpsInfo = null;
    private formation_info m_formationInfo = null;

    /// <summary>
    /// These arrays are parallel and indexed 0 to 2; for the equip arrays slot 0 is the weapon, 1
    /// the mount and 2 the military book, matching _updateEquipList.
    /// </summary>
    private static string[] STR_FRAME_SKILL_FATE_MARK = new string[] { "skill1_fate", "skill2_fate", "skill3_fate" };
    private static string[] STR_FRAME_EQUIP_EMPTY_MARK = new string[] { "equip1_empty", "equip2_empty", "equip3_empty" };
    private static string[] STR_FRAME_EQUIP = new string[] { "equip1", "equip2", "equip3" };
    private static string[] STR_FRAME_SKILL = new string[] { "skill1", "skill2", "skill3" };
    /// <summary>
    /// Slot 0 shows the current corps, slot 1 the current formation and slot 2 the assist general,
    /// as wired to the click handlers in Awake.
    /// </summary>
    private static string[] STR_FRAME_FORMATION_ICON = new string[] { "formation1_icon", "formation2_icon", "formation3_icon" };
    private static string[] STR_FRAME_EQUIP_TIP = new string[] { "equip1_tip", "equip2_tip", "equip3_tip" };
    private static string[] STR_FRAME_SKILL_TIP = new string[] { "skill1_tip", "skill2_tip", "skill3_tip" };
    private static string[] STR_FRAME_FORMATION_TIP = new string[] { "formation1_tip", "formation2_tip", "formation3_tip" };
    /// <summary>
    /// Multiplier applied to the icon's current x and y scale after an icon sprite is set; for
    /// example a scale of 1.0 becomes 0.7.
    /// </summary>
    private const float FRAME_EQUIP_ICON_SCALE = 0.7f;
    private const float FRAME_SKILL_ICON_SCALE = 0.7f;
    private const float FRAME_FORMATION_ICON_SCALE = 0.7f;

    /// <summary>
    /// CURR_PAGE and CURR_SUBPAGE are static so other code can set them before this screen opens;
    /// Start consumes them and resets them to DEFAULT_PAGE and None.
    /// </summary>
    private static General_Page DEFAULT_PAGE = General_Page.General_Equip;
    public static General_Page CURR_PAGE = DEFAULT_PAGE;
    public static General_SubPage CURR_SUBPAGE = General_SubPage.None;

    public UILabel _labSoliderLevel;
    public UILabel _labformationLevel;
    public PageControl _pageControl;
    public GeneralInfoPage _generalInfoPage;
    public GeneralEquipPage _generalEquipPage;
    public GeneralUpgradePage _generalUpgradePage;

    /// <summary>
    /// Builds the lookup tables, prepares the slide-in animations and click wiring; later steps
    /// index m_controlList by name, so the prefab must contain every named control.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        m_frameControlList = new Dictionary<string, Dictionary<string, NGUIExtraControl>>();
        // init control list
        NGUIExtraControl[] controlList = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl control in controlList)
        {
            m_controlList[control.name] = control;

            if (control.name == STR_GENERAL_FRAME_NAME)
            {
                InitFrameControlList<GENERAL_UI_CONTROL>(control);
            }
            else if (control.name == STR_EQUIP_FRAME_NAME)
            {
                InitFrameControlList<EQUIP_UI_CONTROL>(control);
            }
            else if (control.name == STR_SKILL_FRAME_NAME)
            {
                InitFrameControlList<SKILL_UI_CONTROL>(control);
            }
            else if (control.name == STR_SOLDIER_FRAME_NAME)
            {
                InitFrameControlList<SOLDIER_UI_CONTROL>(control);
            }
            else if (control.name == STR_FORMATION_FRAME_NAME)
            {
                InitFrameControlList<FORMATION_UI_CONTROL>(control);
            }
        }

        // Snapshot the left frame's tween for setUITweenPostion, snap it to its start position
        // with Sample(0), stop the tween, then let iTween move it to the tween's end point with
        // the same duration and delay.
        TweenPosition uitp = m_controlList[STR_LEFT_FRAME_NAME].GetComponent<TweenPosition>();
        if(uitp != null)
        {
            m_uitpDelay = uitp.delay;
            m_uitpDuration = uitp.duration;
            m_uitpFrom = uitp.from;
            m_uitpTo = uitp.to;
            uitp.Sample(0.0f, false);
            uitp.Reset();
            uitp.enabled = false;
            Vector3 updatePos = uitp.to;
            iTween.MoveTo(uitp.gameObject, iTween.Hash("position", updatePos, "time", uitp.duration, "delay", uitp.delay, "isLocal", true));
        }
        // The right frame and general list get the same start-then-iTween treatment, without
        // storing their parameters.
        uitp = m_controlList[STR_RIGHT_FRAME_NAME].GetComponent<TweenPosition>();
        if(uitp != null)
        {
            uitp.Sample(0.0f, false);
            uitp.Reset();
            uitp.enabled = false;
            Vector3 updatePos = uitp.to;
            iTween.MoveTo(uitp.gameObject, iTween.Hash("position", updatePos, "time", uitp.duration, "delay", uitp.delay, "isLocal", true));
        }
        uitp = m_controlList[STR_GENERALLIST_FRAME_NAME].GetComponent<TweenPosition>();
        if (uitp != null)
        {
            uitp.Sample(0.0f, false);
            uitp.Reset();
            uitp.enabled = false;
            Vector3 updatePos = uitp.to;
            iTween.MoveTo(uitp.gameObject, iTween.Hash("position", updatePos, "time", uitp.duration, "delay", uitp.delay, "isLocal", true));
        }

        // init general list control ui
        m_pGeneralListUI = GetComponentInChildren<GeneralListControlUI>();
        // Selecting a general in the list calls OnSelectGeneralEvent, which refreshes every part
        // of this screen.
        if (m_pGeneralListUI != null)
        {
            m_pGeneralListUI.selectGeneralEvent = new GeneralListControlUI.SelectGeneralEvent(OnSelectGeneralEvent);
        }

        // init control event
        m_controlList[STR_FRAME_EQUIP[0]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_equip1_button_clicked));
        m_controlList[STR_FRAME_EQUIP[1]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_equip2_button_clicked));
        m_controlList[STR_FRAME_EQUIP[2]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_equip3_button_clicked));
        m_controlList[STR_FRAME_SKILL[0]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_skill1_button_clicked));
        m_controlList[STR_FRAME_SKILL[1]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_skill2_button_clicked));
        m_controlList[STR_FRAME_SKILL[2]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_skill3_button_clicked));
        m_controlList[STR_FRAME_FORMATION_ICON[0]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_soldier_button_clicked));
        m_controlList[STR_FRAME_FORMATION_ICON[1]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_formation_button_clicked));
        m_controlList[STR_FRAME_FORMATION_ICON[2]].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_assistgeneral_button_clicked));

        // Must run after the control loop, since it resolves icon frames and effects through
        // m_controlList.
        InitializeUIFX();

        // Registers this instance so other code can reach it through
        // InterfaceManager.Instance.propertyUI.
        InterfaceManager.Instance.propertyUI = this;
    }

    // Use this for initialization
    public override void Start()
    {
        // Shows the UI, sets the top bar with Dlg_Back as its back handler, and brings the general
        // frame forward without moving it.
        base.Start();
        Show();

        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back,"dianjiangtai");

        changeUI(STR_GENERAL_FRAME_NAME, false);

        if (m_pGeneralListUI != null)
        {
            // A uid stored by CheckManager (set when leaving to another scene) reselects that
            // general so returning lands on the same one; 0 means nothing to restore.
            m_pGeneralListUI._start();

            uint uid = CheckManager.Instance.checkGeneralListControlUID();
            if (uid > 0)
            {
                m_pGeneralListUI.selectGeneral(uid, true);
            }
        }
        // changeUI to the general frame has set lastSelectIcon to -1, so this hides every slot
        // highlight.
        showIconFrame(lastSelectIcon);

        // 教学检测 【升级】【升星】按钮是否打开
        if (!TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Upgrade))
        {
            _objLevelUP.SetActiveRecursively(false);
        }
        if (!TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Star))
        {
            _objRisingStar.SetActiveRecursively(false);
        }

        if(_pageControl!=null)
        {
            // The requested page is applied once and then reset to the default so a later open
            // starts on the default page unless someone sets it again.
            _pageControl.setPage((int)CURR_PAGE, false);
            CURR_PAGE = DEFAULT_PAGE;
            // A requested sub-page is opened by calling the first slot's click handler directly;
            // these handlers return early when no general is selected.
            if (CURR_SUBPAGE == General_SubPage.Equip)
            {
                on_equip1_button_clicked(m_controlList[STR_FRAME_EQUIP[0]]);
            }
            else if (CURR_SUBPAGE == General_SubPage.Skill)
            {
                on_skill1_button_clicked(m_controlList[STR_FRAME_SKILL[0]]);
            }
            else if (CURR_SUBPAGE == General_SubPage.Solider)
            {
                on_soldier_button_clicked(m_controlList[STR_FRAME_FORMATION_ICON[0]]);
            }
            else if (CURR_SUBPAGE == General_SubPage.Formation)
            {
                on_formation_button_clicked(m_controlList[STR_FRAME_FORMATION_ICON[1]]);
            }
            CURR_SUBPAGE = General_SubPage.None;
        }
    }
    /// <summary>
    /// Clears the network send lock so a request still pending when the screen closes does not
    /// block later requests.
    /// </summary>
    public void OnDestroy()
    {
        NetworkManager.Instance.sendLock = false;
    }
    /// <summary>
    /// Writes the current corps and formation levels into their labels and shows the upgrade arrow
    /// on formation-row slots 0 and 1; each arrow is hidden first and shown only when CheckManager
    /// allows tips and isCanUpgrade is true.
    /// </summary>
    void RefreshLevelInfo()
    {
        if (m_selectPlayerGeneral != null)
        {
            corps_info corpsInfo = m_selectPlayerGeneral.getCurrCorps();
            formation_info formationInfo = m_selectPlayerGeneral.getCurrFormation();
            if (corpsInfo != null)
            {
                _labSoliderLevel.text = corpsInfo.lv.ToString();
            }
            if (formationInfo != null)
            {
                _labformationLevel.text = formationInfo.lv.ToString();
            }

            // 显示【升级】箭头
            UISprite sprTip = null;
            sprTip = m_controlList[STR_FRAME_FORMATION_TIP[0]].GetComponent<UISprite>();
            if (sprTip != null)
            {
                NGUITools.SetActive(sprTip.gameObject, false);
                if (CheckManager.Instance.IsEquipShowTip() && corpsInfo != null && corpsInfo.isCanUpgrade(m_selectPlayerGeneral))
                {
                    NGUITools.SetActive(sprTip.gameObject, true);
                }
            }

            sprTip = m_controlList[STR_FRAME_FORMATION_TIP[1]].GetComponent<UISprite>();
            if (sprTip != null)
            {
                NGUITools.SetActive(sprTip.gameObject, false);
                if (CheckManager.Instance.IsEquipShowTip() && formationInfo != null && formationInfo.isCanUpgrade(m_selectPlayerGeneral))
                {
                    NGUITools.SetActive(sprTip.gameObject, true);
                }
            }
        }
    }
    /// <summary>
    /// Back goes to the open equipment UI first, then the equipment upgrade UI; only when neither
    /// exists does it leave the scene, saving the selected uid for reselection when a return scene
    /// id is set.
    /// </summary>
    public void Dlg_Back()
    {	
		if (InterfaceManager.Instance.equipUI != null)
		{
			InterfaceManager.Instance.equipUI.back();
		}
		else if (InterfaceManager.Instance.equipUpgradeUI != null)
		{
			InterfaceManager.Instance.equipUpgradeUI.back();
		}
		else
		{
			if (SceneManager.Instance.returnSceneID > 0 && m_selectPlayerGeneral != null)
			{
				CheckManager.Instance.setGeneralListControlUID(m_selectPlayerGeneral.uid);
			}
			SceneManager.Instance.ReturnScene(SceneDefine.Scene_Info);
		}
	} 
    /// <summary>
    /// Fills m_frameControlList for one frame from the children Util.EnumControlList finds for enum
    /// T, adding an NGUIExtraControl to any child that lacks one so every entry is non-null.
    /// </summary>
    private void InitFrameControlList<T>(NGUIExtraControl control)
    {
        m_frameControlList[control.name] = new Dictionary<string, NGUIExtraControl>();
        Dictionary<string, GameObject> controlList = new Dictionary<string, GameObject>();
        Util.EnumControlList<T>(control.gameObject, ref controlList);
        foreach (KeyValuePair<string, GameObject> pair in controlList)
        {
            NGUIExtraControl c = pair.Value.GetComponent<NGUIExtraControl>();
            if (c == null)
            {
                c = pair.Value.AddComponent<NGUIExtraControl>();
            }

            m_frameControlList[control.name][pair.Key] = c;
        }
    }
    /// <summary>
    /// Clears the send lock on every call, even when the requested frame is already current, then
    /// returns early for the same name.
    /// </summary>
    private void changeUI(string uiName, bool bReSetPos)
    {
        NetworkManager.Instance.sendLock = false;
        if (m_strCurrentUIName == uiName)
            return;
        // Returning to the general frame drops the slot highlight.
        if (uiName == STR_GENERAL_FRAME_NAME)
        {
            lastSelectIcon = -1;
            showIconFrame(lastSelectIcon);
        }

        // The previous frame is parked at local x = -400 and the new one moved to the origin only
        // when bReSetPos is true; e.g. general_frame to equip_frame puts general_frame at
        // (-400,0,0) and equip_frame at (0,0,0).
        if (m_controlList.ContainsKey(m_strCurrentUIName))
        {
            m_controlList[m_strCurrentUIName].transform.localPosition = new Vector3(-400, 0, 0);
        }
        m_strCurrentUIName = uiName;
        if (bReSetPos && m_controlList.ContainsKey(m_strCurrentUIName))
        {
            m_controlList[m_strCurrentUIName].transform.localPosition = Vector3.zero;
        }
    }
    /// <summary>
    /// Runs when BaseUI finishes a move; after sliding out, it slides in the frames of the sub-UI
    /// recorded in m_eWaitLoadUI and disables the page camera, which showRightFrame turns back on.
    /// </summary>
    public override void onMoveToCompleted()
    {
        if (moveType == UIMoveType.moveOut)
        {
            if (m_eWaitLoadUI == WaitLoadUI.EquipUI)
            {
                if (InterfaceManager.Instance.equipUI != null)
                {
                    InterfaceManager.Instance.equipUI.showLeftFrame(true, false);
                    InterfaceManager.Instance.equipUI.showRightFrame(true, false);
                }
            }
            else if (m_eWaitLoadUI == WaitLoadUI.EquipUpgradeUI)
            {
                if (InterfaceManager.Instance.equipUpgradeUI != null)
                {
                    InterfaceManager.Instance.equipUpgradeUI.showLeftFrame(true, false);
                    InterfaceManager.Instance.equipUpgradeUI.showRightFrame(true, false);
                }
            }

            // remove function camera
            if (_pageControl != null && _pageControl._camera != null)
            {
                _pageControl._camera.enabled = false;
            }
        }
    }
    /// <summary>
    /// With immediate set, samples the tween at 1 (the "to" position) to show or at 0 (the "from"
    /// position) to hide; otherwise animates over the tween's duration through BaseUI's UIMoveIn or
    /// UIMoveOut.
    /// </summary>
    public void showLeftFrame(bool bVisible, bool immediate)
    {
        TweenPosition uitp = m_controlList[STR_LEFT_FRAME_NAME].GetComponent<TweenPosition>();
        if(uitp != null)
        {
            if (immediate)
            {
                if (bVisible)
                    uitp.Sample(1.0f, true);
                else
                    uitp.Sample(0.0f, true);
            }
            else
            {
                if (bVisible)
                    UIMoveIn(uitp.gameObject, uitp.to, uitp.duration, 0, true);
                else
                    UIMoveOut(uitp.gameObject, uitp.from, uitp.duration, 0, true);
            }
        }
    }
    /// <summary>
    /// Same as showLeftFrame, and also enables the page camera whenever the frame is made visible.
    /// </summary>
    public void showRightFrame(bool bVisible, bool immediate)
    {
        TweenPosition uitp = m_controlList[STR_RIGHT_FRAME_NAME].GetComponent<TweenPosition>();
        if(uitp != null)
        {
            if (immediate)
            {
                if (bVisible)
                    uitp.Sample(1.0f, true);
                else
                    uitp.Sample(0.0f, true);
            }
            else
            {
                if (bVisible)
                    UIMoveIn(uitp.gameObject, uitp.to, uitp.duration, 0);
                else
                    UIMoveOut(uitp.gameObject, uitp.from, uitp.duration, 0);
            }
        }

        // fix function camera
        if (_pageControl != null && _pageControl._camera != null && bVisible)
        {
            _pageControl._camera.enabled = true;
        }
    }
    /// <summary>
    /// Same show and hide logic for the general list frame; the equipment upgrade handlers hide it,
    /// the equip slot handlers leave it.
    /// </summary>
    public void showGeneralListFrame(bool bVisible, bool immediate)
    {
        TweenPosition uitp = m_controlList[STR_GENERALLIST_FRAME_NAME].GetComponent<TweenPosition>();
        if (uitp != null)
        {
            if (immediate)
            {
                if (bVisible)
                    uitp.Sample(1.0f, true);
                else
                    uitp.Sample(0.0f, true);
            }
            else
            {
                if (bVisible)
                    UIMoveIn(uitp.gameObject, uitp.to, uitp.duration, 0);
                else
                    UIMoveOut(uitp.gameObject, uitp.from, uitp.duration, 0);
            }
        }
    }
    /// <summary>
    /// Copies the left frame's stored delay, duration and endpoints onto this frame's tween and
    /// plays it forward or backward.
    /// </summary>
    void setUITweenPostion(NGUIExtraControl frame, bool forward)
    {
        TweenPosition uitp = frame.GetComponent<TweenPosition>();
        if(uitp != null)
        {
            uitp.delay = m_uitpDelay;
            uitp.duration = m_uitpDuration;
            uitp.from = m_uitpFrom;
            uitp.to = m_uitpTo;
            uitp.Play(forward);
        }
    }
    public void PlayLevelUpAni(GameObject objLevel)
    {
        GameUtility.Util.PlayLevelUpAni(objLevel);
    }
    /// <summary>
    /// Refreshes on every enable; before a general is selected updateGeneralInfo returns
    /// immediately.
    /// </summary>
    void OnEnable()
    {
        updateGeneralInfo();
    }
    #region Item Upgrade Effect
    /// <summary>
    /// Keys for iconFrameList and values for lastSelectIcon: 0 to 2 equipment, 3 to 5 skills, 6
    /// corps, 7 formation, 8 assist general; -1 means no highlight.
    /// </summary>
    const int EQUIP_0_ICON_FRMAE = 0;
    const int EQUIP_1_ICON_FRAME = 1;
    const int EQUIP_2_ICON_FRAME = 2;
    const int SKILL_0_ICON_FRMAE = 3;
    const int SKILL_1_ICON_FRAME = 4;
    const int SKILL_2_ICON_FRAME = 5;
    const int SOLDIER_ICON_FRAME = 6;
    const int FORMATION_ICON_FRAME_ID = 7;
    const int ASSIST_ICON_FARME = 8;

    /// <summary>
    /// Highlight frame Transform for each slot key, filled by name in InitializeUIFX.
    /// </summary>
    private Dictionary<int, Transform> iconFrameList = new Dictionary<int, Transform>();
    private static string[] EQUIP_ICON_FRAME = new string[] { "equip1_frame", "equip2_frame", "equip3_frame" };
    private static string[] Skill_ICON_FRAME = new string[] { "skill1_frame", "skill2_frame", "skill3_frame" };
    private static string[] FORMATION_ICON_FRAME = new string[] { "formation1_frame", "formation2_frame", "formation3_frame" };

    // for item upgrade effect
    UISpriteAnimation aniSprItemUpgrade;
    Animation aniUpgrade;
    UISprite sprItemUpgrade;
    BoxCollider colliderItemUpgrade;
    bool isPlayUpgradeAni = false;

    ParticleSystem parUpgradeStar;

    Animation aniEquipLab;
    bool isPlayLabAni = false;

    Animation aniSkillLab;

    Animation aniCorpLab;

    Animation aniFormationLab;

    int lastSelectIcon = -1;
    /// <summary>
    /// Tint applied to the highlight sprite of the selected slot (RGBA 255, 80, 0, 225).
    /// </summary>
    Color32 defaultColor = new Color32(255, 80, 0, 225);

    /// <summary>
    /// Finds the highlight frames by searching under the slot icons' parent (equipment) or
    /// grandparent (skills and formation row) for the names in the frame arrays.
    /// </summary>
    void InitializeUIFX()
    {
        // icon frames
        Transform[] EquipFrames = m_controlList[STR_FRAME_EQUIP[0]].transform.parent.GetComponentsInChildren<Transform>();
        foreach (Transform item in EquipFrames)
        {
            if (item.name == EQUIP_ICON_FRAME[0])
            {
                iconFrameList[EQUIP_0_ICON_FRMAE] = item;
            }
            else if (item.name == EQUIP_ICON_FRAME[1])
            {
                iconFrameList[EQUIP_1_ICON_FRAME] = item;
            }
            else if (item.name == EQUIP_ICON_FRAME[2])
            {
                iconFrameList[EQUIP_2_ICON_FRAME] = item;
            }
        }
        Transform[] SkillFrames = m_controlList[STR_FRAME_SKILL[0]].transform.parent.parent.GetComponentsInChildren<Transform>();
        foreach (Transform item in SkillFrames)
        {
            if (item.name == Skill_ICON_FRAME[0])
            {
                iconFrameList[SKILL_0_ICON_FRMAE] = item;
            }
            else if (item.name == Skill_ICON_FRAME[1])
            {
                iconFrameList[SKILL_1_ICON_FRAME] = item;
            }
            else if (item.name == Skill_ICON_FRAME[2])
            {
                iconFrameList[SKILL_2_ICON_FRAME] = item;
            }
        }

        Transform[] FormationFrames = m_controlList[STR_FRAME_FORMATION_ICON[0]].transform.parent.parent.GetComponentsInChildren<Transform>();
        foreach (Transform item in FormationFrames)
        {
            if (item.name == FORMATION_ICON_FRAME[0])
            {
                iconFrameList[SOLDIER_ICON_FRAME] = item;
            }
            else if (item.name == FORMATION_ICON_FRAME[1])
            {
                iconFrameList[FORMATION_ICON_FRAME_ID] = item;
            }
            else if (item.name == FORMATION_ICON_FRAME[2])
            {
                iconFrameList[ASSIST_ICON_FARME] = item;
            }
        }

        // upgrade effect
        aniSprItemUpgrade = m_controlList["item_upgrade"].GetComponentInChildren<UISpriteAnimation>();
        if (aniSprItemUpgrade != null)
        {
            aniSprItemUpgrade.enabled = false;
            sprItemUpgrade = aniSprItemUpgrade.GetComponent<UISprite>();
            sprItemUpgrade.enabled = false;
            aniUpgrade = aniSprItemUpgrade.transform.parent.GetComponent<Animation>();
            aniUpgrade["item_upgrade"].speed = 1.5f;
            colliderItemUpgrade = aniSprItemUpgrade.transform.parent.parent.GetComponent<BoxCollider>();
        }
        // Star particles under the left frame, played by each level-up refresh.
        parUpgradeStar = m_controlList[STR_LEFT_FRAME_NAME].GetComponentInChildren<ParticleSystem>();

        // lab level up animation
        Animation[] LabFrames;
        LabFrames = m_controlList[STR_EQUIP_FRAME_NAME].GetComponentsInChildren<Animation>();
        foreach (Animation item in LabFrames)
        {
            if (item.name == "labLevelAni")
            {
                aniEquipLab = item;
            }
        }
        LabFrames = m_controlList[STR_SKILL_FRAME_NAME].GetComponentsInChildren<Animation>();
        foreach (Animation item in LabFrames)
        {
            if (item.name == "labLevelAni")
            {
                aniSkillLab = item;
            }
        }
        LabFrames = m_controlList[STR_SOLDIER_FRAME_NAME].GetComponentsInChildren<Animation>();
        foreach (Animation item in LabFrames)
        {
            if (item.name == "labLevelAni")
            {
                aniCorpLab = item;
            }
        }
        LabFrames = m_controlList[STR_FORMATION_FRAME_NAME].GetComponentsInChildren<Animation>();
        foreach (Animation item in LabFrames)
        {
            if (item.name == "labLevelAni")
            {
                aniFormationLab = item;
            }
        }
    }
    /// <summary>
    /// Activates and tints the frame whose key equals index and deactivates all others; an index
    /// not in the table, such as -1, hides every frame.
    /// </summary>
    void showIconFrame(int index)
    {
        foreach (KeyValuePair<int, Transform> item in iconFrameList)
        {
            if (item.Key == index)
            {
                iconFrameList[item.Key].gameObject.SetActiveRecursively(true);
                iconFrameList[item.Key].gameObject.GetComponentInChildren<UISprite>().color = defaultColor;
            }
            else
            {
                iconFrameList[item.Key].gameObject.SetActiveRecursively(false);
            }
        }
    }
    /// <summary>
    /// Starts the item upgrade effect and sets isPlayUpgradeAni so checkAniState can end it when
    /// the clip stops.
    /// </summary>
    void showUpgradeAni()
    {
        isPlayUpgradeAni = true;
        sprItemUpgrade.enabled = true;
        aniUpgrade.Play("item_upgrade");
        aniSprItemUpgrade.enabled = true;
        aniSprItemUpgrade.Reset();
    }
    /// <summary>
    /// Ends the upgrade effect and sets isPlayLabAni, which checkAniState clears once aniEquipLab
    /// stops playing.
    /// </summary>
    void hideUpgradeAni()
    {
        isPlayUpgradeAni = false;
        sprItemUpgrade.enabled = false;
        aniSprItemUpgrade.enabled = false;
        
        // now play lab animation
        isPlayLabAni = true;
    }
    /// <summary>
    /// Polled every frame from Update; a flag is cleared only after its animation reports isPlaying
    /// false.
    /// </summary>
    void checkAniState()
    {
        if (isPlayUpgradeAni && !aniUpgrade.isPlaying)
        {
            hideUpgradeAni();
        }
        if (isPlayLabAni && !aniEquipLab.isPlaying)
        {
            isPlayLabAni = false;
        }
    }
    #endregion
    /// <summary>
    /// Drives the polling of upgrade and label animation state.
    /// </summary>
    public override void Update()
    {
        checkAniState();
    }

    #region get selected general, equip, skill, corps, formation
    public PlayerGeneral getSelectedGeneral()
    {
        return m_selectPlayerGeneral;
    }
    public equip_info getSelectedEquip()
    {
        return m_equipInfo;
    }
    #endregion
    #region listen event
    /// <summary>
    /// Resets the top bar and general frame, stores the selection, then refreshes; both selection
    /// fields must be set before updateGeneralInfo, which returns when either is null.
    /// </summary>
    public void OnSelectGeneralEvent(PlayerGeneral playerGeneral)
    {
        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "dianjiangtai");
        changeUI(STR_GENERAL_FRAME_NAME, true);

        m_selectPlayerGeneral = playerGeneral;
        m_selectGeneralInfo = m_selectPlayerGeneral.generalInfo;

        updateGeneralInfo();

        // update the general equip ui
        if (InterfaceManager.Instance.equipUI != null)
        {
            InterfaceManager.Instance.equipUI.updateInfo();
        }

        if (_generalInfoPage != null)
            _generalInfoPage.SelectGeneral(m_selectPlayerGeneral);
        if (_generalEquipPage != null)
            _generalEquipPage.SelectGeneral(m_selectPlayerGeneral);
        if (_generalUpgradePage != null)
            _generalUpgradePage.SelectGeneral(m_selectPlayerGeneral);
    }
    /// <summary>
    /// Refreshes only the frame currently in front; an empty or unknown name does nothing.
    /// </summary>
    public void updateFrame()
    {
        if (m_strCurrentUIName == STR_GENERAL_FRAME_NAME)
        {
            updateGeneralInfo();
        }
        else if (m_strCurrentUIName == STR_EQUIP_FRAME_NAME)
        {
            updateEquipInfo();
            _updateEquipList();
        }
        else if (m_strCurrentUIName == STR_SKILL_FRAME_NAME)
        {
            updateSkillInfo();
        }
        else if (m_strCurrentUIName == STR_SOLDIER_FRAME_NAME)
        {
            updateCorpsInfo();
        }
        else if (m_strCurrentUIName == STR_FORMATION_FRAME_NAME)
        {
            updateFormationInfo();
        }
    }
    /// <summary>
    /// Same scene exit as the last branch of Dlg_Back, saving the uid for reselection when a return
    /// scene is set.
    /// </summary>
    void on_return_button_clicked(GameObject sender)
    {
        if (SceneManager.Instance.returnSceneID > 0 && m_selectPlayerGeneral != null)
        {
            CheckManager.Instance.setGeneralListControlUID(m_selectPlayerGeneral.uid);
        }
        SceneManager.Instance.ReturnScene(SceneDefine.Scene_Info);
    }
    #region 装备界面
    /// <summary>
    /// For an empty weapon slot, opens the equipment chooser when the package has usable weapons or
    /// shows a notice when it has none; for a filled slot, shows the equip frame with that weapon
    /// and highlights slot 0.
    /// </summary>
    public void on_equip1_button_clicked(NGUIExtraControl sender)
    {
        NetworkManager.Instance.sendLock = false;
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        InterfaceManager.Instance.commonTopUI.SetTitle("wujiangzhuangbei");
        equip_info equipInfo = m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_Weapon);
        if (equipInfo == null)
        {
            List<equip_info> vctEquips = Player.Instance.playerPackage.getUsableEquips(ItemType.ItemType_Equip, ItemSubType.ItemSubType_Weapon);
            if (vctEquips == null)
            {
                return;
            }
            if (vctEquips.Count > 0)
            {
                // Records EquipUI so onMoveToCompleted reveals its frames once this screen's
                // panels finish sliding out; equipUI is used right after LoadUI, so LoadUI must
                // set it before returning.
                m_eWaitLoadUI = WaitLoadUI.EquipUI;
                InterfaceManager.Instance.LoadUI("EquipUI", 0f);
                InterfaceManager.Instance.equipUI.setEquipPos(EquipPos.EquipPos_Weapon);
                showLeftFrame(false, false);
                showRightFrame(false, false);
            }
            else
            {
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8151));
            }
        }
        else
        {
            changeUI(STR_EQUIP_FRAME_NAME, true);
            m_equipInfo = equipInfo;
            updateEquipInfo();
            lastSelectIcon = EQUIP_0_ICON_FRMAE;
            showIconFrame(lastSelectIcon);
        }
    }
    /// <summary>
    /// Mount slot counterpart of on_equip1_button_clicked, using EquipPos_Mount and highlight key
    /// 1.
    /// </summary>
    public void on_equip2_button_clicked(NGUIExtraControl sender)
    {
        NetworkManager.Instance.sendLock = false;
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        InterfaceManager.Instance.commonTopUI.SetTitle("wujiangzhuangbei");
        equip_info equipInfo = m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_Mount);
        if (equipInfo == null)
        {
            List<equip_info> vctEquips = Player.Instance.playerPackage.getUsableEquips(ItemType.ItemType_Equip, ItemSubType.ItemSubType_Mount);
            if (vctEquips == null)
            {
                return;
            }
            if (vctEquips.Count > 0)
            {
                m_eWaitLoadUI = WaitLoadUI.EquipUI;
                InterfaceManager.Instance.LoadUI("EquipUI", 0f);
                InterfaceManager.Instance.equipUI.setEquipPos(EquipPos.EquipPos_Mount);
                showLeftFrame(false, false);
                showRightFrame(false, false);
            }
            else
            {
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8152));
            }
        }
        else
        {
            changeUI(STR_EQUIP_FRAME_NAME, true);
            m_equipInfo = equipInfo;
            updateEquipInfo();
            lastSelectIcon = EQUIP_1_ICON_FRAME;
            showIconFrame(lastSelectIcon);
        }
    }
    /// <summary>
    /// Military book slot counterpart of on_equip1_button_clicked, using EquipPos_MilitaryBook and
    /// highlight key 2.
    /// </summary>
    public void on_equip3_button_clicked(NGUIExtraControl sender)
    {
        NetworkManager.Instance.sendLock = false;
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        InterfaceManager.Instance.commonTopUI.SetTitle("wujiangzhuangbei");
        equip_info equipInfo = m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_MilitaryBook);
        if (equipInfo == null)
        {
            List<equip_info> vctEquips = Player.Instance.playerPackage.getUsableEquips(ItemType.ItemType_Equip, ItemSubType.ItemSubType_MilitaryBook);
            if (vctEquips == null)
            {
                return;
            }
            if (vctEquips.Count > 0)
            {
                m_eWaitLoadUI = WaitLoadUI.EquipUI;
                InterfaceManager.Instance.LoadUI("EquipUI", 0f);
                InterfaceManager.Instance.equipUI.setEquipPos(EquipPos.EquipPos_MilitaryBook);
                showLeftFrame(false, false);
                showRightFrame(false, false);
            }
            else
            {
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8153));
            }
        }
        else
        {
            changeUI(STR_EQUIP_FRAME_NAME, true);
            m_equipInfo = equipInfo;
            updateEquipInfo();
            lastSelectIcon = EQUIP_2_ICON_FRAME;
            showIconFrame(lastSelectIcon);
        }
    }
    /// <summary>
    /// Opens the equipment upgrade UI and slides out all three panels, the general list included.
    /// </summary>
    void on_equip_upgrade_button_clicked(GameObject sender)
    {
        m_eWaitLoadUI = WaitLoadUI.EquipUpgradeUI;
        InterfaceManager.Instance.LoadUI("EquipUpgradeUI", 0f);
        showLeftFrame(false, false);
        showRightFrame(false, false);
        showGeneralListFrame(false, false);
    }
    /// <summary>
    /// Sends the unequip request matching the shown item's subtype (weapon, mount or military
    /// book); any other subtype sends nothing. Uids are cast to int for the message.
    /// </summary>
    void on_equip_disboard_button_clicked(GameObject sender)
    {
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;

        if (m_equipInfo == null)
            return;
        if (m_equipInfo.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Weapon)
        {
            NetMsg.SendUnequipWeaponRpt((int)m_selectPlayerGeneral.uid, (int)m_equipInfo.uid);
        }
        else if (m_equipInfo.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Mount)
        {
            NetMsg.SendUnequipMountRpt((int)m_selectPlayerGeneral.uid, (int)m_equipInfo.uid);
        }
        else if (m_equipInfo.itemInfo.nSubType == (int)ItemSubType.ItemSubType_MilitaryBook)
        {
            NetMsg.SendUnequipMoloBookRpt((int)m_selectPlayerGeneral.uid, (int)m_equipInfo.uid);
        }
    }
    void on_milibook_upgrade_button_clicked(GameObject sender)
    {
        m_eWaitLoadUI = WaitLoadUI.EquipUpgradeUI;
        InterfaceManager.Instance.LoadUI("EquipUpgradeUI", 0f);
        showLeftFrame(false, false);
        showRightFrame(false, false);
        showGeneralListFrame(false, false);
    }
    /// <summary>
    /// Applies the same selection guard, then shares the general unequip path.
    /// </summary>
    void on_milibook_disboard_button_clicked(GameObject sender)
    {
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        on_equip_disboard_button_clicked(sender);
    }
    /// <summary>
    /// On success, resolves the general (the selected one when the uid matches, else looked up by
    /// uid), reads the item's subtype before unloading it, returns to the general frame and reopens
    /// that slot.
    /// </summary>
    public void OnRecvUnequipNtf(int Errcode, uint generalUID, uint equipUID)
    {
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        PlayerGeneral playerGeneral = m_selectPlayerGeneral;
        if (playerGeneral == null || playerGeneral.uid != generalUID)
        {
            playerGeneral = Player.Instance.getGeneral(generalUID);
        }
        if (playerGeneral == null)
        {
            return;
        }
        int subType = ((equip_info)Player.Instance.playerPackage.getItem(equipUID)).itemInfo.nSubType;
        playerGeneral.UnloadEquip(equipUID);
        changeUI(STR_GENERAL_FRAME_NAME, true);
        updateGeneralInfo();

        // Calling the slot handler with a null sender works because the handlers ignore the
        // sender; the now empty slot leads to the chooser or the no-items notice.
        if (subType == (int)ItemSubType.ItemSubType_Weapon)
        {
            on_equip1_button_clicked(null);
        }
        else if (subType == (int)ItemSubType.ItemSubType_Mount)
        {
            on_equip2_button_clicked(null);
        }
        else if (subType == (int)ItemSubType.ItemSubType_MilitaryBook)
        {
            on_equip3_button_clicked(null);
        }
    }
    /// <summary>
    /// Waits delay seconds, then refreshes the equip frame and plays the equipment label and star
    /// effects.
    /// </summary>
    IEnumerator delayUpdateEquipInfo(float delay)
    {
        yield return new WaitForSeconds(delay);
        updateEquipInfo();

        // show upgradeNode animation
        aniEquipLab.Play("levelup");

        // show particle effect
        parUpgradeStar.Play();
    }
    /// <summary>
    /// Passes the selected general and shown item to the EquipFrame component inside equip_frame
    /// and lets it redraw; returns when no general or item is set or the component is absent.
    /// </summary>
    private void updateEquipInfo()
    {
        if (m_selectGeneralInfo == null || m_equipInfo == null)
            return;
        string strControlName = StringEnum.GetStringValue(EQUIP_UI_CONTROL.STR_EQUIP_FRAME);
        EquipFrame frame = m_frameControlList[STR_EQUIP_FRAME_NAME][strControlName].GetComponent<EquipFrame>();
        if (frame == null)
        {
            return;
        }
        frame.selectPlayerGeneral = m_selectPlayerGeneral;
        frame.equip = m_equipInfo;
        frame.updateEquipInfo();
    }
    #endregion
    #region 技能界面
    /// <summary>
    /// Shows the first skill in the skill frame; returns without changing frames when the general
    /// has no skill at index 0.
    /// </summary>
    private void on_skill1_button_clicked(NGUIExtraControl sender)
    {
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        int selectIndex = 0;
        List<skill_info> vctSkills = m_selectPlayerGeneral.getSkills();
        if (vctSkills.Count <= selectIndex)
        {
            return;
        }
        changeUI(STR_SKILL_FRAME_NAME, true);
        InterfaceManager.Instance.commonTopUI.SetTitle("wujiangjineng");
        m_skillInfo = vctSkills[selectIndex];
        updateSkillInfo();
        lastSelectIcon = SKILL_0_ICON_FRMAE;
        showIconFrame(lastSelectIcon);
    }
    /// <summary>
    /// Second skill, same flow with index 1 and highlight key 4.
    /// </summary>
    private void on_skill2_button_clicked(NGUIExtraControl sender)
    {
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        int selectIndex = 1;
        List<skill_info> vctSkills = m_selectPlayerGeneral.getSkills();
        if (vctSkills.Count <= selectIndex)
        {
            return;
        }
        changeUI(STR_SKILL_FRAME_NAME, true);
        InterfaceManager.Instance.commonTopUI.SetTitle("wujiangjineng");
        m_skillInfo = vctSkills[selectIndex];
        updateSkillInfo();
        lastSelectIcon = SKILL_1_ICON_FRAME;
        showIconFrame(lastSelectIcon);
    }
    /// <summary>
    /// Third skill with index 1 replaced by 2; unlike the other two, a missing third skill also
    /// clears the slot highlight before returning.
    /// </summary>
    private void on_skill3_button_clicked(NGUIExtraControl sender)
    {
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        int selectIndex = 2;
        List<skill_info> vctSkills = m_selectPlayerGeneral.getSkills();
        if (vctSkills.Count <= selectIndex)
        {
            lastSelectIcon = -1;
            showIconFrame(lastSelectIcon);
            return;
        }
        changeUI(STR_SKILL_FRAME_NAME, true);
        InterfaceManager.Instance.commonTopUI.SetTitle("wujiangjineng");
        m_skillInfo = vctSkills[selectIndex];
        updateSkillInfo();
        lastSelectIcon = SKILL_2_ICON_FRAME;
        showIconFrame(lastSelectIcon);
    }
    /// <summary>
    /// Validates a skill upgrade locally before sending: fate skills are skipped, the skill level
    /// may not reach the general level, and the next level's learn level and crystal cost must be
    /// met.
    /// </summary>
    void on_skill_upgrade_button_clicked(GameObject sender)
    {
        if (m_selectPlayerGeneral == null || m_skillInfo == null)
            return;

        if (m_selectPlayerGeneral.isFateSkill(m_skillInfo.id))
        {
            return;
        }

        // Example: a level 10 general with a level 10 skill stops here with a notice.
        if (m_skillInfo.lv >= m_selectPlayerGeneral.getLevel())
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(1026));
            return;
        }
        SkillInfo originSkillInfo = GameConfig.Instance.GetSkillInfo(m_skillInfo.id);
        SkillInfo nextSkillInfo = GameConfig.Instance.getNextLevelSkill(m_skillInfo.id);
        if (nextSkillInfo != null)
        {
            // Example: next level needs LearnLv 12 and the general is level 11, so the notice is
            // formatted with 12 and an error sound plays.
            if (m_selectPlayerGeneral.level < nextSkillInfo.LearnLv)
            {
                string text = GameConfig.Instance.GetGloableString(1050);
                InterfaceManager.Instance.NoticeMessage(string.Format(text, nextSkillInfo.LearnLv));
				AudioManager.Instance.PlaySound("UI_Erro_01");
                return;
            }
            int _CostCrystal = nextSkillInfo.CostCrystal;
            if (_CostCrystal > Player.Instance.crystal)
            {
                string text = GameConfig.Instance.GetGloableString(1011);
                InterfaceManager.Instance.NoticeMessage(text, Color.white);
				AudioManager.Instance.PlaySound("UI_Erro_01");
                return;
            }
        }
        // Level 0 means the skill is being learned, so the request carries the current config
        // entry; otherwise it carries the next level's entry.
        SkillInfo skillInfo = null;
        if (m_skillInfo.lv == 0)
        {
            skillInfo = originSkillInfo;
        }
        else
        {
            skillInfo = GameConfig.Instance.getNextLevelSkill(m_skillInfo.id);
        }
        if (skillInfo == null)
        {
            return;
        }
        // The lock stops a second request while one is pending; the OnRecv handler or changeUI
        // clears it.
        if (NetworkManager.Instance.sendLock)
        {
            return;
        }
        NetworkManager.Instance.sendLock = true;
        NetMsg.SendUpgradeSkillRpt((int)m_selectPlayerGeneral.uid, skillInfo.ID);
    }

    /// <summary>
    /// Clears the send lock first so both errors and successes allow the next request.
    /// </summary>
    public void OnRecvUpgradeSkillNtf(int Errcode, uint generalUID, int skillID)
	{
        NetworkManager.Instance.sendLock = false;
		if (Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		PlayerGeneral playerGeneral = m_selectPlayerGeneral;
		if (playerGeneral == null || playerGeneral.uid != generalUID)
		{
			playerGeneral = Player.Instance.getGeneral(generalUID);
		}
		if (playerGeneral == null)
		{
			return;
		}
		SkillInfo skillInfo;
		skillInfo = skillInfo = GameConfig.Instance.GetSkillInfo(skillID);
		// Applies the new level from config, reloads the shown skill and plays the upgrade effect
		// and skill refresh.
		if (skillInfo != null)
		{
			playerGeneral.skillLvup(skillInfo.ID, skillInfo.Lv);
			m_skillInfo = m_selectPlayerGeneral.getSkill(skillInfo.ID);
            showUpgradeAni();
            UpdateSkillUpgradeInfo();
		}
        else
        {
            return;
        }
	}

    /// <summary>
    /// Waits delay seconds, then runs the skill level-up refresh; upSkillInfo is not read.
    /// </summary>
    IEnumerator delayUpdateSkillInfo(float delay, SkillInfo upSkillInfo)
    {
        yield return new WaitForSeconds(delay);
        UpdateSkillUpgradeInfo();
    }
    /// <summary>
    /// Redraws the skill frame and slots, then plays the skill label's "levelup" clip and the star
    /// particles.
    /// </summary>
    void UpdateSkillUpgradeInfo()
    {
        updateSkillInfo();
        _updateSkillList();

        // show upgradeNode animation
        aniSkillLab.Play("levelup");

        // show particle effect
        parUpgradeStar.Play();
    }
    /// <summary>
    /// Pushes the general and skill into the SkillFrame component, then sets which action controls
    /// are visible and enabled.
    /// </summary>
    private void updateSkillInfo()
    {
        if (m_selectGeneralInfo == null || m_skillInfo == null)
            return;
        string strControlName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_FRAME);
        SkillFrame frame = m_frameControlList[STR_SKILL_FRAME_NAME][strControlName].GetComponent<SkillFrame>();

        if (frame == null)
        {
            return;
        }
        frame.selectPlayerGeneral = m_selectPlayerGeneral;
        frame.skill = m_skillInfo;
        frame.updateSkillInfo();

        bool bFateSkill = m_selectPlayerGeneral.isFateSkill(m_skillInfo.id);
        string cplName = string.Empty;
        string controlName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_LEARN_BUTTON);
        string controlName2 = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_UPGRADE_BUTTON);
        // update learn and upgrade button
        if (m_selectPlayerGeneral != null)
        {
            // A fate skill shows no learn or upgrade button and no cost, only the tip group with
            // empty text.
            if (bFateSkill)
            {
                NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName].gameObject, false);
                NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName2].gameObject, false);

                cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_CONSUME_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, false);

                cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_MAXLV_TIP_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, true);

                cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_MAXLV_TIP_TEXT);
                m_frameControlList[STR_SKILL_FRAME_NAME][cplName].GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                // Level 1 or more shows the upgrade button; level 0 shows the learn button.
                if (m_skillInfo.lv >= 1)
                {
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName].gameObject, false);
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName2].gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName].gameObject, true);
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName2].gameObject, false);
                }
                // The cap is the general's level or 5, whichever is reached first; at the cap the
                // cost group is replaced by the tip, reading string 1022 at level 5 and string
                // 1024 when held back by the general's level (e.g. general level 3 with skill
                // level 3).
                if (m_skillInfo.lv >= m_selectPlayerGeneral.getLevel() || m_skillInfo.lv >= 5)
                {
                    m_frameControlList[STR_SKILL_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = false;
                    cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_CONSUME_PARENT);
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, false);

                    cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_MAXLV_TIP_PARENT);
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, true);
                    cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_MAXLV_TIP_TEXT);
                    if (m_skillInfo.lv >= 5)
                    {
                        m_frameControlList[STR_SKILL_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1022);
                    }
                    else
                    {
                        m_frameControlList[STR_SKILL_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1024);
                    }
                }
                else
                {
                    m_frameControlList[STR_SKILL_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = true;
                    cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_CONSUME_PARENT);
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, true);

                    cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_MAXLV_TIP_PARENT);
                    NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, false);
                }
            }
        }
        else
        {
            NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName].gameObject, false);
            NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][controlName2].gameObject, false);
            cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_CONSUME_PARENT);
            NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, false);

            cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_MAXLV_TIP_PARENT);
            NGUITools.SetActive(m_frameControlList[STR_SKILL_FRAME_NAME][cplName].gameObject, true);

            cplName = StringEnum.GetStringValue(SKILL_UI_CONTROL.STR_SKILL_MAXLV_TIP_TEXT);
            m_frameControlList[STR_SKILL_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1023);
        }
    }
    #endregion
    #region 部队界面
    /// <summary>
    /// Brings the soldier frame forward before the selection check, so it appears even without a
    /// selected general; then shows the current corps and highlights key 6.
    /// </summary>
    private void on_soldier_button_clicked(NGUIExtraControl sender)
    {
        changeUI(STR_SOLDIER_FRAME_NAME, true);
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        InterfaceManager.Instance.commonTopUI.SetTitle("shibingpeizhi");
        m_corpsInfo = m_selectPlayerGeneral.getCurrCorps();
        updateCorpsInfo();
        lastSelectIcon = SOLDIER_ICON_FRAME;
        showIconFrame(lastSelectIcon);
    }
    /// <summary>
    /// Checks the corps level against the general level and the crystal cost from upgrade cost
    /// table 2 at the current level, then sends the request under the send lock.
    /// </summary>
    void on_corps_upgrade_button_clicked(GameObject sender)
    {
        if (m_selectPlayerGeneral == null || m_corpsInfo == null)
            return;
        if (m_corpsInfo.lv >= m_selectPlayerGeneral.getLevel())
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(1027));
            return;
        }
        SoldierInfo soldierInfo = GameConfig.Instance.GetSoldierInfo(m_corpsInfo.id);
        if (soldierInfo != null)
        {
            UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo(2, m_corpsInfo.lv);
            if (upgradeCostInfo != null)
            {
                int _CostCrystal = upgradeCostInfo.CostMoney;
                if (_CostCrystal > Player.Instance.crystal)
                {
                    string text = GameConfig.Instance.GetGloableString(1009);
                    InterfaceManager.Instance.NoticeMessage(text, Color.white);
					AudioManager.Instance.PlaySound("UI_Erro_01");
                    return;
                }
            }
        }
        // The upgrade sound plays before the lock check, so it also plays when a request is
        // already pending.
        AudioManager.Instance.PlaySound("UI_upgrade_01");

        if (NetworkManager.Instance.sendLock)
        {
            return;
        }
        NetworkManager.Instance.sendLock = true;
        NetMsg.SendUpgradeSoldierRpt((int)m_selectPlayerGeneral.uid, soldierInfo.ID);
    }
    /// <summary>
    /// Clears the lock, resolves the general, applies the new corps level and plays the upgrade
    /// effects.
    /// </summary>
    public void OnRecvUpgradeSoldierNtf(int Errcode, uint generalUID, int soldierID, int soldierLevel)
    {
        NetworkManager.Instance.sendLock = false;
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        PlayerGeneral playerGeneral = m_selectPlayerGeneral;
        if (playerGeneral == null || playerGeneral.uid != generalUID)
        {
            playerGeneral = Player.Instance.getGeneral(generalUID);
        }
        if (playerGeneral == null)
        {
            return;
        }
        playerGeneral.corpsLvup(soldierID, soldierLevel);
        m_corpsInfo = playerGeneral.getCorps(soldierID);

        showUpgradeAni();
        UpdateCorpUpgradeInfo();
    }
    /// <summary>
    /// Waits delay seconds, then runs the corps level-up refresh.
    /// </summary>
    IEnumerator delayUpdateCorpInfo(float delay)
    {
        yield return new WaitForSeconds(delay);
        UpdateCorpUpgradeInfo();
    }
    /// <summary>
    /// Redraws the soldier frame, then plays the corps label's "levelup" clip and the star
    /// particles.
    /// </summary>
    void UpdateCorpUpgradeInfo()
    {
        updateCorpsInfo();

        // show upgradeNode animation
        aniCorpLab.Play("levelup");

        // show particle effect
        parUpgradeStar.Play();
    }
    /// <summary>
    /// Asks the server to make the shown corps current; corps at level 0 are not sent.
    /// </summary>
    void on_corps_change_button_clicked(GameObject sender)
    {
        if (m_selectPlayerGeneral == null || m_corpsInfo == null)
            return;
        if (m_corpsInfo.lv == 0)
        {
            return;
        }
        NetMsg.SendEquipSoldierRpt((int)m_selectPlayerGeneral.uid, m_corpsInfo.id);
    }
    /// <summary>
    /// Applies the change only when it concerns the selected general, then refreshes the soldier
    /// frame and the corps slot icon.
    /// </summary>
    public void OnRecvEquipSoldierNtf(int Errcode, uint generalUID, int soliderID)
    {
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        if (m_selectPlayerGeneral == null || m_selectPlayerGeneral.uid != generalUID)
        {
            return;
        }
        m_selectPlayerGeneral.setCurrCorps(soliderID);
        m_corpsInfo = m_selectPlayerGeneral.getCurrCorps();
        updateCorpsInfo();

        _updateCorpsItem();
    }
    /// <summary>
    /// Lets other code show a given corps in the soldier frame.
    /// </summary>
    public void updateCorpsInfo(corps_info corps)
    {
        m_corpsInfo = corps;
        updateCorpsInfo();
    }
    /// <summary>
    /// Passes the general and corps to the SoldierFrame component, refreshes the level labels, then
    /// sets the button and tip state.
    /// </summary>
    private void updateCorpsInfo()
    {
        if (m_selectGeneralInfo == null || m_corpsInfo == null)
            return;
        string strControlName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_FRAME);
        SoldierFrame frame = m_frameControlList[STR_SOLDIER_FRAME_NAME][strControlName].GetComponent<SoldierFrame>();
        if (frame == null)
        {
            return;
        }
        frame.playerGeneral = m_selectPlayerGeneral;
        frame.corps = m_corpsInfo;
        frame.updateCorpsInfo();

        RefreshLevelInfo();

        string cplName = string.Empty;
        string controlName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_CHANGE_BUTTON);
        string controlName2 = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_UPGRADE_BUTTON);
        //update change and upgrade button
        if (m_selectPlayerGeneral != null)
        {
            // The change button is hidden here; its enabled flag below is still kept in step with
            // whether the shown corps is the current one.
            NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName].gameObject, false);
            NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName2].gameObject, true);

            if (m_selectPlayerGeneral.getCurrCorps() != null &&
                m_selectPlayerGeneral.getCurrCorps().id == m_corpsInfo.id)
            {
                m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName].GetComponent<UIButton>().isEnabled = false;
                m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName].GetComponent<UIButton>().isEnabled = true;
                m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = true;
            }
            // The corps cap is the general's level or 60; at 60 the tip shows string 1022, below
            // 60 but at the general's level it shows string 1024 (e.g. general level 30, corps
            // level 30).
            if (m_corpsInfo.lv >= m_selectPlayerGeneral.getLevel() || m_corpsInfo.lv >= 60)
            {
                m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = false;
                cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_CONSUME_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].gameObject, false);

                cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_MAXLV_TIP_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].gameObject, true);
                cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_MAXLV_TIP_TEXT);
                if (m_corpsInfo.lv >= 60)
                {
                    m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1022);
                }
                else
                {
                    m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1024);
                }
            }
            else
            {
                cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_CONSUME_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].gameObject, true);

                cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_MAXLV_TIP_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName].gameObject, false);
            NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][controlName2].gameObject, false);
            cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_CONSUME_PARENT);
            NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].gameObject, false);

            cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_MAXLV_TIP_PARENT);
            NGUITools.SetActive(m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].gameObject, true);

            cplName = StringEnum.GetStringValue(SOLDIER_UI_CONTROL.STR_SOLDIER_MAXLV_TIP_TEXT);
            m_frameControlList[STR_SOLDIER_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1023);
        }
    }
    #endregion
    #region 阵型界面
    /// <summary>
    /// Formation counterpart of on_soldier_button_clicked, highlighting key 7.
    /// </summary>
    private void on_formation_button_clicked(NGUIExtraControl sender)
    {
        changeUI(STR_FORMATION_FRAME_NAME, true);
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        InterfaceManager.Instance.commonTopUI.SetTitle("wujiangzhenxing");
        m_formationInfo = m_selectPlayerGeneral.getCurrFormation();
        updateFormationInfo();
        lastSelectIcon = FORMATION_ICON_FRAME_ID;
        showIconFrame(lastSelectIcon);
    }
    /// <summary>
    /// Targets the current config entry at level 0 and the next level's entry otherwise, checks its
    /// crystal cost, then sends its ID under the send lock.
    /// </summary>
    void on_formation_upgrade_button_clicked(GameObject sender)
    {
        if (m_selectPlayerGeneral == null || m_formationInfo == null)
            return;

        if (m_formationInfo.lv >= m_selectPlayerGeneral.getLevel())
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(1028));
            return;
        }
        FormationInfo formationInfo = GameConfig.Instance.GetFormationInfo(m_formationInfo.id);
        if (formationInfo == null)
            return;
        FormationInfo nextLevelFormationInfo = null;
        if (m_formationInfo.lv == 0)
        {
            nextLevelFormationInfo = formationInfo;
        }
        else
        {
            nextLevelFormationInfo = GameConfig.Instance.getNextLevelFormation(m_formationInfo.id);
        }
        if (nextLevelFormationInfo == null)
            return;
        int _CostCrystal = nextLevelFormationInfo.CostCrystal;
        if (_CostCrystal > Player.Instance.crystal)
        {
            string text = GameConfig.Instance.GetGloableString(1011);
            InterfaceManager.Instance.NoticeMessage(text, Color.white);
			AudioManager.Instance.PlaySound("UI_Erro_01");
            return;
        }
	    AudioManager.Instance.PlaySound("UI_upgrade_01");
	    
        if (NetworkManager.Instance.sendLock)
        {
            return;
        }
        NetworkManager.Instance.sendLock = true;
        NetMsg.SendUpgradeFormationRpt((int)m_selectPlayerGeneral.uid, nextLevelFormationInfo.ID);
    }
    /// <summary>
    /// Clears the lock, resolves the general, applies the formation's config level and refreshes
    /// with the upgrade effects.
    /// </summary>
    public void OnRecvUpgradeFormationNtf(int Errcode, uint generalUID, int formationID)
    {
        NetworkManager.Instance.sendLock = false;
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        PlayerGeneral playerGeneral = m_selectPlayerGeneral;
        if (playerGeneral == null || playerGeneral.uid != generalUID)
        {
            playerGeneral = Player.Instance.getGeneral(generalUID);
        }
        if (playerGeneral == null)
        {
            return;
        }
        FormationInfo formationInfo = GameConfig.Instance.GetFormationInfo(formationID);
        if (formationInfo == null)
        {
            return;
        }
        playerGeneral.formationLvup(formationInfo.ID, formationInfo.Lv);
        m_formationInfo = playerGeneral.getFormation(formationInfo.ID);

        showUpgradeAni();
        UpdateFormationUpgradeInfo();
    }
    /// <summary>
    /// Waits delay seconds, then runs the formation level-up refresh.
    /// </summary>
    IEnumerator delayUpdateFormationInfo(float delay)
    {
        yield return new WaitForSeconds(delay);
        UpdateFormationUpgradeInfo();
    }
    /// <summary>
    /// Redraws the formation frame, then plays the formation label's "levelup" clip and the star
    /// particles.
    /// </summary>
    void UpdateFormationUpgradeInfo()
    {
        updateFormationInfo();

        // show upgradeNode animation
        aniFormationLab.Play("levelup");

        // show particle effect
        parUpgradeStar.Play();
    }
    /// <summary>
    /// Asks the server to make the shown formation current; level 0 formations are not sent.
    /// </summary>
    void on_formation_change_button_clicked(GameObject sender)
    {
        if (m_selectPlayerGeneral == null || m_formationInfo == null)
            return;

        if (m_formationInfo.lv == 0)
        {
            return;
        }
        NetMsg.SendEquipFormationRpt((int)m_selectPlayerGeneral.uid, m_formationInfo.id);
    }
    /// <summary>
    /// Applies the change only for the selected general, then refreshes the formation frame and its
    /// slot icon.
    /// </summary>
    public void OnRecvEquipFormationNtf(int Errcode, uint generalUID, int formationID)
    {
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        if (m_selectPlayerGeneral == null || m_selectPlayerGeneral.uid != generalUID)
        {
            return;
        }
        m_selectPlayerGeneral.setCurrFormation(formationID);
        m_formationInfo = m_selectPlayerGeneral.getCurrFormation();
        updateFormationInfo();

        _updateFormationItem();
    }
    public void updateFormationInfo(formation_info formation)
    {
        m_formationInfo = formation;
        updateFormationInfo();
    }
    /// <summary>
    /// Passes the general and formation to the FormationFrame component, refreshes the level
    /// labels, then sets learn, upgrade and change buttons and the tip.
    /// </summary>
    private void updateFormationInfo()
    {
        if (m_selectGeneralInfo == null || m_formationInfo == null)
            return;
        string strControlName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_FRAME);
        FormationFrame frame = m_frameControlList[STR_FORMATION_FRAME_NAME][strControlName].GetComponent<FormationFrame>();
        if (frame == null)
        {
            return;
        }
        frame.playerGeneral = m_selectPlayerGeneral;
        frame.formation = m_formationInfo;
        frame.updateFormationInfo();

        RefreshLevelInfo();

        string cplName = string.Empty;
        string controlName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_LEARN_BUTTON);
        string controlName2 = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_UPGRADE_BUTTON);
        string controlName3 = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_CHANGE_BUTTON);
        // update learn and upgrade button
        if (m_selectPlayerGeneral != null)
        {
            NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName3].gameObject, false);
            NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName].gameObject, true);

            if (m_formationInfo.lv >= 1)
            {
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName].gameObject, false);
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName2].gameObject, true);

                m_frameControlList[STR_FORMATION_FRAME_NAME][controlName3].GetComponent<UIButton>().isEnabled = true;
                // With no current formation, id 0 is compared; GameConfig.isSameFormation decides
                // whether the shown formation counts as the current one, which disables the change
                // button.
                int iFormationlID = 0;
                if (m_selectPlayerGeneral.getCurrFormation() != null)
                {
                    iFormationlID = m_selectPlayerGeneral.getCurrFormation().id;
                }
                if (GameConfig.Instance.isSameFormation(iFormationlID, m_formationInfo.id))
                {
                    m_frameControlList[STR_FORMATION_FRAME_NAME][controlName3].GetComponent<UIButton>().isEnabled = false;
                    cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_MAXLV_TIP_TEXT);
                    m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1021);
                }
                else
                {
                    m_frameControlList[STR_FORMATION_FRAME_NAME][controlName3].GetComponent<UIButton>().isEnabled = true;
                    cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_MAXLV_TIP_TEXT);
                    m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1020);
                }
            }
            else
            {
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName].gameObject, true);
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName2].gameObject, false);
                m_frameControlList[STR_FORMATION_FRAME_NAME][controlName3].GetComponent<UIButton>().isEnabled = false;
            }

            // formation max level
            if (m_formationInfo.lv >= m_selectPlayerGeneral.getLevel() || m_formationInfo.lv >= 60)
            {
                m_frameControlList[STR_FORMATION_FRAME_NAME][controlName].GetComponent<UIButton>().isEnabled = false;
                m_frameControlList[STR_FORMATION_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = false;
                cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_CONSUME_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].gameObject, false);

                cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_MAXLV_TIP_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].gameObject, true);
                cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_MAXLV_TIP_TEXT);
                if (m_formationInfo.lv >= 60)
                {
                    m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1022);
                }
                else
                {
                    m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1024);
                }
            }
            else
            {
                // Below the cap exactly one of learn (level 0) or upgrade (level 1 or more) is
                // enabled and the cost group is shown.
                if (m_formationInfo.lv >= 1)
                {
                    m_frameControlList[STR_FORMATION_FRAME_NAME][controlName].GetComponent<UIButton>().isEnabled = false;
                    m_frameControlList[STR_FORMATION_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = true;
                }
                else
                {
                    m_frameControlList[STR_FORMATION_FRAME_NAME][controlName].GetComponent<UIButton>().isEnabled = true;
                    m_frameControlList[STR_FORMATION_FRAME_NAME][controlName2].GetComponent<UIButton>().isEnabled = false;
                }
                cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_CONSUME_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].gameObject, true);

                cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_MAXLV_TIP_PARENT);
                NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName3].gameObject, false);
            NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName].gameObject, false);
            NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][controlName2].gameObject, false);
            cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_CONSUME_PARENT);
            NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].gameObject, false);

            cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_MAXLV_TIP_PARENT);
            NGUITools.SetActive(m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].gameObject, true);
            cplName = StringEnum.GetStringValue(FORMATION_UI_CONTROL.STR_FORMATION_MAXLV_TIP_TEXT);
            m_frameControlList[STR_FORMATION_FRAME_NAME][cplName].GetComponent<UILabel>().text = GameConfig.Instance.GetGloableString(1023);
        }
    }
    #endregion
    #region 武将界面
    /// <summary>
    /// Saves the selected uid and current scene as the return target, then opens the assist general
    /// scene.
    /// </summary>
    private void on_assistgeneral_button_clicked(NGUIExtraControl sender)
    {
        NetworkManager.Instance.sendLock = false;
        if (m_selectPlayerGeneral == null)
            return;
        CheckManager.Instance.setGeneralListControlUID(m_selectPlayerGeneral.uid);
        SceneManager.Instance.returnSceneID = SceneManager.Instance.sceneID;
        SceneManager.Instance.LoadScene(SceneDefine.Scene_AssistGeneral);
    }
    /// <summary>
    /// Switches the page control to page index 3.
    /// </summary>
    void on_level_button_clicked(GameObject obj)
    {
        if (_pageControl != null)
        {
            _pageControl.setPage(3, false);
        }
    }
    /// <summary>
    /// Saves the selected uid; the return scene stays 0 when the previous scene id is 12, otherwise
    /// it is the current scene.
    /// </summary>
    void on_rising_button_clicked(GameObject obj)
    {
        if (m_selectPlayerGeneral != null)
        {
            CheckManager.Instance.setGeneralListControlUID(m_selectPlayerGeneral.uid);
        }
        SceneManager.Instance.returnSceneID = 0;
        if (SceneManager.Instance.prevSceneID != 12)
        {
            SceneManager.Instance.returnSceneID = SceneManager.Instance.sceneID;
        }
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralStar);
    }
    void on_general_recruit_button_clicked(GameObject sender)
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralRecruit);
    }
    /// <summary>
    /// Sends the deploy request only for an inactive general, with fewer than 3 active generals and
    /// no active general sharing its ID.
    /// </summary>
    void on_general_enter_button_clicked(GameObject sender)
    {
        if (m_selectPlayerGeneral == null)
            return;

        // 武将已出战
        if (m_selectPlayerGeneral.isActive())
        {
            return;
        }

        // 判断出战武将上限
        if (Player.Instance.getActiveGeneralCount() >= 3)
        {
			InterfaceManager.Instance.NoticeMessage(1032);
            return;
        }

        // 检测是否可以触发相同武将同时上阵
        if (Player.Instance.isActiveGeneralByID(m_selectPlayerGeneral.getID()))
        {
            // The duplicate notice is shown only when string 1055 is non-empty, formatted with the
            // general's name.
            string text = GameConfig.Instance.GetGloableString(1055);
            if (text != null && text != string.Empty)
            {
                string message = string.Format(text, m_selectPlayerGeneral.generalInfo.Name);
                InterfaceManager.Instance.NoticeMessage(message);
            }
            return;
        }

        // send active general
        NetMsg.SendEquipGeneralRpt((int)m_selectPlayerGeneral.uid);
        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }
    /// <summary>
    /// Sends the recall request only when the selected general is currently active.
    /// </summary>
    void on_general_back_button_clicked(GameObject sender)
    {
        if (m_selectPlayerGeneral == null)
            return;
        if (Player.Instance.getActiveGeneral(m_selectPlayerGeneral.uid) == null)
        {
            return;
        }
        // send back general
        NetMsg.SendUnequipGeneralRpt((int)m_selectPlayerGeneral.uid);
        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }
    /// <summary>
    /// Ends the waiting notice, resolves the general, and updates the list only when
    /// Player.ActiveGeneral reports success.
    /// </summary>
    public void OnRecvEquipGeneralNtf(int Errcode, uint generalUid)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        PlayerGeneral playerGeneral = m_selectPlayerGeneral;
        if (playerGeneral == null || playerGeneral.uid != generalUid)
        {
            playerGeneral = Player.Instance.getGeneral(generalUid);
        }
        if (playerGeneral == null)
        {
            return;
        }
        if (Player.Instance.ActiveGeneral(playerGeneral))
        {
            if (m_pGeneralListUI != null)
            {
                m_pGeneralListUI.general_enter(playerGeneral.uid);
            }
        }
    }
    /// <summary>
    /// Recall counterpart: the list is updated only when DeactivateGeneral reports success.
    /// </summary>
    public void OnRecvUnequipGeneralNtf(int Errcode, uint generalUid)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        PlayerGeneral playerGeneral = m_selectPlayerGeneral;
        if (playerGeneral == null || playerGeneral.uid != generalUid)
        {
            playerGeneral = Player.Instance.getGeneral(generalUid);
        }
        if (playerGeneral == null)
        {
            return;
        }
        if (Player.Instance.DeactivateGeneral(playerGeneral))
        {
            if (m_pGeneralListUI != null)
            {
                m_pGeneralListUI.general_back(playerGeneral.uid);
            }
        }
    }
    #endregion
    #endregion
    #region update general panel
    /// <summary>
    /// Shows the general frame for the selected uid and picks one status mark, checked in order:
    /// active, manor, assist; none leaves select false.
    /// </summary>
    public void updateGeneralInfo()
    {
        if (m_selectGeneralInfo == null || m_selectPlayerGeneral == null)
            return;
        string strControlName = STR_GENERAL_FRAME_NAME;
        GeneralFrame frame = m_controlList[strControlName].GetComponent<GeneralFrame>();
        if (frame == null)
        {
            return;
        }

        frame.Show(m_selectPlayerGeneral.uid);
		if (m_selectPlayerGeneral.isActive())
		{
			Util.setUISpriteImage(frame._sprSelectMark, "general_action");
			frame.select = m_selectPlayerGeneral.isActive();
		}
		else if (m_selectPlayerGeneral.isManorGeneral())
		{
			Util.setUISpriteImage(frame._sprSelectMark, "general_manor");
			frame.select = m_selectPlayerGeneral.isManorGeneral();
		}
		else if (m_selectPlayerGeneral.isAssistGeneral())
		{
			Util.setUISpriteImage(frame._sprSelectMark, "general_assist");
			frame.select = m_selectPlayerGeneral.isAssistGeneral();
		}
		else
		{
			frame.select = false;
		}

        // Refreshes every slot icon on the general frame, then toggles the enter and back buttons
        // by whether the general is active.
        _updateEquipList();
        _updateSkillList();

        _updateCorpsItem();
        _updateFormationItem();
        _updateAssistGeneralItem();

        string controlName = StringEnum.GetStringValue(GENERAL_UI_CONTROL.STR_GENERAL_ENTER_BUTTON);
        string controlName2 = StringEnum.GetStringValue(GENERAL_UI_CONTROL.STR_GENERAL_BACK_BUTTON);

        if (Player.Instance.getActiveGeneral(m_selectPlayerGeneral.uid) != null)
        {
            NGUITools.SetActive(m_frameControlList[STR_GENERAL_FRAME_NAME][controlName].gameObject, false);
            NGUITools.SetActive(m_frameControlList[STR_GENERAL_FRAME_NAME][controlName2].gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_frameControlList[STR_GENERAL_FRAME_NAME][controlName].gameObject, true);
            NGUITools.SetActive(m_frameControlList[STR_GENERAL_FRAME_NAME][controlName2].gameObject, false);
        }
    }
    /// <summary>
    /// Slots 0, 1 and 2 get the weapon, mount and military book; an empty position passes null.
    /// </summary>
    private void _updateEquipList()
    {
        if (m_selectPlayerGeneral == null)
        {
            return;
        }
        equip_info weaponEquip = m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_Weapon);
        equip_info mountEquip = m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_Mount);
        equip_info milBookEquip = m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_MilitaryBook);
        _updateEquip_Item(weaponEquip, 0);
        _updateEquip_Item(mountEquip, 1);
        _updateEquip_Item(milBookEquip, 2);
    }
    /// <summary>
    /// Fills the three skill slots in order and passes null beyond the general's skill count; e.g.
    /// two skills fill slots 0 and 1 and clear slot 2. Requires a selected general.
    /// </summary>
    private void _updateSkillList()
    {
        List<skill_info> vctSkillInfo = m_selectPlayerGeneral.getSkills();
        skill_info skillInfo = null;
        for (int index = 0; index < STR_FRAME_SKILL.Length; index++)
        {
            if (index < vctSkillInfo.Count)
            {
                skillInfo = vctSkillInfo[index];
                _updateSkill_Item(skillInfo, index);
            }
            else
            {
                _updateSkill_Item(null, index);
            }
        }
    }
    /// <summary>
    /// Sets the slot item, shows the empty mark when there is no item, and shows the tip arrow only
    /// for an empty slot when usable equipment of the slot's subtype (index 0 weapon, 1 mount, 2
    /// military book) exists.
    /// </summary>
    private void _updateEquip_Item(equip_info equip, int index)
    {
        string controlName = STR_FRAME_EQUIP[index];
        SimpleItemControl item = m_controlList[controlName].GetComponent<SimpleItemControl>();
        if (item == null)
        {
            return;
        }
        item.general = m_selectPlayerGeneral;
        item.setItem(equip);

        UISprite sprite = m_controlList[STR_FRAME_EQUIP_EMPTY_MARK[index]].GetComponent<UISprite>();
        if (sprite != null)
        {
            if (equip != null)
            {
                NGUITools.SetActive(sprite.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(sprite.gameObject, true);
            }
        }
        sprite = m_controlList[STR_FRAME_EQUIP_TIP[index]].GetComponent<UISprite>();
        if (sprite != null)
        {
            NGUITools.SetActive(sprite.gameObject, false);
            if (CheckManager.Instance.IsEquipShowTip())
            {

                ItemSubType type = ItemSubType.ItemSubType_Weapon;
                if (index == 1)
                {
                    type = ItemSubType.ItemSubType_Mount;
                }
                if (index == 2)
                {
                    type = ItemSubType.ItemSubType_MilitaryBook;
                }
                if (equip == null && Player.Instance.playerPackage.isHaveUseableEquips(type))
                {
                    NGUITools.SetActive(sprite.gameObject, true);
                }
            }
        }
    }

    /// <summary>
    /// Sets the skill icon, clears every slot highlight, shows the fate mark when that optional
    /// control exists and the skill is a fate skill, and shows the tip arrow when the skill can be
    /// upgraded.
    /// </summary>
    private void _updateSkill_Item(skill_info skill, int index)
    {
        string controlName = STR_FRAME_SKILL[index];
        SimpleSkillControl item = m_controlList[controlName].GetComponent<SimpleSkillControl>();
        if (item == null)
        {
            return;
        }
        item.setSkill(skill);

        showIconFrame(-1);
        UISprite sprite = null;
        if (m_controlList.ContainsKey(STR_FRAME_SKILL_FATE_MARK[index]))
        {
            sprite = m_controlList[STR_FRAME_SKILL_FATE_MARK[index]].GetComponent<UISprite>();
            if (sprite != null)
            {
                if (skill != null && m_selectPlayerGeneral.isFateSkill(skill.id))
                {
                    NGUITools.SetActive(sprite.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(sprite.gameObject, false);
                }
            }
        }

        sprite = m_controlList[STR_FRAME_SKILL_TIP[index]].GetComponent<UISprite>();
        if (sprite != null)
        {
            NGUITools.SetActive(sprite.gameObject, false);
            if (CheckManager.Instance.IsEquipShowTip() && skill != null && skill.isCanUpgrade(m_selectPlayerGeneral))
            {
                NGUITools.SetActive(sprite.gameObject, true);
            }
        }
    }
    /// <summary>
    /// Sets slot 0's icon from the current corps' soldier config; expects a current corps, since
    /// its id is read directly.
    /// </summary>
    private void _updateCorpsItem()
    {
        corps_info corpsInfo = m_selectPlayerGeneral.getCurrCorps();
        string controlName = STR_FRAME_FORMATION_ICON[0];
        UISprite sprite = m_controlList[controlName].GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }
        SoldierInfo soldierInfo = GameConfig.Instance.GetSoldierInfo(corpsInfo.id);
        if (soldierInfo == null)
        {
            return;
        }
        if (Util.setUISpriteImage(sprite, soldierInfo.HeadIcon) == true)
        {
            Vector3 localScale = sprite.gameObject.transform.localScale;
            localScale.x *= FRAME_FORMATION_ICON_SCALE;
            localScale.y *= FRAME_FORMATION_ICON_SCALE;
            sprite.gameObject.transform.localScale = localScale;
        }

        RefreshLevelInfo();
    }
    /// <summary>
    /// Sets slot 1's icon from the current formation's config; expects a current formation, since
    /// its id is read directly.
    /// </summary>
    private void _updateFormationItem()
    {
        formation_info formationInfo = m_selectPlayerGeneral.getCurrFormation();
        string controlName = STR_FRAME_FORMATION_ICON[1];
        UISprite sprite = m_controlList[controlName].GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }
        FormationInfo fInfo = GameConfig.Instance.GetFormationInfo(formationInfo.id);
        if (fInfo == null)
        {
            return;
        }
        if (Util.setUISpriteImage(sprite, fInfo.Icon) == true)
        {
            Vector3 localScale = sprite.gameObject.transform.localScale;
            localScale.x *= FRAME_FORMATION_ICON_SCALE;
            localScale.y *= FRAME_FORMATION_ICON_SCALE;
            sprite.gameObject.transform.localScale = localScale;
        }

        RefreshLevelInfo();
    }
    /// <summary>
    /// Slot 2 uses AssistGeneral_Icon1 when isExistAssistGeneral(0) is true and AssistGeneral_Icon2
    /// otherwise; the tip shows only with no assist general and a usable general available.
    /// </summary>
    private void _updateAssistGeneralItem()
    {
        bool bAssist = m_selectPlayerGeneral.isExistAssistGeneral(0);
        string controlName = STR_FRAME_FORMATION_ICON[2];
        UISprite sprite = m_controlList[controlName].GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }
        string strIcon = "AssistGeneral_Icon1";
        if (!bAssist)
        {
            strIcon = "AssistGeneral_Icon2";
        }
        Util.setUISpriteImage(sprite, strIcon);

        sprite = m_controlList[STR_FRAME_FORMATION_TIP[2]].GetComponent<UISprite>();
        if (sprite != null)
        {
            NGUITools.SetActive(sprite.gameObject, false);
            if (CheckManager.Instance.IsEquipShowTip() && !bAssist && Player.Instance.isHaveUseableGeneral(null))
            {
                NGUITools.SetActive(sprite.gameObject, true);
            }
        }
    }
    #endregion
}
#endregion
