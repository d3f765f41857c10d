/*
 * Runs the general level-up screen. Awake indexes every child NGUIExtraControl by GameObject name,
 * slides the left, right and list frames in, hooks the list's selection callback and registers
 * this instance with InterfaceManager. Picking a general stores it and redraws the labels, each
 * showing the current value beside a next-level preview, plus the gold cost. The upgrade button
 * checks the level cap and gold, sets NetworkManager's sendLock and sends a request.
 * OnRecvUpgradeGeneralNtf clears that lock, writes the new level, starts the sprite effect and
 * refreshes the screen, and Update polls the effect so its sprites are hidden once it ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralUpgradeUI : BaseUI {
    //------------------------------------------------
    private const string STR_RETURN_BUTTON				= "return_Button";				//返回按钮
    
    /// <summary>
    /// Each name below must match a child NGUIExtraControl's GameObject name exactly, because
    /// m_controlList is keyed by name and indexing a missing key throws KeyNotFoundException.
    /// </summary>
    private const string STR_GENERAL_FRAME_NAME			= "general_frame";				//武将基本信息面板名称
    private const string STR_LEFT_FRAME_NAME			= "left_frame";					//左侧框架名称
    private const string STR_RIGHT_FRAME_NAME			= "right_frame";				//右侧框架名称

    private const string STR_GENERALLIST_FRAME_NAME		= "generallist_frame";			// 武将列表显示框
    private const string STR_SHOP_BUTTON_NAME			= "Shop_Button";				// 商店按钮名称
    private const string STR_FILTER_BUTTON_NAME			= "Filter_Button";				// 过滤显示按钮名称
    private const string STR_UPGRADE_BUTTON_NAME		= "Upgrade_Button";				// 升级按钮名称
    
    private const string STR_ATTR_MAX_LEVEL_TIP			= "labMaxLevelTip";				//满级提示控件名称
    private const string STR_ATTR_LEVEL_NAME			= "labLevel";					//等级控件名称
    private const string STR_ATTR_SCORE_NAME			= "labScore";					//战斗力
    private const string STR_ATTR_HP_NAME				= "labHp";						//生命值
    private const string STR_ATTR_MP_NAME				= "labMp";						//内力值
    private const string STR_ATTR_SOLDIER_NUM_NAME		= "labSoldierNum";				//带兵数量
    private const string STR_PLAYER_MONEY_NAME			= "labPlayerMoney";				//玩家金钱数量控件名称	
    private const string STR_CONSUME_MONEY_NAME			= "labMoney";					//消耗金钱数量控件名称
    
    //-------------------------------------------------
    private Dictionary<string, NGUIExtraControl> m_controlList;								//控件列表

    /// <summary>
    /// First GeneralListControlUI found under this object. Its selectGeneralEvent feeds
    /// OnSelectGeneralEvent, and Start asks it to restore a saved selection.
    /// </summary>
    private GeneralListControlUI m_pGeneralListUI;

    /// <summary>
    /// Child frame that displays a general by uid and plays the level-up animation; it is
    /// null-checked before each use.
    /// </summary>
    private GeneralFrame m_pGeneralFrame;

    //-------------------------------------------------
    private PlayerGeneral m_selectPlayerGeneral;											//当前选定的武将


    //-------------------------------------------------
    //-------------------------------------------------
    // UI表现相关
    //-------------------------------------------------
    //-------------------------------------------------
    // 升级特效
    private UISpriteAnimation sprAniFX01;
    /// <summary>
    /// The animations and their sprites are found by GameObject name in initializeUIFX. The sprites
    /// stay disabled except between playUpgradeAni and the end detected by checkAniState.
    /// </summary>
    private UISpriteAnimation sprAniFX02;
    private UISprite sprFX01;
    private UISprite sprFX02;

    // 状态标示
    private bool isPlayUpgradeAni;

    // 防止重复发送消息
    private BoxCollider maskCollider;

    //-----------------------------------------------------------
    public GeneralUpgradeUI() {
    }

    public override void Awake() {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        // Later entries overwrite earlier ones, so if two children share a name, only the last one
        // returned by GetComponentsInChildren can be reached through m_controlList.
        NGUIExtraControl[] tempControls = GetComponentsInChildren<NGUIExtraControl>();
        foreach( NGUIExtraControl tempControl in tempControls ) {
            m_controlList[tempControl.name] = tempControl;
        }
        
        
        // Each frame is snapped to its tween's start pose and the tween is disabled, then UIMoveIn
        // gets the tween's target, duration and delay to perform the slide. A frame without a
        // TweenPosition is left where it was placed.
        TweenPosition pTweenPosition = m_controlList[STR_LEFT_FRAME_NAME].GetComponent<TweenPosition>();
        if( pTweenPosition != null ) {
            pTweenPosition.Sample(0f, false);
            pTweenPosition.Reset();
            pTweenPosition.enabled = false;

            UIMoveIn(pTweenPosition.gameObject, pTweenPosition.to, pTweenPosition.duration, pTweenPosition.delay);
        }

        pTweenPosition = m_controlList[STR_RIGHT_FRAME_NAME].GetComponent<TweenPosition>();
        if( pTweenPosition != null ) {
            pTweenPosition.Sample(0f, false);
            pTweenPosition.Reset();
            pTweenPosition.enabled = false;

            UIMoveIn(pTweenPosition.gameObject, pTweenPosition.to, pTweenPosition.duration, pTweenPosition.delay);
        }

        pTweenPosition = m_controlList[STR_GENERALLIST_FRAME_NAME].GetComponent<TweenPosition>();
        if( pTweenPosition != null ) {
            pTweenPosition.Sample(0f, false);
            pTweenPosition.Reset();
            pTweenPosition.enabled = false;

            UIMoveIn(pTweenPosition.gameObject, pTweenPosition.to, pTweenPosition.duration, pTweenPosition.delay);
        }
        
        // Wiring the callback here sends every selection made in the list, including the one Start
        // restores, through OnSelectGeneralEvent.
        m_pGeneralListUI		= GetComponentInChildren<GeneralListControlUI>();
        if ( m_pGeneralListUI != null ) {
			m_pGeneralListUI.selectGeneralEvent	= OnSelectGeneralEvent;
		}

        m_pGeneralFrame			= (GeneralFrame)GetComponentInChildren<GeneralFrame>();

        InterfaceManager.Instance.generalUpgradeUI = this;

        // Clears any lock left over from before so the first upgrade click here can send;
        // OnDestroy clears it again when the screen goes away.
        NetworkManager.Instance.sendLock = false;

        // 初始化界面特效
        initializeUIFX();
    }

    public override void Start() {
        base.Start();

        this.Show();

        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "wujiangshengji");

        if( m_pGeneralListUI != null ) {
            m_pGeneralListUI._start();

            // A uid above zero, stored through setGeneralListControlUID by the back handlers or
            // OnPoint, reselects that general; zero skips the call.
            uint uid = CheckManager.Instance.checkGeneralListControlUID();
            if ( uid > 0 ) {
                m_pGeneralListUI.selectGeneral(uid, true);
            }
        }
    }

    public void OnDestroy() {
        NetworkManager.Instance.sendLock = false;
    }

    public void Dlg_Back()
    {
        Debug.Log("返回键按下了");
        // The selected uid is saved only when a return scene id is set, so the selection can be
        // restored later. The scene then returns to Scene_Info in every case.
        if( SceneManager.Instance.returnSceneID > 0 && m_selectPlayerGeneral != null ) {
            CheckManager.Instance.setGeneralListControlUID(m_selectPlayerGeneral.uid);
        }
        SceneManager.Instance.ReturnScene(SceneDefine.Scene_Info);
    }

    //-----------------------------------------------------------
	private void OnEnable() {
        // OnEnable runs before Start, so on the first enable nothing is selected yet and
        // updateGeneralInfo returns at once.
        updateGeneralInfo();
	}

    public override void Update() {
        // 检查动画状态
        checkAniState();
    }

	//-----------------------------------------------------------
	public PlayerGeneral getSelectedGeneral() {
		return m_selectPlayerGeneral;
	}

	//-----------------------------------------------------------
	public void OnSelectGeneralEvent(PlayerGeneral playerGeneral) {
        // Stores the pick so the upgrade, back and OnPoint handlers act on it, then redraws the
        // panel.
        m_selectPlayerGeneral = playerGeneral;

        updateGeneralInfo();
    }

	//-----------------------------------------------------------
    /// <summary>
	/// 返回按钮点击事件
    /// </summary>
    /// <param name="sender"></param>
    private void on_return_button_clicked(GameObject sender) {
        // Same steps as Dlg_Back.
        if( SceneManager.Instance.returnSceneID > 0 && m_selectPlayerGeneral != null ) {
            CheckManager.Instance.setGeneralListControlUID( m_selectPlayerGeneral.uid );
        }
        SceneManager.Instance.ReturnScene(SceneDefine.Scene_Info);
    }

	/// <summary>
	/// 商店按钮点击事件
	/// </summary>
	/// <param name="sender"></param>
	private void on_shop_button_clicked(GameObject sender) {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_CashShop);
	}
	
	/// <summary>
	/// 过滤显示按钮点击事件
	/// </summary>
	/// <param name="sender"></param>
	private void on_filter_button_clicked(GameObject sender) {
		if ( m_pGeneralListUI == null ) {
			return;
		}

		// The popup receives the list control itself together with the list's current
		// Quality_Filter.
		GeneralFilterUI filterUI = GeneralFilterUI.ShowUI();
		if ( filterUI != null ) {
			filterUI.setFilter(m_pGeneralListUI, m_pGeneralListUI.getFilter().Quality_Filter);
		}
	}

    /// <summary>
    /// 升级按钮点击事件
    /// </summary>
    /// <param name="sender"></param>
    private void on_upgrade_button_clicked(GameObject sender) {
        // The checks run in order: a selection exists, the level is below getMaxLevel, a cost
        // entry exists, and gold covers the cost. Each failing check returns before anything is
        // sent.
        if( m_selectPlayerGeneral == null ) {
            return;
        }

        // 将领是否已满级
        if( m_selectPlayerGeneral.level >= m_selectPlayerGeneral.getMaxLevel() ) {
            AudioManager.Instance.PlaySound("UI_Erro_01");
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(1029));
            return;
        }


        // 金币是否足够
        UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo(1, m_selectPlayerGeneral.getLevel());
        // The cost is looked up by the current level, with the first argument fixed at 1.
        // updateGeneralInfo uses the same lookup for the cost label. If there is no entry, the
        // click does nothing.
        if( upgradeCostInfo == null ) {
            return;
        }

        // The test is strictly greater, so gold equal to the cost is enough: a cost of 500 with
        // 500 gold passes.
        if( upgradeCostInfo.CostMoney > Player.Instance.money ) {
            AudioManager.Instance.PlaySound("UI_Erro_01");
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(1007));
            return;
        }

        AudioManager.Instance.PlaySound("UI_upgrade_01");
        // The upgrade sound has already played when the lock is checked, so a click while a
        // request is pending still plays it but sends nothing.
        if( NetworkManager.Instance.sendLock ) {
            return;
        }

        // The lock is set before sending and cleared only by the response handler, OnDestroy or a
        // later Awake, so repeated clicks produce one request.
        NetworkManager.Instance.sendLock = true;

        NetMsg.SendUpgradeGeneralRpt((int)m_selectPlayerGeneral.uid);

        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }

    /// <summary>
    /// 收到武将升级应答
    /// </summary>
    public void OnRecvUpgradeGeneralNtf(int Errcode, uint generalUID, int generalLevel) {
        // The waiting notice and the lock are cleared before the error check, so a failed upgrade
        // still unblocks the button.
        InterfaceManager.Instance.EndNoticeWaiting();

        NetworkManager.Instance.sendLock = false;
        if ( Errcode != 0 ) {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }

        // Uses the selected general when the uid matches, otherwise looks the general up on
        // Player. The labels refreshed afterwards always read the selected general.
        PlayerGeneral general = m_selectPlayerGeneral;
        if ( general == null || general.uid != generalUID ) {
            general	= Player.Instance.getGeneral(generalUID);
        }
        if ( general == null ) {
            return;
        }

        // Only level is written here. The atk, maxHp, maxMp and soldierNum shown next are read as
        // they are already stored on the general.
        general.level = generalLevel;
        
        playUpgradeAni();
        delayToUpdateInfo();
    }

    /// <summary>
    /// 延迟刷新武将信息
    /// </summary>
    private void delayToUpdateInfo() {
        // Runs at once, not deferred: it redraws the labels, plays the frame's level-up animation,
        // shows global string 1080, notifies TutorialManager and redraws the list with the
        // selected general.
        updateGeneralInfo();

        if( this.m_pGeneralFrame != null ) {
            m_pGeneralFrame.PlayLevelUpAni();
        }

        // 升级成功
        InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(1080));

        TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.generalUpgrade_end);

		m_pGeneralListUI.updateList(true, m_selectPlayerGeneral);
    }

    private void updateGeneralInfo() {
        if( m_selectPlayerGeneral == null ) {
            return;
        }

        // 刷新武将信息
        if ( m_pGeneralFrame != null ) {
			m_pGeneralFrame.Show(m_selectPlayerGeneral.uid);
		}
        
        UILabel tempLabel = null;
        int starLevel =  m_selectPlayerGeneral.star;
        int curLevel = m_selectPlayerGeneral.level;
        // Example: at level 60, nextLevel becomes 61, is clamped to the cap, and the max-level tip
        // replaces the level label; at 59 it previews Lv59 - Lv60.
        int nextLevel = curLevel + 1;

        // The cap of 60 is fixed here and is not taken from getMaxLevel, which is what
        // on_upgrade_button_clicked checks.
        if( nextLevel > 60 ) {
            nextLevel = 60;

            // 满级时，需要刷新为等级满级提示
            m_controlList[STR_ATTR_MAX_LEVEL_TIP].gameObject.active = true;
            m_controlList[STR_ATTR_LEVEL_NAME].gameObject.active = false;
        } else {
            m_controlList[STR_ATTR_MAX_LEVEL_TIP].gameObject.active = false;
            m_controlList[STR_ATTR_LEVEL_NAME].gameObject.active = true;
        }

        // 等级，按目前需要需求显示当前等级下一等级
        tempLabel   = m_controlList[STR_ATTR_LEVEL_NAME].GetComponent<UILabel>();
        if( tempLabel != null ) {
			// The bracketed hex and [-] are NGUI colour markup that tints only the next-level
			// value.
			tempLabel.text	= string.Format("Lv{0} - [2EFF97]Lv{1}[-]", curLevel, nextLevel);
		}

        tempLabel   = m_controlList[STR_ATTR_SCORE_NAME].GetComponent<UILabel>();
        if( tempLabel != null ) {
            // 增加的战斗力
            int temp1 = AttrCalculate.getGeneralBaseAttr(6u, m_selectPlayerGeneral.generalInfo, nextLevel, starLevel);
            int temp2 = AttrCalculate.getGeneralBaseAttr(6u, m_selectPlayerGeneral.generalInfo, curLevel, starLevel);

			tempLabel.text	= string.Format("{0} - [2EFF97]{1}[-]", m_selectPlayerGeneral.atk, m_selectPlayerGeneral.atk + (temp1 - temp2));
		}

        tempLabel   = m_controlList[STR_ATTR_HP_NAME].GetComponent<UILabel>();
        if( tempLabel != null ) {
            // 增加的生命值
            int temp1 = AttrCalculate.getGeneralBaseAttr(8u, m_selectPlayerGeneral.generalInfo, nextLevel, starLevel);
            int temp2 = AttrCalculate.getGeneralBaseAttr(8u, m_selectPlayerGeneral.generalInfo, curLevel, starLevel);

			tempLabel.text	= string.Format("{0} - [2EFF97]{1}[-]", m_selectPlayerGeneral.maxHp, m_selectPlayerGeneral.maxHp + (temp1 - temp2));
		}

        tempLabel   = m_controlList[STR_ATTR_MP_NAME].GetComponent<UILabel>();
        if( tempLabel != null ) {
            // 增加的内力值
            int temp1 = AttrCalculate.getGeneralBaseAttr(10u, m_selectPlayerGeneral.generalInfo, nextLevel, starLevel);
            int temp2 = AttrCalculate.getGeneralBaseAttr(10u, m_selectPlayerGeneral.generalInfo, curLevel, starLevel);

			tempLabel.text	= string.Format("{0} - [2EFF97]{1}[-]", m_selectPlayerGeneral.maxMp, m_selectPlayerGeneral.maxMp + (temp1 - temp2));
		}

        tempLabel   = m_controlList[STR_ATTR_SOLDIER_NUM_NAME].GetComponent<UILabel>();
        if( tempLabel != null ) {
            // 增加的带兵数量
            int temp1 = AttrCalculate.getGeneralBaseAttr(13u, m_selectPlayerGeneral.generalInfo, nextLevel, starLevel);
            int temp2 = AttrCalculate.getGeneralBaseAttr(13u, m_selectPlayerGeneral.generalInfo, curLevel, starLevel);

			tempLabel.text	= string.Format("{0} - [2EFF97]{1}[-]", m_selectPlayerGeneral.soldierNum, m_selectPlayerGeneral.soldierNum + (temp1 - temp2));
		}

        tempLabel   = m_controlList[STR_CONSUME_MONEY_NAME].GetComponent<UILabel>();
        if( tempLabel != null ) {
            int money = 0;
            
            // Same lookup as the upgrade click; a missing entry shows 0.
            UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo(1, m_selectPlayerGeneral.getLevel());
            if( upgradeCostInfo != null ) {
                money = upgradeCostInfo.CostMoney;
            }

            tempLabel.text  = string.Format("{0}", money);

            // 金币不足时显示红色
            if( money > Player.Instance.money ) {
                tempLabel.color = Color.red;
            } else {
                tempLabel.color = Color.white;
            }
        }
    }


    /// <summary>
    /// 进阶按钮点击事件回调
    /// </summary>
    public void OnPoint() {
        // 先保存当前武将UID        
        if( m_selectPlayerGeneral != null ) {
            // The uid is saved whether or not a return scene is set, unlike the back handlers.
            CheckManager.Instance.setGeneralListControlUID( m_selectPlayerGeneral.uid );
        }

        // 切换界面
        SceneManager.Instance.returnSceneID = 0;
        // returnSceneID stays 0 when the previous scene id is 3. Otherwise the current scene id is
        // recorded before Scene_Property loads.
        if( SceneManager.Instance.prevSceneID != 3 ) {
            SceneManager.Instance.returnSceneID = SceneManager.Instance.sceneID;
        }

        SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
    }


    //-----------------------------------------------------------
    // UI表现
    //-----------------------------------------------------------

    /// <summary>
    /// 初始化界面特效
    /// </summary>
    private void initializeUIFX() {
        // Effects are matched by exact GameObject name. The first effect's parent supplies the
        // BoxCollider kept as maskCollider, which starts disabled here.
        UISpriteAnimation[] sprFXes = GetComponentsInChildren<UISpriteAnimation>();
        foreach( var fx in sprFXes ) {
            if( fx.name == "spr_fx_general_upgrade01" ) {
                sprAniFX01 = fx;
                sprFX01 = fx.GetComponent<UISprite>();
                sprFX01.enabled = false;
                maskCollider = fx.transform.parent.GetComponent<BoxCollider>();
                // 禁用碰撞
                maskCollider.enabled = false;
            } else if( fx.name == "spr_fx_general_upgrade02" ) {
                sprAniFX02 = fx;
                sprFX02 = fx.GetComponent<UISprite>();
                sprFX02.enabled = false;
            }
        }
    }

    /// <summary>
    /// 播放升级动画
    /// </summary>
    private void playUpgradeAni() {
        // 开启动画层级
        sprFX01.enabled = true;
        sprFX02.enabled = true;

        // 重置动画
        sprAniFX01.Reset();
        // Resetting restarts both animations, and checkAniState then waits for the first one to
        // stop playing.
        sprAniFX02.Reset();

        // 标示播放升级动画
        isPlayUpgradeAni = true;
    }

    /// <summary>
    /// 停止播放动画
    /// </summary>
    private void stopUpgradeAni() {
        // 关闭动画层级
        sprFX01.enabled = false;
        sprFX02.enabled = false;
    }

    /// <summary>
    /// 检查升级动画状态
    /// </summary>
    private void checkAniState() {
        // Polled from Update every frame. Only sprAniFX01 decides when the effect ends, and the
        // flag keeps the sprites from being touched when no effect was started.
        if( isPlayUpgradeAni && !sprAniFX01.isPlaying ){
            // 播放完毕，关闭动画层级
            stopUpgradeAni();
            // 重置标示
            isPlayUpgradeAni = false;
        }
    }
}
