/*
 * Drives the battle screen's heads-up display for the player's general (slot 1) and the enemy
 * general (slot 2): portraits, corps icons, labels, HP and MP bars, soldier counts, the timer, and
 * the skill, command, speed and retreat buttons. Awake indexes every NGUIExtraControl child by
 * GameObject name into m_controlList, and every later method looks its widgets up there. Update
 * runs each frame to refresh the timer, changed attributes and command-button state. _start does a
 * full forced refresh once the generals exist. Bar changes are animated by EasingToUpdate
 * coroutines, and m_easingVersion lets a newer update cancel an older rise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

/// <summary>
/// 主界面UI
/// </summary>
public class MainUI : BaseUI 
{
	//根节点名称
	private const string STR_SKILL_PARENT	= "skill";
	private const string STR_COMMAND_PARENT = "command";
	private const string STR_STATUS_PARENT	= "status";
	private const string STR_TIME			= "time";
	private const string STR_SOLDIER_STATUS = "soldierStatus";
	private const string STR_SEPARATE_LINE	= "Separate_DrawLine";

	//头像名称
	private const string STR_IMAGE_1		= "Image_1";
	private const string STR_IMAGE_2		= "Image_2";
	//军种图标名称
	private const string STR_ICON_CORPS_1	= "IconCorps_1";
	private const string STR_ICON_CORPS_2	= "IconCorps_2";
	//将领名称
	private const string STR_LAB_NAME_1		= "labName_1";
	private const string STR_LAB_NAME_2		= "labName_2";
	//将领等级
	private const string STR_LAB_LEVEL_1	= "labLevel_1";
	private const string STR_LAB_LEVEL_2	= "labLevel_2";
	//将领带兵数量
	private const string STR_LAB_LEADNUM_1	= "labLeadNum_1";
	private const string STR_LAB_LEADNUM_2	= "labLeadNum_2";
	//将领死亡数量
	private const string STR_LAB_DEATH_1	= "labDeathNum_1";
	private const string STR_LAB_DEATH_2	= "labDeathNum_2";
	//将领战斗力
	private const string STR_LAB_SORCE_1	= "labScore_1";
	private const string STR_LAB_SORCE_2	= "labScore_2";
	//将领血量标签
	private const string STR_LAB_HP_1		= "labHp_1";
	private const string STR_LAB_HP_2		= "labHp_2";
	//将领士气标签
	private const string STR_LAB_MP_1		= "labMp_1";
	private const string STR_LAB_MP_2		= "labMp_2";
	//将领血量进度名称
	private const string STR_HP_1			= "hp_1";
	private const string STR_HP_2			= "hp_2";
	//将领士气进度名称
	private const string STR_MP_1			= "mp_1";
	private const string STR_MP_2			= "mp_2";
	//将领血量进度背影名称
	private const string STR_HP_BG_1		= "hp_bg_1";
	private const string STR_HP_BG_2		= "hp_bg_2";
	//将领士气进度背景名称
	private const string STR_MP_BG_1		= "mp_bg_1";
	private const string STR_MP_BG_2		= "mp_bg_2";
	//将领技能能量名称
	private const string STR_ENERGY_1		= "energy_1";
	private const string STR_ENERGY_2		= "energy_2";

	//左右将领状态
	private const string STR_LEFT_STATUS	= "leftStatus";
	private const string STR_RIGHT_STATUS	= "rightStatus";

	private const string STR_SPEED_BUTTON	= "speedButton";
	private const string STR_RETREAT_BUTTON	= "retreatButton";
	
	//技能按钮
	private static string[] STR_SKILL_BUTTONS =
	{
		"SkillButton_1",
		"SkillButton_2",
		"SkillButton_3"
	};

	//指挥按钮
	private static string[] STR_CMD_BUTTONS =
	{
		"CmdButton_1",
		"CmdButton_2",
		"CmdButton_3"
	};

    private const string STR_TUTORIAL_SKILL			= "TutorialSkills";

    //技能打开按钮
    private const string STR_SKILL_OPEN_BUTTON  = "SkillButton";
    //指挥打开按钮
    private const string STR_COMMAND_OPEN_BUTTON = "CmdButton";

	/// <summary>
	/// Seconds that Update counts on the scaled game clock before canClickSkill turns back on; at a
	/// time scale of 2 this takes 0.15 real seconds.
	/// </summary>
	private const float skillClickWaitTime = 0.3f;

	/// <summary>
	/// Maps a child GameObject's name to its control. It is filled in Awake, and any lookup of a
	/// name not found among the children throws KeyNotFoundException.
	/// </summary>
	private Dictionary<string, NGUIExtraControl> m_controlList = null;
	private int closeNum;
	public MainUI()
	{
	}

	/// <summary>
	/// Builds the name index before anything else, because initializeFXUI, updateUITweenerAnim and
	/// the press handlers all read from it.
	/// </summary>
	public override void Awake() 
	{
		base.Awake();
		//解析所有子控件名称及其派生的NGUIExtraControl控件的引用
		m_controlList = new Dictionary<string, NGUIExtraControl>();
		NGUIExtraControl[] component_list = GetComponentsInChildren<NGUIExtraControl>();
		foreach(NGUIExtraControl control in component_list)
		{
			// The indexer overwrites, so if two children share a name, the one found later wins.
			m_controlList[control.name] = control;
		}

		// Press events fire on both press and release; the handlers act only when isDown is true.
		m_controlList[STR_IMAGE_1].pressEvents.Add(new NGUIExtraControl.PressEvent(on_general1_clicked));
		m_controlList[STR_IMAGE_2].pressEvents.Add(new NGUIExtraControl.PressEvent(on_general2_clicked));

		// Caches the command-button scale tweens, then puts the panel tweens back at their start
		// pose and turns them off until _startUIFadeIn plays them.
		initializeFXUI();				// NGUI 特效
		updateUITweenerAnim( false );
		InterfaceManager.Instance.mainUI = this;
	}

	public override void Start() 
	{
		base.Start();
        Show();
		// Hides all three skill buttons at once. skillOpen(true) then starts showSkill, which
		// calls Show on them after the coroutine's first yield.
		m_controlList[STR_SKILL_BUTTONS[0]].Visible = false;
		m_controlList[STR_SKILL_BUTTONS[1]].Visible = false;
		m_controlList[STR_SKILL_BUTTONS[2]].Visible = false;

		// isShowSkill starts false, so this call is not filtered out. Each commandOpen call plays
		// one command button's scale-in from 0.01 to 1.
		skillOpen(true);
		commandOpen(true,1);
		commandOpen(true,2);
		commandOpen(true,3);

		closeNum = 0;

        m_controlList[STR_TUTORIAL_SKILL].GetComponent<TutorialSkills>().Hide();

		// State 0 shows the disabled speed sprite; state 1 shows the normal 1x sprite.
		bool bShowSpeedButton = CheckManager.Instance.checkShowBattle_SpeedButton();
		if(!bShowSpeedButton)
		{
			UpdateSpeedButton(0);
		}
		else
		{
			UpdateSpeedButton(1);
		}
		bool bShowRetreatButton = CheckManager.Instance.checkShowBattle_RetreatButton();
		// Shows or hides the retreat button together with all its children.
		m_controlList[STR_RETREAT_BUTTON].gameObject.SetActiveRecursively(bShowRetreatButton);
	}

	public override void Update() 
	{	
		//计时器
		updateTime();
		//动态属性
		_updateDynamicAttr(false);
		//动态按钮状态
		_updateButtonState();

		// The timer runs only while canClickSkill is false and stops once the wait is reached, so
		// a later pause has to reset skillClickTime to start it again.
		if (skillClickTime < skillClickWaitTime && !canClickSkill)
		{
			skillClickTime += Time.deltaTime;
			if (skillClickTime >= skillClickWaitTime)
			{
				canClickSkill = true;
			}
		}
	}

	/// <summary>
	/// Reads static attributes first, then forces a redraw of every bar and label whatever the
	/// update marks say, then binds the skill buttons. It expects both generals to exist already.
	/// </summary>
	public void _start()
	{
		//静态属性
		_updateStaticAttr();
		//动态属性
		_updateDynamicAttr(true);
		//技能按钮
		_updateSkillIconButton();
	}

	public void updateSpeedStatus()
	{
		bool bShowSpeedButton = CheckManager.Instance.checkShowBattle_SpeedButton();
		if (bShowSpeedButton)
		{
			int value = TutorialManager.Instance.getGameSpeedValue();
			if(value > 0)
			{
				// Behaves like a real click, so it flips the current speed: from 1x it goes to 2x,
				// but if the game is already at 2x it goes back to 1x.
				on_speed_button_clicked(m_controlList[STR_SPEED_BUTTON].gameObject);
			}
		}
	}

	/// <summary>
	/// 负责在各种不同条件下进行ui动画的播放
	/// </summary>
	public void _startUIFadeIn()
	{
		// Either plays the panel slide-ins or, in tutorial mode, shows the tutorial skill panel
		// instead.
		updateUITweenerAnim( true );

		UIButton cmdBtn1 = null;
		int regionalID = BattleManager.Instance.regionalID;
		// Only for this regional ID, the second command button is always hidden. The third is
		// hidden too while the player has not completed that regional map.
		if (regionalID == 1001001)
		{
            cmdBtn1 = m_controlList[STR_CMD_BUTTONS[1]].GetComponent<UIButton>();
            if(cmdBtn1 != null && cmdBtn1.gameObject.active == true)
            {
                NGUITools.SetActive(cmdBtn1.gameObject, false);
            }
            if (!Player.Instance.isCompletedRegionialMap(regionalID))
            {
                cmdBtn1 = m_controlList[STR_CMD_BUTTONS[2]].GetComponent<UIButton>();
                if (cmdBtn1 != null && cmdBtn1.gameObject.active == true)
                {
                    NGUITools.SetActive(cmdBtn1.gameObject, false);
                }
            }
		}
	}

	public void _startUIFadeOut()
	{
		updateUITweenerAnim( false );
	}

	/// <summary>
	/// Collects the six panel tweens. When enabled is true they play forward; when false they are
	/// snapped to their first frame and switched off.
	/// </summary>
	private void updateUITweenerAnim( bool enabled )
	{
        TweenPosition skillPT = m_controlList[STR_SKILL_PARENT].GetComponent<TweenPosition>();
		TweenPosition commandPT = m_controlList[STR_COMMAND_PARENT].GetComponent<TweenPosition>();
        TweenPosition statusPT = m_controlList[STR_STATUS_PARENT].GetComponent<TweenPosition>();
		TweenPosition leftStatusPT = m_controlList[STR_LEFT_STATUS].GetComponent<TweenPosition>();
		TweenPosition rightStatusPT = m_controlList[STR_RIGHT_STATUS].GetComponent<TweenPosition>();
		TweenPosition soldierStatusPT = m_controlList[STR_SOLDIER_STATUS].GetComponent<TweenPosition>();

        TweenPosition[] TweenFX = {
			skillPT,
			commandPT, 
			statusPT,
			leftStatusPT,
			rightStatusPT,
			soldierStatusPT,
		};

        if ( enabled )
        {
			// In tutorial mode, fading in shows only the tutorial skill panel and returns before
			// any tween plays.
			if(BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Tutorial)
			{
				m_controlList[STR_TUTORIAL_SKILL].GetComponent<TutorialSkills>().Show();
				return;
			}
			else
			{
				// In PVP, slots 0, 1 and 5 (skill, command, soldier status) are cleared, so only
				// the status and the left and right status panels slide in.
				if(BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP)
				{
					TweenFX[0] = null;
					TweenFX[1] = null;
					TweenFX[5] = null;
					TweenFX[TweenFX.Length-1] = null;
				}
			}
        }
        else
        {
            if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Tutorial)
            {
                m_controlList[STR_TUTORIAL_SKILL].GetComponent<TutorialSkills>().Hide();
            }
        }

		// Cleared entries are skipped. This also covers a panel whose control has no
		// TweenPosition.
		foreach(TweenPosition fx in TweenFX )
		{
			if (fx == null)
			{
				continue;
			}
			// 重置动画
			if (enabled)
			{
				fx.Play(true);
			}
			else
			{
				// Sampling at factor 0 moves the widget to the tween's start. Disabling the tween
				// stops it from advancing on later frames.
				fx.Sample(  0, false);
				fx.enabled = false;
			}
		}
	}

	/// <summary>
	/// 战斗时间ui更新
	/// </summary>
	public void updateTime()
	{
		// Update can run before Awake has built the index, so the lookup is skipped while it is
		// still null.
		if (m_controlList != null)
		{

			int time = BattleManager.Instance.getBattleSurplusTime();
            // The time control has to be an NGUIExtraNumber; any other control type makes this
            // cast throw InvalidCastException.
            NGUIExtraNumber timeNumber = (NGUIExtraNumber)m_controlList[STR_TIME];
			timeNumber.setNumber(time);
		}
	}

	public void showSeparateLine(bool show)
	{
		m_controlList[STR_SEPARATE_LINE].gameObject.active = show;
	}

	private void on_speed_button_clicked(GameObject sender)
	{
		// Clicks outside the active battle state are ignored, so the speed cannot change during
		// setup or after the result.
		if(BattleManager.Instance.currBattleState != BattleState.BattleState_Battle)
		{
			return;
		}

		bool bShowSpeedButton = CheckManager.Instance.checkShowBattle_SpeedButton();
		if(!bShowSpeedButton)
		{
			//提示等级不满足要求
			string noticeMsg = GameConfig.Instance.GetGloableString(1085);
			// The notice text is a format string filled with the name of this regional map. If
			// that map has no config entry, a fixed message is shown instead.
			RegionalMapInfo regionalInfo = GameConfig.Instance.GetRegionalMapInfo(1002004);
			if(regionalInfo != null)
			{
				noticeMsg = String.Format(noticeMsg,regionalInfo.Name);
				InterfaceManager.Instance.NoticeMessage(noticeMsg);
			}
			else
			{
				InterfaceManager.Instance.NoticeMessage(1086);
			}
			return;
		}

		UIImageButton button = sender.GetComponent<UIImageButton>();
		if(button == null)
		{
			return;
		}

		// 当前是1.0，切到2.0
		if (Time.timeScale < 2.0f) 
		{
			// Any time scale below 2, including 0, goes to 2. The stored speed value (1 for 2x, 0
			// for 1x) is what updateSpeedStatus reads back.
			Time.timeScale = 2.0f;
			UpdateSpeedButton(2);
			TutorialManager.Instance.setGameSpeedValue(1);
		}
		// 当前2.0，切到1.0
		else
		{
			Time.timeScale = 1.0f;
			UpdateSpeedButton(1);
			TutorialManager.Instance.setGameSpeedValue(0);
		}
	}
	/// <summary>
	/// Sets all three button sprites plus the visible target sprite, so hover and press never show
	/// a stale image. A state other than 0, 1 or 2 leaves the button unchanged.
	/// </summary>
	private void UpdateSpeedButton(int state)
	{
		UIImageButton button = m_controlList[STR_SPEED_BUTTON].GetComponent<UIImageButton>();
		if(button == null)
		{
			return;
		}
		if(state == 2)
		{
			button.normalSprite = "btn_time_x2_2";
			button.hoverSprite = "btn_time_x2_2";
			button.pressedSprite = "btn_time_x2_2";
			button.target.spriteName = "btn_time_x2_2";
		}
		else if(state == 1)
		{
			button.normalSprite = "btn_time_x2_1";
			button.hoverSprite = "btn_time_x2_1";
			button.pressedSprite = "btn_time_x2_1";
			button.target.spriteName = "btn_time_x2_1";
		}
		else if(state == 0)
		{
			button.normalSprite = "btn_time_x2_1_dis";
			button.hoverSprite = "btn_time_x2_1_dis";
			button.pressedSprite = "btn_time_x2_1_dis";
			button.target.spriteName = "btn_time_x2_1_dis";
		}
	}
	private void on_retreat_button_clicked(GameObject sender)
	{
		if(BattleManager.Instance.currBattleState != BattleState.BattleState_Battle)
		{
			return;
		}
		// Retreating counts as losing the battle and is accepted only during the battle state.
		BattleManager.Instance.lose();
	}

	private void on_general1_clicked(NGUIExtraControl sender, bool isDown)
	{
		if( BattleManager.Instance.isCanOperator() == false )
		{
			return;
		}

		// Focuses the camera on the player's general and gives the player camera control.
		// on_general2_clicked does the same for the enemy general.
		if( isDown )
		{
			CameraControl.Instance.SetLookFollowGeneral( GOBManager.Instance.getMainPlayer() );
			BattleManager.Instance.CameraFollowObj( GOBManager.Instance.getMainPlayer(), 0f );
			CameraControl.Instance.SetCameraControl( true );
		}
	}
	
	private void on_general2_clicked(NGUIExtraControl sender, bool isDown)
	{
		if( BattleManager.Instance.isCanOperator() == false )
		{
			return;
		}

		if( isDown )
		{
			CameraControl.Instance.SetLookFollowGeneral( GOBManager.Instance.getEnemyPlayer() );
			BattleManager.Instance.CameraFollowObj( GOBManager.Instance.getEnemyPlayer(), 0f );
			CameraControl.Instance.SetCameraControl( true );
		}
	}

	#region NGUI FX MODIFY
	#region Skill Button

	// skill
	private void on_skillopen_button_clicked ( GameObject sender) {
	}


	/// <summary>
	/// Records what skillOpen last asked for so repeated calls are dropped. The skill click
	/// handlers and _updateEnergy also write it directly, without starting showSkill.
	/// </summary>
	private bool isShowSkill = false;
	private float skillClickTime = 0f;
	public void skillOpen( bool bVisible)
	{
		if(isShowSkill == bVisible)
		{
			return;
		}
		// The flag is set as soon as the coroutine is started, so a second call in the same frame
		// is filtered out even though the buttons only change after the coroutine's first yield.
		StartCoroutine(showSkill(bVisible));
		isShowSkill = bVisible;
	}
	
	#endregion
	// command
	

	private void on_cmdopen_button_clicked ( GameObject sender) {
	}

	public void commandOpen( bool bVisible,int num)
	{
		// Unlike skillOpen there is no guard here, so every call starts a new coroutine. num is
		// 1-based: 1 maps to STR_CMD_BUTTONS[0].
		StartCoroutine(showCommand(bVisible,num));
	}

	// assult
	private void on_soldierAssault_button_clicked ( GameObject sender) {
		if( BattleManager.Instance.isCanOperator() == false )
		{
			return;
		}
		General general = GOBManager.Instance.getMainPlayer();
        general.Soldier_Forward();
		// Each command hides the button or buttons it used: soldier advance hides button 2,
		// general advance hides button 1, and all-out assault hides buttons 2 and 3.
		commandOpen(false,2);
	}

	private void on_generalAssault_button_clicked ( GameObject sender) {
		if( BattleManager.Instance.isCanOperator() == false )
		{
			return;
		}
		General general = GOBManager.Instance.getMainPlayer();
        general.General_Forward();
		commandOpen(false,1);
	}

	private void on_allAssault_button_clicked ( GameObject sender) {
		if( BattleManager.Instance.isCanOperator() == false )
		{
			return;
		}
		General general = GOBManager.Instance.getMainPlayer();
        general.Soldier_Assault();
		commandOpen(false,2);
		commandOpen(false,3);
	}

	// skill button

	private void on_skill1_button_clicked ( GameObject sender) {
        if (BattleManager.Instance.isCanOperator() == false)
        {
            return;
        }
		bool isUseSkillSucceed = false;
        General mainGeneral = GOBManager.Instance.getMainPlayer();
		// Skill 1 is used only if the general reports it usable. Button states are refreshed
		// whether or not the use succeeds.
		if (mainGeneral.isCanUseSkill(1, false)) 
		{
			isUseSkillSucceed = mainGeneral._useSkill(1);
		}

		checkSkillState();

		// Clears the flag without hiding anything, so a later skillOpen(true) will run showSkill
		// again.
		isShowSkill = false;
		if (isUseSkillSucceed)
		{
            // The tutorial is told about the click only when the skill actually fired.
            m_controlList[STR_TUTORIAL_SKILL].GetComponent<TutorialSkills>().OnClickSkill_1(sender.gameObject);
		}
	}

	private void on_skill2_button_clicked ( GameObject sender) {
        if (BattleManager.Instance.isCanOperator() == false)
        {
            return;
        }
		bool isUseSkillSucceed = false;
        General mainGeneral = GOBManager.Instance.getMainPlayer();
        if(mainGeneral.isCanUseSkill(2, false))
        {
			isUseSkillSucceed = mainGeneral._useSkill(2);
        }

		checkSkillState();

		
		isShowSkill = false;
		if (isUseSkillSucceed)
		{
            m_controlList[STR_TUTORIAL_SKILL].GetComponent<TutorialSkills>().OnClickSkill_2(sender.gameObject);
		}
		
	}

	private void on_skill3_button_clicked ( GameObject sender) {
        if (BattleManager.Instance.isCanOperator() == false)
        {
            return;
        }
        General mainGeneral = GOBManager.Instance.getMainPlayer();
        // Key 13 follows the 10 + slot numbering that _updateSkillIconButton uses for slot 3. A
        // missing config entry or a passive skill returns before any use, check or state refresh.
        int skillID = mainGeneral.getSkillID(13);
        SkillInfo skillInfo = GameConfig.Instance.GetSkillInfo(skillID);
        if (skillInfo == null)
        {
            return;
        }
        if (skillInfo.isPassivitySkill())
        {
            return;
        }
		bool isUseSkillSucceed = false;
		if (mainGeneral.isCanUseSkill(3, false)) 
		{
			isUseSkillSucceed = mainGeneral._useSkill(3);
		}

		checkSkillState();

		isShowSkill = false;

		if (isUseSkillSucceed)
		{
            m_controlList[STR_TUTORIAL_SKILL].GetComponent<TutorialSkills>().OnClickSkill_3(sender.gameObject);
		}
		
	}


	/// <summary>
	/// 加载静态属性
	/// </summary>
	private void _updateStaticAttr()
	{
		// Runs once from _start. The as General casts assume both objects are General, and the
		// HeadIcon1 and WepIcon reads assume their config entries exist; otherwise the calls below
		// throw NullReferenceException.
		MovableObject mainPlayer = GOBManager.Instance.getMainPlayer();
		MovableObject enemyPlayer = GOBManager.Instance.getEnemyPlayer();
		if(mainPlayer == null || enemyPlayer == null)
		{
			return;
		}

		string name = "";
		int level = 0;
		int score = 0;

		GeneralInfo info = null;
		SoldierInfo soldierinfo = null;

		name = mainPlayer.getName();
		level = mainPlayer.getAttr((uint)GOBAttrType.Type_level);
        score = mainPlayer.getAttr((uint)GOBAttrType.Type_battleScore);
        info = (mainPlayer as General).getGeneralInfo();
		soldierinfo = GameConfig.Instance.GetSoldierInfo((mainPlayer as General).getCorps());

        _updateGeneralImage(info.HeadIcon1, 1);
        _updateCorpsIcon(soldierinfo.WepIcon, 1);
        _updateName(name, 1);
		_updateLevel(level, 1);
        _updateScore(score, 1);

        name = enemyPlayer.getName();
		level = enemyPlayer.getAttr((uint)GOBAttrType.Type_level);
		score = enemyPlayer.getAttr((uint)GOBAttrType.Type_battleScore);
        info = (enemyPlayer as General).getGeneralInfo();
		soldierinfo = GameConfig.Instance.GetSoldierInfo((enemyPlayer as General).getCorps());

        _updateGeneralImage(info.HeadIcon1, 2);
        _updateCorpsIcon(soldierinfo.WepIcon, 2);
        _updateName(name, 2);
        _updateLevel(level, 2);
        _updateScore(score, 2);
	}
	/// <summary>
	/// 加载动态属性
	/// </summary>
	/// <param name="bforce">强行刷新</param>
	private void _updateDynamicAttr(bool bforce)
	{
		// Reads each general's values together with their update marks, then clears the marks.
		// This way each change is drawn once per frame cycle unless bforce redraws everything.
		General mainPlayer = GOBManager.Instance.getMainPlayer();
		General enemyPlayer = GOBManager.Instance.getEnemyPlayer();
		if(mainPlayer == null || enemyPlayer == null)
		{
			return;
		}
        int hp = 0;
		int hp_max = 0;
		bool hp_mark = false;
		
		int mp = 0;
		int mp_max = 0;
		bool mp_mark = false;
		
		int score = 0;
		bool score_mark = false;
		
		int angerValue = 0;
		float energy_rate = 0f;
		bool energy_mark = false;

		int soldierCount = 0;

		hp = mainPlayer.getAttr((uint)GOBAttrType.Type_hp);
		hp_max = mainPlayer.getAttr((uint)GOBAttrType.Type_hp_max);
		hp_mark = mainPlayer.getUpdateMark((uint)GOBAttrType.Type_hp);
		
		mp = mainPlayer.getAttr((uint)GOBAttrType.Type_mp);
		mp_max = mainPlayer.getAttr((uint)GOBAttrType.Type_mp_max);
		mp_mark = mainPlayer.getUpdateMark((uint)GOBAttrType.Type_mp);
		
		score = mainPlayer.getAttr((uint)GOBAttrType.Type_battleScore);
		score_mark = mainPlayer.getUpdateMark((uint)GOBAttrType.Type_battleScore);
		
		angerValue = mainPlayer.getAttr((uint)GOBAttrType.Type_energy);
		energy_rate = mainPlayer.getEnergyRecoverRate();
		energy_mark = mainPlayer.getUpdateMark((uint)GOBAttrType.Type_energy);

		soldierCount = mainPlayer.soldierNum;

		// This has to come after all the getUpdateMark calls for this general, or those changes
		// would be lost before being drawn.
		mainPlayer.clearUpdateMark();
		
		// 更新主角信息
		if (bforce || hp_mark)
			_updateHp(hp, hp_max, 1);
        if (bforce || mp_mark)
            _updateMp(mp, mp_max, 1);
		if (bforce || score_mark)
			_updateScore(score, 1);
        // Energy is always passed as 1, so the skill-readiness check in _updateEnergy runs every
        // frame for the player.
        _updateEnergy(1f, 1);
		_updateSoldierNum(soldierCount, 1);

        hp = enemyPlayer.getAttr((uint)GOBAttrType.Type_hp);
		hp_max = enemyPlayer.getAttr((uint)GOBAttrType.Type_hp_max);
		hp_mark = enemyPlayer.getUpdateMark((uint)GOBAttrType.Type_hp);
		
		mp = enemyPlayer.getAttr((uint)GOBAttrType.Type_mp);
		mp_max = enemyPlayer.getAttr((uint)GOBAttrType.Type_mp_max);
		mp_mark = enemyPlayer.getUpdateMark((uint)GOBAttrType.Type_mp);
		
		score = enemyPlayer.getAttr((uint)GOBAttrType.Type_battleScore);
		score_mark = enemyPlayer.getUpdateMark((uint)GOBAttrType.Type_battleScore);
		
		angerValue = enemyPlayer.getAttr((uint)GOBAttrType.Type_energy);
		energy_rate = enemyPlayer.getEnergyRecoverRate();
		energy_mark = enemyPlayer.getUpdateMark((uint)GOBAttrType.Type_energy);

		soldierCount = enemyPlayer.soldierNum;
		
		enemyPlayer.clearUpdateMark();
		// 更新对手信息
		if (bforce || hp_mark)
			_updateHp(hp, hp_max, 2);
        if (bforce || mp_mark)
            _updateMp(mp, mp_max, 2);
		if (bforce || score_mark)
			_updateScore(score, 2);
        _updateEnergy(1f, 2);
		_updateSoldierNum(soldierCount, 2);
    }
    /// <summary>
    /// 加载血量属性
    /// </summary>
    private void _updateHp(int hp, int hp_max, int index)
    {
        // Raising a zero maximum to 1 avoids dividing by zero. Example: hp 350 of 1000 gives 0.35;
        // hp 1200 of 1000 is clamped to 1; hp 5 with max 0 gives 1 and the label "5/1".
        hp_max = Math.Max(1, hp_max);
        float value = (float)hp / (float)hp_max;
        value = Math.Max(0, Math.Min(1, value));

        string hpname = index == 1 ? STR_HP_1 : STR_HP_2;
        string hpbgname = index == 1 ? STR_HP_BG_1 : STR_HP_BG_2;

        UIFilledSprite spr_hp = m_controlList[hpname].GetComponent<UIFilledSprite>();
        UIFilledSprite spr_hp_bg = m_controlList[hpbgname].GetComponent<UIFilledSprite>();
        if (spr_hp == null || spr_hp_bg == null)
        {
            return;
        }
        // A new easing coroutine starts on every HP change; an earlier rise stops at its next tick,
        // while earlier drains may still run on the background bar.
        StartCoroutine(EasingToUpdate(spr_hp, spr_hp_bg, value));

        string labelname = index == 1 ? STR_LAB_HP_1 : STR_LAB_HP_2;
        UILabel label = m_controlList[labelname].GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        // The label shows the raw hp against the adjusted maximum, not the clamped fill.
        label.text = string.Format("{0:d}/{1:d}", hp, hp_max);
    }

    /// <summary>
    /// 加载士气属性
    /// </summary>
    private void _updateMp(int mp, int mp_max, int index)
    {
        mp_max = Math.Max(1, mp_max);
        float value = (float)mp / (float)mp_max;
        value = Math.Max(0, Math.Min(1, value));
        string hpname = index == 1 ? STR_MP_1 : STR_MP_2;
        string hpbgname = index == 1 ? STR_MP_BG_1 : STR_MP_BG_2;

        UIFilledSprite spr_mp = m_controlList[hpname].GetComponent<UIFilledSprite>();
        UIFilledSprite spr_mp_bg = m_controlList[hpbgname].GetComponent<UIFilledSprite>();
        if (spr_mp == null || spr_mp_bg == null)
        {
            return;
        }
        // Rises are eased. Drops are applied at once to both bars.
        if (value > spr_mp.fillAmount)
        {
            StartCoroutine(EasingToUpdate(spr_mp, spr_mp_bg, value));
        }
        else
        {
            // Bumping the version makes any rise coroutine still running on this bar stop at its
            // next tick, instead of pulling the bar back up after the drop.
            nextEasingVersion(spr_mp);
            spr_mp.fillAmount = value;
            spr_mp_bg.fillAmount = value;
        }

        string labelname = index == 1 ? STR_LAB_MP_1 : STR_LAB_MP_2;
        UILabel label = m_controlList[labelname].GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        label.text = string.Format("{0:d}", mp);
    }

    /// <summary>
    /// Holds a per-bar counter, keyed by the foreground sprite, that identifies the newest easing
    /// request. A rise coroutine keeps going only while its captured number is still current.
    /// </summary>
    private Dictionary<UIFilledSprite, int> m_easingVersion = new Dictionary<UIFilledSprite, int>();

    private int nextEasingVersion(UIFilledSprite sprite)
    {
        int version;
        // A bar not yet in the map reads as 0, so its first version is 1.
        m_easingVersion.TryGetValue(sprite, out version);
        version++;
        m_easingVersion[sprite] = version;
        return version;
    }

    /// <summary>
    /// 加载动态属性 血量 动画
    /// </summary>
    private IEnumerator EasingToUpdate(UIFilledSprite sprite, UIFilledSprite spriteBg,float num)
    {
        // There are 0.3 / 0.025 = 12 drain steps, and ticks come every 0.025 seconds on scaled
        // time, so at 2x speed they run twice as fast.
        float runTime = 0.3f;
        float endTime = 0.025f;
        float startNum = sprite.fillAmount;
        int version = nextEasingVersion(sprite);

        //执行掉血动画
        if (num < startNum)
        {
            // The foreground jumps straight to the target; the background trails behind it.
            // Example: 0.8 to 0.5 gives 0.3 / 12 = 0.025 per step, so 12 steps.
            float unitNum = (startNum - num) / (runTime / endTime);
            sprite.fillAmount = num;
            // The 0.3-second hold happens only when the background was level with the old value.
            // If a previous drain is still trailing, the new one starts stepping at once.
            if (spriteBg.fillAmount == startNum)
            {
                yield return new WaitForSeconds(0.3f);
            }
            while (num < startNum)
            {
                yield return new WaitForSeconds(endTime);
                startNum = startNum - unitNum;
                if (startNum < num)
                {
                    startNum = num;
                }
                // The background is only ever lowered here. If an earlier drain has already taken
                // it further down, this drain leaves it alone. This loop does not check the
                // version.
                if (startNum < spriteBg.fillAmount)
                {
                    spriteBg.fillAmount = startNum;
                }
            }
        }
        //执行加血动画
        else
        {
            while (num > startNum)
            {
                yield return new WaitForSeconds(endTime);
                // Stops when a newer request exists or when something else has changed the fill,
                // such as _updateMp's instant drop.
                if (m_easingVersion[sprite] != version || sprite.fillAmount != startNum)
                {
                    yield break;
                }
                // The rise adds endTime (0.025) per tick, not a share of the gap. Example: 0.5 to
                // 0.6 goes 0.525, 0.55, 0.575, 0.6; a full 0 to 1 takes 40 ticks, about one
                // second.
                startNum = startNum + endTime;
                if (startNum > num)
                {
                    startNum = num;
                }
                sprite.fillAmount = startNum;
                spriteBg.fillAmount = startNum;
            }
        }
    }   

	/// <summary>
	/// 加载动态属性-能量
	/// </summary>
	private void _updateEnergy(float energy_rate, int index)
	{
		// For the player (index 1), skill cooldown displays refresh every call. Once energy is
		// full, isShowSkill is set if any of skills 1 to 3 has enough MP.
		float value = Math.Max(0, Math.Min(1, energy_rate));
        if(index == 1)
        {
            updateSprSkillCD();
        }

        if (index == 1 && value >= 1)
		{
			if(!isShowSkill)
			{
				bool isSkillEnough = false;
                General mainPlayer = GOBManager.Instance.getMainPlayer();
				// Slots are checked as 1, 2, 3, and the first slot with enough MP ends the search.
				for(int index2 = 0; index2 < 3; index2++)
				{
					if(mainPlayer.isMPEnough(index2 + 1))
					{
						isSkillEnough = true;
						break;
					}
				}

				if(isSkillEnough)
				{
					isShowSkill = true;
				}
			}
		}
	}
	
	/// <summary>
	/// 加载静态属性-名称
	/// </summary>
	private void _updateName(string value, int index)
	{
		// When the control has no UILabel the text is left unchanged. The level and score setters
		// below follow the same pattern with integer formatting.
		string name = index == 1 ? STR_LAB_NAME_1 : STR_LAB_NAME_2;
		UILabel component_label = m_controlList[name].GetComponent<UILabel>();
		if(component_label == null)
		{
			return;
		}
		component_label.text = value;
	}

	/// <summary>
	/// 加载静态属性-等级
	/// </summary>
	private void _updateLevel(int value, int index)
	{
		string name = index == 1 ? STR_LAB_LEVEL_1 : STR_LAB_LEVEL_2;;
		UILabel component_label = m_controlList[name].GetComponent<UILabel>();
		if(component_label == null)
		{
			return;
		}
		component_label.text = string.Format("{0:d}",value);
	}

	/// <summary>
	/// 加载静态属性-战斗力
	/// </summary>
	private void _updateScore(int value, int index)
	{
		string name = index == 1 ? STR_LAB_SORCE_1 : STR_LAB_SORCE_2;;
		UILabel component_label = m_controlList[name].GetComponent<UILabel>();
		if(component_label == null)
		{
			return;
		}
		component_label.text = string.Format("{0:d}",value);
	}

    private void _updateSoldierNum(int value, int index)
    {
        string name = index == 1 ? STR_LAB_LEADNUM_1 : STR_LAB_LEADNUM_2;
        MainUISpriteNum component_num = m_controlList[name].GetComponent<MainUISpriteNum>();
        if (component_num == null)
        {
            return;
        }
        string numStr = string.Format("{0:d}", value);
        // Called every frame, so the text is only replaced, and the scale pulse only replayed,
        // when the count actually changes; for example 120 to 119.
        if (component_num.Text != numStr)
        {
            component_num.Text = numStr;
            TweenScale ts = component_num.GetComponent<TweenScale>();
            if (ts != null)
            {
                ts.Reset();
                ts.Play(true);
            }
        }
    }

    /// <summary>
    /// 加载静态属性-头像
    /// </summary>
    private void _updateGeneralImage(int value, int index)
    {
        string name = index == 1 ? STR_IMAGE_1 : STR_IMAGE_2;
        UISprite component_sprite = m_controlList[name].GetComponent<UISprite>();
        if (component_sprite == null)
        {
            return;
        }
        // value is a numeric image id from the general's config, passed through to
        // Util.setUISpriteImage.
        Util.setUISpriteImage(component_sprite, value);
    }

    /// <summary>
    /// 加载静态属性-军种图标
    /// </summary>
    private void _updateCorpsIcon(int value, int index)
	{
		string name = index == 1 ? STR_ICON_CORPS_1 : STR_ICON_CORPS_2;
		UISprite component_sprite = m_controlList[name].GetComponent<UISprite>();
		if(component_sprite == null)
		{
			return;
		}
		Util.setUISpriteImage(component_sprite,value);
	}

	/// <summary>
	/// 技能按钮信息
	/// </summary>
	private void _updateSkillIconButton()
	{
        MovableObject mainPlayer = GOBManager.Instance.getMainPlayer();
		if(mainPlayer == null)
		{
			return;
		}
		int count = 0;
		for (int index = 0; index < 3; index++)
		{
            // Slots 1 to 3 read skills 11, 12 and 13. Every button gets its info, even a null one.
            skill_info info = mainPlayer.getSkill(10 + index + 1);
			m_controlList[STR_SKILL_BUTTONS[index]].GetComponent<SkillButton>().setSkillInfo(index + 1, info);
			if(info != null && info.skillInfo != null && !info.skillInfo.isPassivitySkill())
			{
				count ++;
			}
		}
		// count tallies only active skills that have config. With fewer than three, button 1 is
		// moved to button 3's position.
		if(count < 3)
		{
			m_controlList[STR_SKILL_BUTTONS[0]].transform.localPosition = m_controlList[STR_SKILL_BUTTONS[2]].transform.localPosition;
		}
	}

	private void _updateButtonState()
	{
		UIButton cmdBtn = null;

		int length = STR_CMD_BUTTONS.Length;
		for( int i = 0; i < length; i++ )
		{
			cmdBtn = m_controlList[STR_CMD_BUTTONS[i]].GetComponent<UIButton>();
			// Each command button's click component follows whether the player may act at that
			// moment, and is re-evaluated every frame.
			if( BattleManager.Instance.isCanOperator() == false )
			{
				cmdBtn.enabled = false;
			}
			else
			{
				cmdBtn.enabled = true;
			}
		}

		cmdBtn = m_controlList[STR_CMD_BUTTONS[0]].GetComponent<UIButton>();
		if (cmdBtn != null)
		{
		    var mainPlayer = GOBManager.Instance.getMainPlayer();
    		// The first command button is hidden while the player's soldiers are advancing and
    		// still exist. Otherwise it is forced active every frame.
    		if(mainPlayer != null && mainPlayer.getSoldierBattleState() == GOBDefine.BATTLE_STATE_MoveForward && mainPlayer.soldierNum > 0)
    		{
    			if(cmdBtn.gameObject.active)
    			{
    				NGUITools.SetActive(cmdBtn.gameObject, false);
    			}

    			// This variable holds STR_CMD_BUTTONS[2]. Because this runs after the loop, it can
    			// re-enable that button even when isCanOperator() switched it off just above.
    			var secondCmdBtn = m_controlList[STR_CMD_BUTTONS[2]].GetComponent<UIButton>();
    			if(secondCmdBtn != null && secondCmdBtn.gameObject.active == true && secondCmdBtn.enabled == false)
    			{
    				secondCmdBtn.enabled = true;
    			}
    		}
    		else
    		{
    			NGUITools.SetActive(cmdBtn.gameObject, true);
    		}
		}
		
	}
	#endregion
	
	private TweenScale scaleCommand01;
	private TweenScale scaleCommand02;
	private TweenScale scaleCommand03;
	
	/// <summary>
	/// Must run after the name index is built. showCommand uses these cached tweens without null
	/// checks.
	/// </summary>
	private void initializeFXUI(){
        scaleCommand01 = m_controlList[STR_CMD_BUTTONS[0]].GetComponent<TweenScale>();
		scaleCommand02 = m_controlList[STR_CMD_BUTTONS[1]].GetComponent<TweenScale>();
		scaleCommand03 = m_controlList[STR_CMD_BUTTONS[2]].GetComponent<TweenScale>();
    }

    /// <summary>
    /// Asks each skill button to redraw its own cooldown display.
    /// </summary>
    private void updateSprSkillCD()
    {
        for (int i = 0; i < STR_SKILL_BUTTONS.Length; i++)
        {
            m_controlList[STR_SKILL_BUTTONS[i]].GetComponent<SkillButton>().updateSprSkillCD();
        }
    }

	/// <summary>
	/// Starts true, and Update turns it back on once skillClickWaitTime has passed after it goes
	/// false.
	/// </summary>
	private bool canClickSkill = true;
	
// skill
	private IEnumerator showSkill(bool show){
		// Yields once so the change happens on a later frame rather than inside the caller.
		yield return new WaitForSeconds(0.0f);
		if( show )
		{
			for(int index = 0; index < STR_SKILL_BUTTONS.Length;index++)
			{
				m_controlList[STR_SKILL_BUTTONS[index]].GetComponent<SkillButton>().Show();
			}
		}
		else
		{
			for(int index = 0; index < STR_SKILL_BUTTONS.Length;index++)
			{
				m_controlList[STR_SKILL_BUTTONS[index]].GetComponent<SkillButton>().Hide();
			}
            // Hiding the skill buttons also hides the tutorial skill panel.
            m_controlList[STR_TUTORIAL_SKILL].GetComponent<TutorialSkills>().Hide();
		}
	}

	/// <summary>
	/// 检查按钮状态
	/// </summary>
	public void checkSkillState()
	{
		// Lets each skill button re-evaluate its own usable state. It is called after every skill
		// click, successful or not.
		for(int index = 0; index < STR_SKILL_BUTTONS.Length;index++)
		{
			m_controlList[STR_SKILL_BUTTONS[index]].GetComponent<SkillButton>().checkSkillState();
		}
	}

	// command
	private IEnumerator showCommand(bool show,int num){
		// Yields once before touching the button, the same way showSkill does.
		yield return new WaitForSeconds(0.0f);

		if( show )
		{
			if( num == 1 )
			{
				m_controlList[STR_CMD_BUTTONS[0]].Visible = true;
				// The scale is set to the from value before Play, so the pop-in always starts from
				// nearly zero even if an earlier tween left it elsewhere.
				scaleCommand01.from = new Vector3(0.01f,0.01f,0.01f);
				scaleCommand01.transform.localScale = scaleCommand01.from ;
				scaleCommand01.to = new Vector3(1.0f,1.0f,1.0f);
				scaleCommand01.Play(true);
			}
			if( num == 2 )
			{
                General mainGeneral = GOBManager.Instance.getMainPlayer();
                // Buttons 2 and 3 need soldiers: if the general has none, the button is hidden
                // instead of animated.
                if (mainGeneral != null && mainGeneral.soldierNum <= 0)
                {
                    m_controlList[STR_CMD_BUTTONS[1]].Visible = false;
                }
                else
                {
                    m_controlList[STR_CMD_BUTTONS[1]].Visible = true;
                    scaleCommand02.from = new Vector3(0.01f, 0.01f, 0.01f);
                    scaleCommand02.transform.localScale = scaleCommand02.from;
                    scaleCommand02.to = new Vector3(1.0f, 1.0f, 1.0f);
                    scaleCommand02.Play(true);
                }
			}
			if( num == 3 )
			{
                General mainGeneral = GOBManager.Instance.getMainPlayer();
                if (mainGeneral != null && mainGeneral.soldierNum <= 0)
                {
                    m_controlList[STR_CMD_BUTTONS[2]].Visible = false;
                }
                else
                {
                    m_controlList[STR_CMD_BUTTONS[2]].Visible = true;
                    scaleCommand03.from = new Vector3(0.01f, 0.01f, 0.01f);
                    scaleCommand03.transform.localScale = scaleCommand03.from;
                    scaleCommand03.to = new Vector3(1.0f, 1.0f, 1.0f);
                    scaleCommand03.Play(true);
                }
			}
		}
		else
		{
			if( num == 1 )
			{
				scaleCommand01.Play(false);
			}
			if( num == 2 )
			{
				scaleCommand02.Play(false);
			}
			if( num == 3 )
			{
				scaleCommand03.Play(false);
			}
			// Every hide waits the length of button 1's tween, whichever button is being hidden,
			// and only then turns it invisible.
			yield return new WaitForSeconds(scaleCommand01.duration);
			if( num == 1 )
			{
				m_controlList[STR_CMD_BUTTONS[0]].Visible = false;
			}
			if( num == 2 )
			{
				m_controlList[STR_CMD_BUTTONS[1]].Visible = false;
			}
			if( num == 3 )
			{
				m_controlList[STR_CMD_BUTTONS[2]].Visible = false;
			}
		}
	}
}
