/*
 * Drives a general's equipment panel of nine slots: three equipment slots, three skill slots, and
 * the corps, formation and assist-general icons. Each slot is a child control found by its fixed
 * name. Awake indexes child controls by name, wires the click handlers, registers the page with
 * InterfaceManager and caches the selection frames. SelectGeneral or OnSelectGeneralEvent then
 * stores the general and repaints every slot from that general's equipment, skills, current corps
 * and formation, and assist state. Hint sprites appear only when CheckManager allows tips and the
 * slot can be upgraded or filled. A name missing from m_controlList throws KeyNotFoundException
 * when it is looked up, except for the skill fate marks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class GeneralEquipPage : MonoBehaviour
{
    //-------------------------------Control Constant Variable-------------------------------

#region STATIC_STR
    static string[] STR_FRAME_SKILL_FATE_MARK = { "skill1_fate", "skill2_fate", "skill3_fate" };

    /// <summary>
    /// Markers indexed like STR_FRAME_EQUIP. Each is visible exactly when its slot has no
    /// equipment.
    /// </summary>
    static string[] STR_FRAME_EQUIP_EMPTY_MARK = { "equip1_empty", "equip2_empty", "equip3_empty" };
    //装备
    static string[] STR_FRAME_EQUIP = { "equip1", "equip2", "equip3" };

    //技能
    static string[] STR_FRAME_SKILL = { "skill1", "skill2", "skill3" };

    //阵型图标
    static string[] STR_FRAME_FORMATION_ICON = { "formation1_icon", "formation2_icon", "formation3_icon" };

    //装备可升级的提示图片
    static string[] STR_FRAME_EQUIP_TIP = { "equip1_tip", "equip2_tip", "equip3_tip" };

    //技能可升级的提示图片
    static string[] STR_FRAME_SKILL_TIP = { "skill1_tip", "skill2_tip", "skill3_tip" };

    //阵型/副将可升级的提示图片
    static string[] STR_FRAME_FORMATION_TIP = { "formation1_tip", "formation2_tip", "formation3_tip" };
#endregion

    private const float FRAME_EQUIP_ICON_SCALE = 0.7f;
    private const float FRAME_SKILL_ICON_SCALE = 0.7f;
    /// <summary>
    /// Scales the x and y of both the corps and the formation icon while z stays as it is. For
    /// example, a base scale of (1,1,1) becomes (0.7,0.7,1).
    /// </summary>
    private const float FRAME_FORMATION_ICON_SCALE = 0.7f;

    /// <summary>
    /// Keyed by GameObject name in Awake. If two children share a name, the one visited later
    /// replaces the earlier one.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;

    // The corps and formation icons' scales before their first image; see Util.getIconBaseScale.
    private Vector3? m_corpsIconBaseScale;
    private Vector3? m_formationIconBaseScale;

    /// <summary>
    /// Keys 0 to 2 hold the equipment frames, 3 to 5 the skill frames and 6 to 8 the corps,
    /// formation and assist frames, filled by initializeUIFX. A key is absent when no transform
    /// with its name was found.
    /// </summary>
    private Dictionary<int, Transform> iconFrameList = new Dictionary<int, Transform>();

    //-------------------------------Control Constant Variable-------------------------------

    //-------------------------------Business Logical Member Variable--------------------------

    //当前选中的武将
    PlayerGeneral m_selectPlayerGeneral;

    //当前选中的装备
    equip_info m_equipInfo;

    //当前选中的技能
    skill_info m_skillInfo;

    //当前选中的兵种
    corps_info m_corpsInfo;

    //当前选中的阵型
    formation_info m_formationInfo;
    //-------------------------------Business Logical Member Variable--------------------------

    //兵种等级
    public UILabel _labSoliderLevel;

    //阵型等级
    public UILabel _labformationLevel;

    /// <summary>
    /// The tint given to the first UISprite of the frame that showIconFrame reveals. Its alpha of
    /// 225 is slightly below opaque.
    /// </summary>
    private Color32 defaultColor = new Color32(255, 80, 0, 225);

    /// <summary>
    /// Starts at -1, which matches no key in iconFrameList, so the call in Start hides every frame.
    /// </summary>
    private int lastSelectIcon = -1;
    //------------------------------Mono function---------------------------
    public void Awake()
    {
        // Indexing must happen before the handler wiring below, because every wiring line looks
        // controls up by name.
        m_controlList = new Dictionary<string, NGUIExtraControl>();
        // The parameterless GetComponentsInChildren skips inactive objects. The named slot
        // controls must therefore be active when Awake runs, or their later lookups throw.
        foreach (NGUIExtraControl con in GetComponentsInChildren<NGUIExtraControl>())
        {
            m_controlList[con.name] = con;
        }

        //事件 Equip
        this.m_controlList[STR_FRAME_EQUIP[0]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_equip1_button_clicked));
        this.m_controlList[STR_FRAME_EQUIP[1]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_equip2_button_clicked));
        this.m_controlList[STR_FRAME_EQUIP[2]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_equip3_button_clicked));

        //事件 Skill
        this.m_controlList[STR_FRAME_SKILL[0]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_skill1_button_clicked));
        this.m_controlList[STR_FRAME_SKILL[1]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_skill2_button_clicked));
        this.m_controlList[STR_FRAME_SKILL[2]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_skill3_button_clicked));

        //事件 Formation
        this.m_controlList[STR_FRAME_FORMATION_ICON[0]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_soldier_button_clicked));
        this.m_controlList[STR_FRAME_FORMATION_ICON[1]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_formation_button_clicked));
        this.m_controlList[STR_FRAME_FORMATION_ICON[2]].clickEvents.Add(new NGUIExtraControl.ClickEvent(this.on_assistgeneral_button_clicked));

		// Makes the page reachable through InterfaceManager.Instance.generalEquipPage.
		InterfaceManager.Instance.generalEquipPage = this;
        // Needs the filled m_controlList, since it climbs to parents from the equipment, skill and
        // formation controls.
        initializeUIFX();
    }

    // Use this for initialization
    public void Start()
    {
        // Hides all cached selection frames when the page first runs.
        showIconFrame(lastSelectIcon);
    }

    /// <summary>
    /// Writes the current corps and formation levels into the two labels and sets the first two
    /// formation tips. It runs at the end of both _updateCorpsItem and _updateFormationItem, so a
    /// full repaint calls it twice. If corps or formation is null, that label keeps its old text.
    /// </summary>
    private void RefreshLevelInfo()
    {
        if (this.m_selectPlayerGeneral != null)
        {
            corps_info currentCorps = this.m_selectPlayerGeneral.getCurrCorps();
            formation_info currentFormation = this.m_selectPlayerGeneral.getCurrFormation();
            if (currentCorps != null)
            {
                _labSoliderLevel.text = currentCorps.lv.ToString();
            }
            if (currentFormation != null)
            {
                _labformationLevel.text = currentFormation.lv.ToString();
            }
            UISprite spr = null;
            // Each tip is hidden first and then shown again only when tips are enabled and that
            // level can be upgraded. A control without a UISprite leaves its tip untouched.
            spr = this.m_controlList[STR_FRAME_FORMATION_TIP[0]].GetComponent<UISprite>();
            if (spr != null)
            {
                NGUITools.SetActive(spr.gameObject, false);
                if (CheckManager.Instance.IsEquipShowTip() && currentCorps != null && currentCorps.isCanUpgrade(this.m_selectPlayerGeneral))
                {
                    NGUITools.SetActive(spr.gameObject, true);
                }
            }
            spr = this.m_controlList[STR_FRAME_FORMATION_TIP[1]].GetComponent<UISprite>();
            if (spr != null)
            {
                NGUITools.SetActive(spr.gameObject, false);
                if (CheckManager.Instance.IsEquipShowTip() && currentFormation != null && currentFormation.isCanUpgrade(this.m_selectPlayerGeneral))
                {
                    NGUITools.SetActive(spr.gameObject, true);
                }
            }
        }
    }

    // Update is called once per frame
    public void Update()
    {

    }
    //------------------------------Mono function---------------------------

    //------------------------------Interface-------------------------------

    public void SelectGeneral(PlayerGeneral playerGeneral)
    {
        this.m_selectPlayerGeneral = playerGeneral;
        
        //刷新UI
        this.updateGeneralInfo();
    }

    //获取当前选中的装备
    public equip_info getSelectedEquip() { return this.m_equipInfo; }

    //------------------------------Interface-------------------------------

    //------------------------------Event-------------------------------------
    public void OnSelectGeneralEvent(PlayerGeneral playerGeneral)
    {
        // Has the same effect as SelectGeneral: it replaces the general and repaints every slot.
        this.m_selectPlayerGeneral = playerGeneral;
        //刷新UI
        this.updateGeneralInfo();
    }

    //------------------------------Event-------------------------------------

    //------------------------------UI Event-------------------------------------
    public void on_equip1_button_clicked(NGUIExtraControl sender)
    {
    }
    public void on_equip2_button_clicked(NGUIExtraControl sender)
    {
    }
    public void on_equip3_button_clicked(NGUIExtraControl sender)
    {
    }
    void on_skill1_button_clicked(NGUIExtraControl sender)
    {
    }
    void on_skill2_button_clicked(NGUIExtraControl sender)
    {
    }
    void on_skill3_button_clicked(NGUIExtraControl sender)
    {
    }
    void on_soldier_button_clicked(NGUIExtraControl sender)
    {
    }
    void on_formation_button_clicked(NGUIExtraControl sender)
    {
    }

    void on_assistgeneral_button_clicked(NGUIExtraControl sender)
    {
        
    }
    //------------------------------UI Event-------------------------------------


    //------------------------------内部 Function-------------------------
    //刷新武将详细信息
    private void updateGeneralInfo()
    {
        //装备信息
        this._updateEquipList();
        //技能信息
        this._updateSkillList();
        //兵种
        this._updateCorpsItem();
        //阵型
        this._updateFormationItem();
        //副将
        this._updateAssistGeneralItem();
        return;

    }
    private void updateEquipInfo()
    {
        if (this.m_selectPlayerGeneral.generalInfo == null || m_equipInfo == null)
            return;
    }
    private void updateSkillInfo()
    {
        if (this.m_selectPlayerGeneral.generalInfo == null || m_skillInfo == null)
            return;
    }
    private void updateCorpsInfo()
    {
        if (this.m_selectPlayerGeneral.generalInfo == null || m_corpsInfo == null)
            return;
    }
    private void updateFormationInfo()
    {
        if (this.m_selectPlayerGeneral.generalInfo == null || m_formationInfo == null)
            return;
    }

    #region  RefreshUIRegion

    //装备
    void _updateEquipList()
    {
        // With no general selected, the equipment slots keep whatever they last showed.
        if (this.m_selectPlayerGeneral == null)
            return;
        // Slot 0 is the weapon, slot 1 the mount and slot 2 the military book. _updateEquip_Item
        // maps the same index to the item subtype it checks for its tip.
        equip_info weaponInfo = this.m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_Weapon);
        equip_info mountInfo = this.m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_Mount);
        equip_info mibookInfo = this.m_selectPlayerGeneral.getEquip(EquipPos.EquipPos_MilitaryBook);

        this._updateEquip_Item(weaponInfo, 0);
        this._updateEquip_Item(mountInfo, 1);
        this._updateEquip_Item(mibookInfo, 2);
    }

    void _updateSkillList()
    {
        List<skill_info> listskill = this.m_selectPlayerGeneral.getSkills();
        skill_info item_skill_info = null;
        // Always visits three slots. With two skills, slots 0 and 1 receive them and slot 2 is
        // cleared with null. Skills beyond the third are not shown.
        for (int i = 0; i < STR_FRAME_SKILL.Length; i++)
        {
            if (i < listskill.Count)
            {
                item_skill_info = listskill[i];
                this._updateSkill_Item(item_skill_info, i);
            }
            else
            {
                this._updateSkill_Item(null, i);
            }
        }
    }



    void _updateEquip_Item(equip_info equip, int index)
    {
        string control_name = STR_FRAME_EQUIP[index];
        // Without a SimpleItemControl the method returns before the empty marker and tip are
        // touched, so both keep their previous state.
        SimpleItemControl m_itemControl = this.m_controlList[control_name].GetComponent<SimpleItemControl>();
        if (m_itemControl == null)
        {
            return;
        }
        m_itemControl.general = m_selectPlayerGeneral;
        m_itemControl.setItem(equip);

        UISprite spr = null;
        spr = this.m_controlList[STR_FRAME_EQUIP_EMPTY_MARK[index]].GetComponent<UISprite>();
        if (spr!=null)
        {
            if (equip!=null)
            {
                NGUITools.SetActive(spr.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(spr.gameObject, true);
            }
        }
        spr = this.m_controlList[STR_FRAME_EQUIP_TIP[index]].GetComponent<UISprite>();
        if (spr != null)
        {
            NGUITools.SetActive(spr.gameObject, false);
            // The tip shows only when the slot is empty and the package holds a usable item of the
            // slot's subtype. For example, index 1 with no mount equipped and a usable mount in
            // the package shows the tip.
            if (CheckManager.Instance.IsEquipShowTip())
            {
                // Weapon is the default, so index 0, and any index other than 1 or 2, checks for
                // weapons.
                ItemSubType subType = ItemSubType.ItemSubType_Weapon;
                if (index == 1)
                    subType = ItemSubType.ItemSubType_Mount;
                if (index == 2)
                    subType = ItemSubType.ItemSubType_MilitaryBook;

                if (equip==null  && Player.Instance.playerPackage.isHaveUseableEquips(subType))
                {
                    NGUITools.SetActive(spr.gameObject, true);
                }
            }
        }
    }

    void _updateSkill_Item(skill_info skill, int index)
    {
        //基础武功
        string control_name = STR_FRAME_SKILL[index];
        SimpleSkillControl m_itemControl = this.m_controlList[control_name].GetComponent<SimpleSkillControl>();
        if(m_itemControl == null)
        {
            return;
        }
        
        m_itemControl.setSkill(skill);

        // Passing -1 hides all nine selection frames, so repainting any skill slot clears the
        // current highlight.
        showIconFrame(-1);

        UISprite spr = null;
        if(m_controlList.ContainsKey(STR_FRAME_SKILL_FATE_MARK[index]))
        {
            spr = this.m_controlList[STR_FRAME_SKILL_FATE_MARK[index]].GetComponent<UISprite>();

            if (spr != null)
            {
                // The fate mark appears only for a non-null skill whose id the general reports as
                // a fate skill. An empty slot hides it.
                if(skill != null && m_selectPlayerGeneral.isFateSkill(skill.id))
                {
                    NGUITools.SetActive(spr.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(spr.gameObject, false);
                }
            }
        }
        spr = this.m_controlList[STR_FRAME_SKILL_TIP[index]].GetComponent<UISprite>();
        if (spr != null)
        {
            NGUITools.SetActive(spr.gameObject, false);
            // The tip is hidden first and then shown only when tips are enabled and the skill
            // exists and can be upgraded.
            if (CheckManager.Instance.IsEquipShowTip() && skill != null && skill.isCanUpgrade(this.m_selectPlayerGeneral))
            {
                NGUITools.SetActive(spr.gameObject, true);
            }
        }
    }

    /// <summary>
    /// Shows the current corps' head icon from GameConfig's soldier table. If the sprite or the
    /// config entry is missing, it returns before RefreshLevelInfo, so this call then updates no
    /// levels or tips.
    /// </summary>
    private void _updateCorpsItem()
    {
        corps_info corpsInfo = this.m_selectPlayerGeneral.getCurrCorps();
        string control_name = STR_FRAME_FORMATION_ICON[0];
        UISprite spr = this.m_controlList[control_name].GetComponent<UISprite>();
        if (spr == null)
        {
            return;
        }
        SoldierInfo tabSoldier = GameConfig.Instance.GetSoldierInfo(corpsInfo.id);
        if (tabSoldier == null)
        {
            return;
        }

        // The shrink applies only when the image was set, once to the icon's base scale.
        if (Util.setUISpriteImage(spr, tabSoldier.HeadIcon))
        {
            Vector3 scale = Util.getIconBaseScale(spr, ref m_corpsIconBaseScale);
            scale.x *= FRAME_FORMATION_ICON_SCALE;
            scale.y *= FRAME_FORMATION_ICON_SCALE;
            spr.gameObject.transform.localScale = scale;
        }

        RefreshLevelInfo();
    }

    /// <summary>
    /// Mirrors _updateCorpsItem but uses the formation table's Icon. It keeps a separate stored
    /// base scale, so the two icons never share one.
    /// </summary>
    private void _updateFormationItem()
    {
        formation_info formationInfo = this.m_selectPlayerGeneral.getCurrFormation();
        string control_name = STR_FRAME_FORMATION_ICON[1];
        UISprite spr = this.m_controlList[control_name].GetComponent<UISprite>();
        
        if (spr == null)
        {
            return;
        }
        
        FormationInfo tabFormation = GameConfig.Instance.GetFormationInfo(formationInfo.id);
        
        if (tabFormation == null)
        {
            return;
        }

        if (Util.setUISpriteImage(spr, tabFormation.Icon))
        {
            Vector3 scale = Util.getIconBaseScale(spr, ref m_formationIconBaseScale);
            scale.x *= FRAME_FORMATION_ICON_SCALE;
            scale.y *= FRAME_FORMATION_ICON_SCALE;
            spr.gameObject.transform.localScale = scale;
        }

        RefreshLevelInfo();
    }

    /// <summary>
    /// Shows Icon1 when the general has an assist general in slot 0 and Icon2 otherwise. The image
    /// is not rescaled.
    /// </summary>
    private void _updateAssistGeneralItem()
    {
        bool isExist = this.m_selectPlayerGeneral.isExistAssistGeneral(0);
        string control_name = STR_FRAME_FORMATION_ICON[2];
        UISprite spr = this.m_controlList[control_name].GetComponent<UISprite>();

        if (spr == null)
        {
            return;
        }
        
        string sprName = "AssistGeneral_Icon1";
        if (!isExist)
        {
            sprName = "AssistGeneral_Icon2";
        }

        Util.setUISpriteImage(spr, sprName);

        spr = this.m_controlList[STR_FRAME_FORMATION_TIP[2]].GetComponent<UISprite>();
        if (spr != null)
        {
            NGUITools.SetActive(spr.gameObject, false);
            // The third formation tip shows only when tips are enabled, no assist general exists
            // and the player has a usable general.
            if (CheckManager.Instance.IsEquipShowTip() && isExist==false && Player.Instance.isHaveUseableGeneral(null))
            {
                NGUITools.SetActive(spr.gameObject, true);
            }
        }
    }

#endregion

    /// <summary>
    /// Collects the nine selection frames by name into iconFrameList. Equipment frames are searched
    /// under the first equipment control's parent, while skill and formation frames are searched
    /// two levels up. The searches include the starting transform itself and skip inactive objects.
    /// If a name occurs more than once, the last match wins.
    /// </summary>
    private void initializeUIFX()
    {
        Transform[] transForms;
        transForms = m_controlList[STR_FRAME_EQUIP[0]].transform.parent.GetComponentsInChildren<Transform>();
        foreach (Transform trans in transForms)
            if (trans.name == EQUIP_ICON_FRAME[0])
                iconFrameList[0] = trans;
            else if (trans.name == EQUIP_ICON_FRAME[1])
                iconFrameList[1] = trans;
            else if (trans.name == EQUIP_ICON_FRAME[2])
                iconFrameList[2] = trans;

        transForms = m_controlList[STR_FRAME_SKILL[0]].transform.parent.parent.GetComponentsInChildren<Transform>();
        foreach (Transform trans in transForms)
            if (trans.name == Skill_ICON_FRAME[0])
                iconFrameList[3] = trans;
            else if (trans.name == Skill_ICON_FRAME[1])
                iconFrameList[4] = trans;
            else if (trans.name == Skill_ICON_FRAME[2])
                iconFrameList[5] = trans;

        transForms = m_controlList[STR_FRAME_FORMATION_ICON[0]].transform.parent.parent.GetComponentsInChildren<Transform>();
        foreach (Transform trans in transForms)
            if (trans.name == FORMATION_ICON_FRAME[0])
                iconFrameList[6] = trans;
            else if (trans.name == FORMATION_ICON_FRAME[1])
                iconFrameList[7] = trans;
            else if (trans.name == FORMATION_ICON_FRAME[2])
                iconFrameList[8] = trans;
    }

    /// <summary>
    /// Shows the frame whose key equals index and tints it; every other frame is hidden. An index
    /// with no key, such as -1, hides all frames.
    /// </summary>
    private void showIconFrame(int index)
    {
        foreach (KeyValuePair<int, Transform> frame in iconFrameList)
        {
            if (frame.Key == index)
            {
                iconFrameList[frame.Key].gameObject.SetActiveRecursively(true);
                // This runs after the recursive activation so that GetComponentInChildren finds
                // the now active sprite.
                iconFrameList[frame.Key].gameObject.GetComponentInChildren<UISprite>().color = defaultColor;
            }
            else 
                iconFrameList[frame.Key].gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Entry i of these three arrays becomes key i, 3+i and 6+i respectively in iconFrameList.
    /// </summary>
    static string[] EQUIP_ICON_FRAME = new string[] {"equip1_frame", "equip2_frame", "equip3_frame"};
    static string[] Skill_ICON_FRAME = new string[] { "skill1_frame", "skill2_frame", "skill3_frame" };
    static string[] FORMATION_ICON_FRAME = new string[] { "formation1_frame", "formation2_frame", "formation3_frame" };
}
