/*
 * Runs the pre-battle comparison screen: it slides the two general panels in, fills the labels
 * comparing the player's and the enemy's selected generals, and loads the stage scene once a short
 * timer runs out. Awake indexes every NGUIExtraControl child by its GameObject name, and later
 * steps reach their widgets only through that dictionary, so Awake must run before Start fills any
 * label. Start plays the panel animation and fills the formation, soldier, troop-count and
 * portrait widgets from BattleManager and GameConfig. Update then counts down m_fLoadWaitTime and
 * calls startBattle when it reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameUtility;
public class ReadyContrastUI : BaseUI
{
    const string STR_ITEMS_LEFT = "left_items";
    const string STR_ITEMS_RIGHT = "right_items";
    const string STR_CONTRAST_FRAME = "contrast_frame";

    const string STR_FORMATION_1 = "labFormation_1";
    const string STR_SOLDIER_1 = "labSoldier_1";
    const string STR_LEADNUM_1 = "labLeadNum_1";

    const string STR_FORMATION_2 = "labFormation_2";
    const string STR_SOLDIER_2 = "labSoldier_2";
    const string STR_LEADNUM_2 = "labLeadNum_2";
    
    const string STR_ITEM1 = "npcItem1";
    const string STR_ITEM2 = "npcItem2";

    public Shader Enable_TransColorShader;

    static string[] ITEM_NAME_ARRAY = new string[] { STR_ITEM1, STR_ITEM2 };

    /// <summary>
    /// Widgets keyed by GameObject name and filled in Awake; if two children share a name, the
    /// later one found replaces the earlier.
    /// </summary>
    Dictionary<string, NGUIExtraControl> m_controlList;


    /// <summary>
    /// Seconds left before the stage scene loads; Update subtracts the frame time from it.
    /// </summary>
    float m_fLoadWaitTime = 2f;
    
    public override void Awake()
    {
        base.Awake();
        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] nguiControlList = GetComponentsInChildren<NGUIExtraControl>();
        foreach (var nguiControl in nguiControlList)
        {
            // Indexing by name means every key looked up later must exist among the children, or
            // the dictionary lookup throws.
            m_controlList[nguiControl.name] = nguiControl;
        }
        
        TweenPosition tweenPosition = null;

        tweenPosition = m_controlList[STR_ITEMS_LEFT].GetComponent<TweenPosition>();
        if (tweenPosition != null)
        {
            // Sampling at factor 0 puts the panel at the tween's start position. Disabling the
            // tween then hands the movement to iTween.
            tweenPosition.Sample(0,false);

            tweenPosition.enabled = false;

            // iTween replays the same move from the tween's start to its 'to' position with the
            // tween's duration and delay, but with easeInOutQuad easing and in local space.
            Vector3 endPos = tweenPosition.to;
            iTween.MoveTo(tweenPosition.gameObject, iTween.Hash(
                                                "position", endPos,
                                                "time", tweenPosition.duration,
                                                "delay", tweenPosition.delay,
                                                "isLocal", true,
                                                "easetype", iTween.EaseType.easeInOutQuad));
        }

        tweenPosition = m_controlList[STR_ITEMS_RIGHT].GetComponent<TweenPosition>();
        if (tweenPosition != null)
        {
            tweenPosition.Sample(0, false);

            tweenPosition.enabled = false;

            Vector3 endPos = tweenPosition.to;
            iTween.MoveTo(tweenPosition.gameObject, iTween.Hash(
                                                "position", endPos,
                                                "time", tweenPosition.duration,
                                                "delay", tweenPosition.delay,
                                                "isLocal", true,
                                                "easetype", iTween.EaseType.easeInOutQuad));
        }

        tweenPosition = m_controlList[STR_CONTRAST_FRAME].GetComponent<TweenPosition>();
        if (tweenPosition != null)
        {
            // The frame tween is not replaced: it is put back at its start and re-enabled so it
            // plays itself from the beginning.
            tweenPosition.Sample(0,false);
            tweenPosition.Reset();

            tweenPosition.enabled = true;
        }
    }

    public override void Start()
    {
        base.Start();

        // The labels are filled only after Show, using the generals that BattleManager holds as
        // selected for this battle.
        Show();

        updateGeneralAttr();
        updateSoldierFormationAttr();

        AudioManager.Instance.PlaySound("UI_resolute_01");
    }
    
    public override void Update()
    {
        m_fLoadWaitTime -= Time.deltaTime;
        
        // Once the countdown is spent, the scene load for the battle stage is requested with a
        // fade through black.
        if (m_fLoadWaitTime <= 0f)
        {
            startBattle();
        }
    }

    void startBattle()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
    }

    /// <summary>
    /// Fills three pairs of labels, with side 1 for the player and side 2 for the enemy: formation
    /// name, soldier type name and troop count. The attribute notes are appended only when
    /// CheckManager allows them. Nothing is written unless both generals exist.
    /// </summary>
    void updateSoldierFormationAttr()
    {
        BattleGeneral selfGeneral = BattleManager.Instance.getSelectedGeneral(true);
        BattleGeneral enemyGeneral = BattleManager.Instance.getSelectedGeneral(false);
        if(selfGeneral == null || enemyGeneral == null)
            return;

        string restrain = GameConfig.Instance.GetGloableString(3050);
        // Both suffixes are wrapped in NGUI colour markup, where [ff0000] starts red text and [-]
        // ends it. The second one keeps a {0} slot for the percentage.
        restrain = "([ff0000]" + restrain + "[-])";

        string showAttr = GameConfig.Instance.GetGloableString(3051);
        showAttr = "([ff0000]" + showAttr + "{0}[-])";

        UILabel label_1 = null;
        UILabel label_2 = null;


        label_1 = m_controlList[STR_FORMATION_1].GetComponent<UILabel>();
        label_2 = m_controlList[STR_FORMATION_2].GetComponent<UILabel>();
        if (label_1 != null && label_2 != null)
        {
            FormationInfo formation1 = GameConfig.Instance.GetFormationInfo(selfGeneral.formations.id);
            FormationInfo formation2 = GameConfig.Instance.GetFormationInfo(enemyGeneral.formations.id);

            label_1.text = formation1.Name;
            label_2.text = formation2.Name;

            // A side's formation label gets the note when isFormationRestriction is true with that
            // side's formation as the first argument. Both sides can get it, or neither.
            if (CheckManager.Instance.checkShowSoldierFormationAttr())
            {
                if (GameConfig.Instance.isFormationRestriction(formation1, formation2))
                {
                    label_1.text += restrain;
                }

                if (GameConfig.Instance.isFormationRestriction(formation2, formation1))
                {
                    label_2.text += restrain;
                }
            }
        }
        

        label_1 = m_controlList[STR_SOLDIER_1].GetComponent<UILabel>();
        label_2 = m_controlList[STR_SOLDIER_2].GetComponent<UILabel>();
        if (label_1 != null && label_2 != null)
        {
            SoldierInfo soldier1 = GameConfig.Instance.GetSoldierInfo(selfGeneral.corps.id);
            SoldierInfo soldier2 = GameConfig.Instance.GetSoldierInfo(enemyGeneral.corps.id);
            
            label_1.text = soldier1.Name;
            label_2.text = soldier2.Name;


            if (CheckManager.Instance.checkShowSoldierFormationAttr())
            {
                int selfHit = AttrCalculate.calculateHitRate(soldier1, soldier2);
                int enemyHit = AttrCalculate.calculateHitRate(soldier2, soldier1);

                // Only the side with the lower hit rate gets the gap appended. For example, self
                // 80 and enemy 95 makes label_1 end with the red note and "15%". Equal rates add
                // nothing.
                if (selfHit < enemyHit)
                {
                    label_1.text += string.Format(showAttr, System.Math.Abs(selfHit - enemyHit).ToString()+"%");
                }
                else if (selfHit > enemyHit)
                {
                    label_2.text += string.Format(showAttr, System.Math.Abs(enemyHit - selfHit).ToString() + "%");
                }
            }
        }
        
        label_1 = m_controlList[STR_LEADNUM_1].GetComponent<UILabel>();
        label_2 = m_controlList[STR_LEADNUM_2].GetComponent<UILabel>();
        if (label_1 != null && label_2 != null)
        {
            label_1.text = selfGeneral.soldierNum.ToString();
            label_2.text = enemyGeneral.soldierNum.ToString();
        }
    }
    
    /// <summary>
    /// Puts each general's second head icon on the portrait item of the same index in
    /// ITEM_NAME_ARRAY. Index 0 is the player's selected general and index 1 the enemy's. An item
    /// whose general is null keeps its current sprite.
    /// </summary>
    void updateGeneralAttr()
    {
        GameObject itemObject = null;
        SoldierInfo soldierInfo = null;
        UISprite sprite = null;

        BattleGeneral general;

        for (int i = 0; i < ITEM_NAME_ARRAY.Length; i++)
        {
            if (i == 0)
            {
                general = BattleManager.Instance.getSelectedGeneral(true);
            }
            else
            {
                general = BattleManager.Instance.getSelectedGeneral(false);
            }

            if (general == null)
                continue;

            soldierInfo = GameConfig.Instance.GetSoldierInfo(general.corps.id);

            itemObject = m_controlList[ITEM_NAME_ARRAY[i]].gameObject;

            // The portrait is the first UISprite found under the item, so a sprite added ahead of
            // it in the hierarchy would receive the icon instead.
            sprite = itemObject.GetComponentInChildren<UISprite>();
            Util.setUISpriteImage(sprite, general.generalInfo.HeadIcon2);
        }
    }
}
