/*
 * Shows a selected general's current and next-level stats together with the upgrade cost, and
 * sends an upgrade request. SelectGeneral stores the general in m_selectPlayerGeneral, which every
 * later step reads. The upgrade click checks the level cap, the cost and the player's gold, then
 * sets NetworkManager.sendLock before sending. OnRecvUpgradeGeneralNtf clears the lock, writes the
 * new level and starts two sprite effects that Awake found under the general frame. Update polls
 * the effects and hides both once the first has finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralUpgradePage : MonoBehaviour
{
	// 控件名称
	const string STR_UPGRADE_BUTTON_NAME    = "Upgrade_Button";			// 武将升级按钮名称
	const string STR_ATTR_MAX_LEVEL_TIP     = "labMaxLevelTip";			// 等级最高提示名称
	const string STR_ATTR_LEVEL_NAME		= "labLevel";				// 等级属性名称
	const string STR_ATTR_SCORE_NAME		= "labScore";				// 攻击属性名称
	const string STR_ATTR_HP_NAME			= "labHp";					// 体力属性名称
	const string STR_ATTR_MP_NAME			= "labMp";					// 技力属性名称
	const string STR_ATTR_SOLDIER_NUM_NAME	= "labSoldierNum";			// 带兵数属性名称
    const string STR_PLAYER_MONEY_NAME      = "labPlayerMoney";        // 主角拥有金钱名称
	const string STR_CONSUME_MONEY_NAME		= "labMoney";				// 消耗金钱属性名称
	
	// 武将形象
	public GeneralFrame								m_pGeneralFrame;
	
	/// <summary>
	/// List control that is refreshed with the selected general after each successful upgrade.
	/// </summary>
	public GeneralListControlUI                     m_pGeneralListUI;

	// 控件列表
	private Dictionary<string,NGUIExtraControl>		m_controlList;
	
	// 当前选择的武将
	private PlayerGeneral							m_selectPlayerGeneral;
	
	// 升级动画
	private UISpriteAnimation						sprAniFX01;
	private UISpriteAnimation						sprAniFX02;
	private UISprite								sprFX01;			// UISprite组件
	private UISprite								sprFX02;			// UISprite组件
	/// <summary>
	/// Set by playUpgradeAni and cleared by checkAniState, so the per-frame check only acts while
	/// an upgrade effect is running.
	/// </summary>
	private bool									isPlayUpgradeAni;	// 正在播放升级动画标识
	/// <summary>
	/// Collider on the parent of the first effect sprite, disabled during setup.
	/// </summary>
	private BoxCollider								maskCollider;
	
	public void Awake()
	{
		//加载NGUI组件
		m_controlList = new Dictionary<string,NGUIExtraControl>();
		NGUIExtraControl[] controls = this.GetComponentsInChildren<NGUIExtraControl>();
		foreach( NGUIExtraControl control in controls )
		{
			// Controls are keyed by GameObject name, and a later duplicate overwrites an earlier
			// one.
			this.m_controlList[ control.name ] = control;
		}
		InterfaceManager.Instance.generalUpgradePage = this;
		
		// initializeUIFX dereferences m_pGeneralFrame, so that field must be assigned before Awake
		// runs.
		initializeUIFX();
	}
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
		checkAniState();
	}
	
	//响应武将选择
	public void SelectGeneral( PlayerGeneral playerGeneral )
	{
		// Stores the general used by the upgrade click, the reply handler and the display.
		m_selectPlayerGeneral = playerGeneral;
		
		//升级界面刷新
		updateGeneralInfo();	
	}
	
	//响应升级按钮点击
	private void on_upgrade_button_clicked( GameObject sender )
	{
		// Checks run in order: a general is selected, its level is below getMaxLevel(), a cost
		// entry exists for its level, and the player has enough money. The first failure returns,
		// with a sound and a notice for the level and money cases.
		if( m_selectPlayerGeneral == null )
		{
			return;
		}
		
		//检查升级开关
		if( m_selectPlayerGeneral.level >= m_selectPlayerGeneral.getMaxLevel() )
		{
			AudioManager.Instance.PlaySound("UI_Erro_01");
			//提示 等级已达最高
			InterfaceManager.Instance.NoticeMessage( GameConfig.Instance.GetGloableString( 1029 ) );
			return;
		}
		
		//检查财富是否足够
		UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo( 1 , m_selectPlayerGeneral.getLevel() );
		if( upgradeCostInfo == null )
		{
			return;
		}
		
		if( upgradeCostInfo.CostMoney > Player.Instance.money )
		{
			AudioManager.Instance.PlaySound("UI_Erro_01");
			//提示 金钱不足
			InterfaceManager.Instance.NoticeMessage( GameConfig.Instance.GetGloableString( 1007 ) );
			return;
		}
        // The upgrade sound plays before the lock check, so a click while a request is pending
        // still plays it but sends nothing.
        AudioManager.Instance.PlaySound("UI_upgrade_01");
		//检查锁
		if( NetworkManager.Instance.sendLock )
		{
			return;
		}
		// The lock stays set until OnRecvUpgradeGeneralNtf releases it, which blocks further sends
		// through this check.
		NetworkManager.Instance.sendLock = true;
		//发送请求 武将升级
		NetMsg.SendUpgradeGeneralRpt( ( int )m_selectPlayerGeneral.uid );
		
		//请求等待
		InterfaceManager.Instance.NoticeWaiting( 0.2f );
	}
	
	//响应 请求回复
	public void OnRecvUpgradeGeneralNtf( int Errcode , uint generalUID, int generalLevel)
	{
		//取消请求等待
		InterfaceManager.Instance.EndNoticeWaiting();
		
		// Released before the error check, so a failed request does not keep later sends blocked.
		NetworkManager.Instance.sendLock = false;
		
		if( Errcode != 0 )
		{
			InterfaceManager.Instance.NoticeErrcode( Errcode );
			return;
		}
		
		//刷新锻造武将界面
		PlayerGeneral playerGeneral = m_selectPlayerGeneral;
		// If the reply names a different general from the selected one, the general is looked up
		// by the reply's UID instead; with no match, nothing more is done.
		if( playerGeneral == null || playerGeneral.uid != generalUID )
		{
			playerGeneral = Player.Instance.getGeneral( generalUID );
		}
		
		if( playerGeneral == null )
		{
			return;
		}
		
		playerGeneral.level = generalLevel;

		playUpgradeAni();
		delayToUpdateInfo();
	} 
	
	/// <summary>
	/// Redraws the panel and list from m_selectPlayerGeneral, which may differ from the general
	/// updated by the reply when their UIDs did not match.
	/// </summary>
	private void delayToUpdateInfo()
	{
		updateGeneralInfo();
		if( m_pGeneralFrame != null )
		{
			m_pGeneralFrame.PlayLevelUpAni();
		}
		//提示 升级成功
		InterfaceManager.Instance.NoticeMessage( GameConfig.Instance.GetGloableString( 1080 ) );
		// Reports the upgrade-end step to TutorialManager after the success notice.
		TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.generalUpgrade_end);
		m_pGeneralListUI.updateList(true, m_selectPlayerGeneral);
	}
	
	// 刷新武将信息
	private void updateGeneralInfo()
	{
		if( m_selectPlayerGeneral == null )
		{
			return;
		}
		
		if( m_pGeneralFrame != null )
		{
			m_pGeneralFrame.Show( m_selectPlayerGeneral.uid );
		}
		
		UILabel label = null;
		
		int genStar = m_selectPlayerGeneral.star;
		
		int currLv = m_selectPlayerGeneral.level;
		// The preview level is capped at 60. At level 59 the label reads Lv59 - Lv60. At level 60
		// the next level stays 60, the max-level tip replaces the level label, and every stat
		// delta below becomes zero.
		int nextLv = currLv + 1;
		
		//判定升级条件
		if( nextLv > 60 )
		{
			nextLv = 60;
			//满级属性
			m_controlList[ STR_ATTR_MAX_LEVEL_TIP ].gameObject.active = true;
			//等级属性
			m_controlList[ STR_ATTR_LEVEL_NAME ].gameObject.active = false;
		}
		else
		{
			//满级属性
			m_controlList[ STR_ATTR_MAX_LEVEL_TIP ].gameObject.active = false;
			//等级属性
			m_controlList[ STR_ATTR_LEVEL_NAME ].gameObject.active = true;
		}

		
		//等级
		label = m_controlList[ STR_ATTR_LEVEL_NAME ].GetComponent<UILabel>();
		if( label != null )
		{
			// NGUI colour markup tints the next-level value, and [-] ends the tint.
			label.text = string.Format( "Lv{0} - [2EFF97]Lv{1}[-]" , currLv , nextLv  );
		}
		
		//攻击属性
		label = m_controlList[ STR_ATTR_SCORE_NAME ].GetComponent<UILabel>();
		if( label != null )
		{
			// Each preview adds the difference in base attribute between the next and the current
			// level to the general's current stat; if base attack were 120 at level 10 and 135 at
			// level 11, with current attack 300, the label would show 300 and 315.
			int deltaAddAtk = AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_atk , m_selectPlayerGeneral.generalInfo , nextLv , genStar ) - AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_atk , m_selectPlayerGeneral.generalInfo , currLv , genStar ) ;
			
			int currAtk = m_selectPlayerGeneral.atk;//武将攻击力
			
			int nextAtk = m_selectPlayerGeneral.atk + deltaAddAtk;
			
			label.text = string.Format( "{0}    [2EFF97]{1}[-]" , currAtk , nextAtk );
		}
		
		//体力属性
		label = m_controlList[ STR_ATTR_HP_NAME ].GetComponent<UILabel>();
		if( label != null )
		{
			int deltaAddHp = AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_hp_max , m_selectPlayerGeneral.generalInfo , nextLv , genStar ) - AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_hp_max , m_selectPlayerGeneral.generalInfo , currLv , genStar );
			
			int currHp = m_selectPlayerGeneral.maxHp;//武将体力
			
			int nextHp = m_selectPlayerGeneral.maxHp + deltaAddHp;
			
			label.text = string.Format( "{0}    [2EFF97]{1}[-]" , currHp , nextHp );
		}
		
		//技力属性
		label = m_controlList[ STR_ATTR_MP_NAME ].GetComponent<UILabel>();
		if( label != null )
		{
			int deltaAddMp = AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_mp_max , m_selectPlayerGeneral.generalInfo , nextLv , genStar ) - AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_mp_max , m_selectPlayerGeneral.generalInfo , currLv , genStar );
			
			int currMp = m_selectPlayerGeneral.maxMp;//武将技力
			
			int nextMp = m_selectPlayerGeneral.maxMp + deltaAddMp;
			
			label.text = string.Format( "{0}    [2EFF97]{1}[-]" , currMp , nextMp );
		}
		
		//带兵数属性
		label = m_controlList[ STR_ATTR_SOLDIER_NUM_NAME ].GetComponent<UILabel>();
		if( label != null )
		{
			int deltaAddSoldierNum = AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_leadNum , m_selectPlayerGeneral.generalInfo , nextLv , genStar ) - AttrCalculate.getGeneralBaseAttr( (uint)GOBAttrType.Type_leadNum , m_selectPlayerGeneral.generalInfo , currLv , genStar );
			
			int currSoldierNum = m_selectPlayerGeneral.soldierNum;//武将带兵数
			
			int nextSoldierNum = m_selectPlayerGeneral.soldierNum + deltaAddSoldierNum;
			
			label.text = string.Format( "{0}    [2EFF97]{1}[-]" , currSoldierNum , nextSoldierNum );
		}
		
		//消耗属性
		//需要消费
		label = m_controlList[ STR_CONSUME_MONEY_NAME ].GetComponent<UILabel>();
		if( label != null )
		{
			//消耗属性
			int deltaDeductMoney = 0;
			
			// Same cost query as the upgrade click; 0 is shown when no entry exists.
			UpgradeCostInfo upgradeCostInfo = GameConfig.Instance.GetUpgradeCostInfo( 1 , m_selectPlayerGeneral.getLevel() );
			if( upgradeCostInfo != null )
			{
				deltaDeductMoney = upgradeCostInfo.CostMoney;
			}
			
			label.text = string.Format( "{0}" , deltaDeductMoney );
			
			//金钱不够 则 金钱数显示为红色
			if( deltaDeductMoney > Player.Instance.money )
			{
				// Red marks a cost above the player's money, the same condition that blocks the
				// upgrade click.
				label.color = Color.red;
			}
			else
			{
				label.color = Color.white;
			}
		}
	}
	
	/// <summary>
	/// 进入属性界面
	/// </summary>
	public void OnPoint()
	{
		if( m_selectPlayerGeneral != null )
		{
			// Records the selected UID before leaving for the property scene.
			CheckManager.Instance.setGeneralListControlUID(m_selectPlayerGeneral.uid);
		}
		
		// returnSceneID stays 0 when the previous scene was Scene_Stage; otherwise it is the
		// current scene.
		SceneManager.Instance.returnSceneID = 0;
		if( SceneManager.Instance.prevSceneID != ( int )( SceneDefine.Scene_Stage ) )
		{
			SceneManager.Instance.returnSceneID = SceneManager.Instance.sceneID;
		}
		SceneManager.Instance.LoadScene( SceneDefine.Scene_Property );
	}
	
	/// <summary>
	/// Searches the general frame's children by name for the two upgrade effect sprites, keeps
	/// their animation and sprite components, and hides them until an upgrade succeeds.
	/// </summary>
	private void initializeUIFX()
	{
		UISpriteAnimation[] uiSpriteAnis = m_pGeneralFrame.gameObject.GetComponentsInChildren<UISpriteAnimation>();
		foreach( UISpriteAnimation uiSprAni in uiSpriteAnis )
		{
			if( uiSprAni.name == "spr_fx_general_upgrade01" )
			{
				this.sprAniFX01 = uiSprAni;
				this.sprFX01 = uiSprAni.GetComponent<UISprite>();
				
				this.sprFX01.enabled = false;
				
				// The collider is taken from the parent of the first effect.
				this.maskCollider = uiSprAni.transform.parent.GetComponent<BoxCollider>();
				this.maskCollider.enabled = false;
			}
			else if( uiSprAni.name == "spr_fx_general_upgrade02" )
			{
				this.sprAniFX02 = uiSprAni;
				this.sprFX02 = uiSprAni.GetComponent<UISprite>();
				
				this.sprFX02.enabled = false;
			}
		}
	}
	
	private void playUpgradeAni()
	{
		this.sprFX01.enabled = true;
		this.sprFX02.enabled = true;
		
		// Both animations are reset only after their sprites are made visible.
		this.sprAniFX01.Reset();
		this.sprAniFX02.Reset();
		
		this.isPlayUpgradeAni = true;
	}
	
	private void stopUpgradeAni()
	{
		this.sprFX01.enabled = false;
		this.sprFX02.enabled = false;
	}
	
	private void checkAniState()
	{
		// Only the first effect's isPlaying is checked, so both sprites are hidden when it
		// finishes, whatever the state of the second.
		if( isPlayUpgradeAni && !sprAniFX01.isPlaying )
		{
			stopUpgradeAni();
			
			isPlayUpgradeAni = false;
		}
	}
}
