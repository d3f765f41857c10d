/*
 * Lets the player pick generals from a filtered grid and sell them for gold. Awake indexes the
 * named NGUI controls and registers the screen. Start and general_filter rebuild the grid of
 * GeneralFrame children under _drawPoint, and updateSellInfo recounts the selected frames into the
 * count and gold labels. A sell click gathers the selected UIDs into m_sellGeneralUIDs and asks
 * for confirmation when any general of rank 5 or 6 is included; OnConsumeSell then sends the
 * request and empties the list. OnRecvSellGeneralNtf handles the reply by rebuilding the grid and
 * showing the result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GeneralSellUI : BaseUI
{
	// --------------------------------
	// 控件名称
	// --------------------------------
	private Dictionary<string, NGUIExtraControl> m_controlList;
	
	/// <summary>
	/// Prefab cloned once per general in updateGeneralList; its local position and scale are used
	/// as the origin and size of the first grid cell.
	/// </summary>
	public GameObject _fram;
	
	/// <summary>
	/// Parent of the generated frames; the sell click and updateSellInfo both read selection state
	/// from the GeneralFrame children found under it.
	/// </summary>
	public Transform _drawPoint;
	
	public UIDraggableCamera _dragCamera;
	
	//武将筛选器
	private GeneralFilter m_generalFilter = new GeneralFilter();
	
	// 出售之武将UID
	private List<int> m_sellGeneralUIDs = new List<int>();
	
	#region controls name
	
	const string STR_RETURN_BUTTON			= "return_Button";		// 返回按钮
	const string STR_FILTER_BUTTON_NAME 	= "Filter_Button";		// 筛选按钮名称
	const string STR_SELL_BUTTON_NAME		= "Sell_Button";		// 出售按钮名称
	const string STR_GENERAL_NUM_NAME		= "labNum";				// 待出售武将数目
	const string STR_CONSUME_MONEY_NAME		= "labMoney";			// 出售武将获得的金币
	const string STR_GENERAL_ITEM_BG 		= "bounds_bg";			// 武将包围盒
	/// <summary>
	/// Cells are offset in local units by the column index (pos % 5) times 162 on x and the row
	/// index (pos / 5) times -205 on y, so new rows go downward.
	/// </summary>
	const int	ITEM_COLUMN_NUM				= 5;					// 武将列数
	const int	ITEM_COLUNM_INTERVAL		= 162;					// 武将列间隔
	const int	ITEM_LINE_INTERVAL			= -205;					// 武将行间隔

	#endregion
	
	public override void Awake()
	{
		base.Awake();
		
		m_controlList = new Dictionary<string,NGUIExtraControl>();
		
		NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
		
		// Controls are keyed by GameObject name; if two share a name, the one found later
		// overwrites the earlier one, and looking up a name that is absent throws
		// KeyNotFoundException.
		foreach( NGUIExtraControl control in controls )
		{
			m_controlList[ control.name ] = control;
		}
		// Registers this instance on InterfaceManager so other code can reach the screen.
		InterfaceManager.Instance.generalSellUI = this;

	}
	
	public override void Start()
    {
		// After the base start, the grid must be built before updateSellInfo runs, because the
		// sell totals are counted from the frames under _drawPoint.
		base.Start();
		
		// The top bar's back button is wired to Dlg_Back, which loads the Info scene just as the
		// return button handler does.
		InterfaceManager.Instance.commonTopUI.Init( new CommonTopUI.OnBtnBackClickDlg( Dlg_Back ) , "wujiangfenjie" );
		
		//显示界面
		Show();
		
		//刷新武将列表
		updateGeneralList();
		
		//刷新出售信息
		updateSellInfo();
    }

    public void Dlg_Back()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }

    // Update is called once per frame
    public override void Update()
    {
		
    }
	
	/// <summary>
	/// 筛选回调函数
	/// </summary>
    public void general_filter(uint filter)
	{
		// Only the quality part of the filter changes here; updateGeneralList resets the state
		// part each time, and the old frames are destroyed together with their selection.
		m_generalFilter.Quality_Filter = filter;
		
		//刷新武将列表
		updateGeneralList();
		
		//刷新出售信息
		updateSellInfo();
	}
	
	/// <summary>
	/// 返回按钮响应函数
	/// </summary>
	private void on_return_button_clicked(GameObject sender)
	{
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
	}
	
	/// <summary>
	/// 筛选按钮响应函数
	/// </summary>
	private void on_filter_button_clicked(GameObject sender)
	{
		// Passes this screen and the current quality value so the filter dialog starts from the
		// active setting; nothing happens if ShowUI returns null.
		GeneralFilterUI generalFilterUI = GeneralFilterUI.ShowUI();
		if( generalFilterUI != null )
		{
			generalFilterUI.setFilter(this , m_generalFilter.Quality_Filter);
		}
	}
	
	/// <summary>
	/// 出售按钮响应函数
	/// </summary>
	private void on_sell_button_clicked(GameObject sender)
	{
		//获取武将实例集合
		GeneralFrame[] generalFrames = _drawPoint.GetComponentsInChildren< GeneralFrame >();
		if( generalFrames == null )
		{
			return;
		}
		
		//统计
		int[] rankStatistics = new int[ 7 ];
		// There is one slot for each rank value from 0 to 6; Rank is used directly as an index
		// below, so it must lie in that range.
		rankStatistics[0] = 0;
		rankStatistics[1] = 0;
		rankStatistics[2] = 0;
		rankStatistics[3] = 0;
		rankStatistics[4] = 0;
		rankStatistics[5] = 0;
		rankStatistics[6] = 0;
		
		int rankNum = 0;
		
		int money = 0;
		
		// The list is rebuilt on every click so it holds only the UIDs selected at this moment,
		// ready for OnConsumeSell.
		m_sellGeneralUIDs.Clear();
		
		foreach( GeneralFrame generalFrame in generalFrames )
		{
			if( generalFrame.select )
			{
				//统计出售数
				rankNum++;
				
				//统计
				money += generalFrame.general.getSellMoney();
				
				rankStatistics[ generalFrame.general.generalInfo.Rank ] ++;
				
				// UIDs are narrowed to int for the send call.
				m_sellGeneralUIDs.Add( (int)generalFrame.general.uid );
			}
		}
		
		// With nothing selected, a red-tagged hint is shown and no request is made.
		if( rankNum <= 0 )
		{
			//没有武将被选择出售
			string strHint = string.Format( "[FF0000]{0}" , GameConfig.Instance.GetGloableString( 2032 ) );
			
			InterfaceManager.Instance.MessageBox( strHint );
			
			return;
		}
		
		// 带有突出
		if( rankStatistics[ 5 ] > 0 || rankStatistics[ 6 ] > 0 )
		{
			// Selling any general of rank 5 or 6 needs confirmation: each non-zero count is
			// formatted into its own text, and the parts are joined with commas into the prompt.
			string strHint = String.Empty;
			
			if( rankStatistics[ 5 ] > 0 )
			{
				if( strHint.Length > 0 )
				{
					strHint += ",";
				}
				strHint += string.Format( GameConfig.Instance.GetGloableString( 2035 ) , rankStatistics[ 5 ] );

			}
			
			if( rankStatistics[ 6 ] > 0 )
			{
				if( strHint.Length > 0 )
				{
					strHint += ",";
				}
				strHint += string.Format( GameConfig.Instance.GetGloableString( 2036 ) , rankStatistics[ 6 ] );
			}
			
			MsgBoxInfo boxInfo = new MsgBoxInfo();
			boxInfo.boxType = MsgBoxType.MsgBoxType_OKCancel;
			// OnConsumeSell receives the player's choice, so m_sellGeneralUIDs must stay as built
			// here until it runs.
			boxInfo.resultDelegate = OnConsumeSell;
			boxInfo.msg = string.Format( GameConfig.Instance.GetGloableString( 2033 ) , strHint );
			
			
			InterfaceManager.Instance.MessageBox( boxInfo );
		}
		else
		{
			// Without rank 5 or 6 generals, the sale goes straight through as if OK had been
			// chosen.
			OnConsumeSell( MsgBoxResult.MsgBoxResult_OK );
		}
	}
	
	public void OnConsumeSell( MsgBoxResult result )
	{
		// Cancel empties the pending list so the next sell click starts clean.
		if( result == MsgBoxResult.MsgBoxResult_Cancel )
		{
			m_sellGeneralUIDs.Clear();
			
			return;
		}
		
		// 发送出售请求
		if( m_sellGeneralUIDs.Count <= 0 )
		{
			return;
		}
		
		// The waiting notice is shown before sending; OnRecvSellGeneralNtf ends it when the reply
		// arrives.
		InterfaceManager.Instance.NoticeWaiting( 0.2f );

		NetMsg.SendSellGeneralRpt( m_sellGeneralUIDs );
		
		// Cleared after sending, so each request carries the selection of one click only.
		m_sellGeneralUIDs.Clear();
	}
	
	//接收出售武将回复
	public void OnRecvSellGeneralNtf( int Errcode , int count , int gold )
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		// On a non-zero error code only the error is shown, and the grid keeps its current
		// selection.
		if( Errcode != 0 )
		{
			InterfaceManager.Instance.NoticeErrcode( Errcode );
			return;
		}
		
		//操作成功
		//刷新武将列表
		updateGeneralList();
		
		//刷新出售信息
		updateSellInfo();
		
		//弹出消息框
		string title = GameConfig.Instance.GetGloableString( 2030 );
		
		// The count and gold from the reply fill the success message.
		string message = string.Format( GameConfig.Instance.GetGloableString( 2031 )  , count , gold );
		
		InterfaceManager.Instance.MessageBox( message , string.Empty );
	}
	
	//武将选择回调
	public void on_select_clicked( GameObject sender )
	{
		AudioManager.Instance.PlaySound("UI_cut_01");
		
		// Clicks reach this method through the UIButtonMessage set up in updateGeneralList;
		// toggling a frame then recounts the totals.
		GeneralFrame generalFrame = sender.GetComponent<GeneralFrame>();
		if( generalFrame == null )
		{
			return;
		}
		
		//选择状态反置
		generalFrame.select = !generalFrame.select;
		
		//刷新出售信息
		updateSellInfo();
	}
	
	//刷新武将列表
	private void updateGeneralList()
	{
		//清理之前的武将列表
		foreach( Transform child in _drawPoint )
		{
			if( child != this._drawPoint.transform )
			{
				GameObject.Destroy(child.gameObject);
			}
		}
		// Unity defers Destroy to the end of the frame, so detaching is what removes the old
		// frames from _drawPoint at once; without it, GetComponentsInChildren would still find
		// them while the grid and totals are rebuilt.
		_drawPoint.DetachChildren();
		
		
		//应用筛选器，仅显示可出售的武将类型
		m_generalFilter.State_Filter = GeneralFilter.State_Active + GeneralFilter.State_Manor + GeneralFilter.State_Assist;
		
		//获取筛选结果
		List<PlayerGeneral> playerGenerals = m_generalFilter.getFilterGeneralList();
		
		//排序
		playerGenerals.Sort( new GenetalComparer() );
		
		//创建武将框
		int pos = 0;
		// Each general gets a cloned frame placed by its index in the sorted list; for example,
		// pos 7 lands in column 2 and row 1, so x moves by 324 and y by -205 from the prefab
		// position.
		foreach( PlayerGeneral playerGeneral in playerGenerals )
		{
			Transform child = (Instantiate(_fram) as GameObject).transform;
			child.parent = _drawPoint;
			child.localPosition = _fram.transform.localPosition;
			child.localScale = _fram.transform.localScale;
			
			//设置相机
			child.GetComponent<UIDragCamera>().draggableCamera = _dragCamera;
			
			//武将框
			child.GetComponent<GeneralFrame>().Show( playerGeneral.uid );
			
			//设置武将框坐标
			Vector3 childPos = child.localPosition;
			childPos.x += ( pos % ITEM_COLUMN_NUM ) * ITEM_COLUNM_INTERVAL;
			childPos.y += ( pos / ITEM_COLUMN_NUM ) * ITEM_LINE_INTERVAL;
			child.localPosition = childPos;
			
			pos ++;
			
			//武将选择按钮
			UIButtonMessage buttonMessage = child.GetComponent<UIButtonMessage>();
			// Routes the frame's click to on_select_clicked on this GameObject.
			if( buttonMessage != null )
			{
				//回调对象
				buttonMessage.target = gameObject;
				
				//回调函数
				buttonMessage.functionName = "on_select_clicked";
			}
		}
		
		//调整武将背景大小
		Vector3 generalBoundScale = m_controlList[ STR_GENERAL_ITEM_BG ].transform.localScale;
		
		int generalCount = playerGenerals.Count;
		// The row count is the general count divided by five, rounded up: 12 generals give 2 + 1 =
		// 3 rows, so the bounds background's y scale becomes |3 × -205| = 615, and zero generals
		// give a scale of 0.
		int line = (generalCount / ITEM_COLUMN_NUM) + (generalCount % ITEM_COLUMN_NUM > 0 ? 1 : 0);
		
		generalBoundScale.y = Math.Abs( line * ITEM_LINE_INTERVAL ) ;
		
		m_controlList[ STR_GENERAL_ITEM_BG ].transform.localScale = generalBoundScale;

		//重新设置视角
		adjustViewCameraPos();
	}
	
	//刷新出售信息
	private void updateSellInfo()
	{
		// Recounts the selected frames and their sell gold, the same sums the sell click makes,
		// and writes them into the labNum and labMoney labels.
		int num = 0;
		int money = 0;
		
		//材料兵统计
		GeneralFrame[] generalFrames = _drawPoint.GetComponentsInChildren< GeneralFrame >();
		if( generalFrames != null )
		{
			foreach( GeneralFrame generalFrame in generalFrames )
			{
				if( generalFrame.select )
				{
					num ++;
					money += generalFrame.general.getSellMoney();
				}
			}
		}
		
		// 材料数量
		UILabel labNum = null;
		labNum = m_controlList[ STR_GENERAL_NUM_NAME ].GetComponent<UILabel>();
		if( labNum != null )
		{
			labNum.text = string.Format("{0}" , num);
		}
		
		//需要消费
		UILabel txtCost = null;
		txtCost = m_controlList[ STR_CONSUME_MONEY_NAME ].GetComponent<UILabel>();
		if( txtCost != null )
		{
			txtCost.text = string.Format("{0}" , money );
		}
	}
	
	private void adjustViewCameraPos()
	{
		// Runs after the bounds background has been resized, so the draggable camera is realigned
		// over the new list.
		UIDraggableCamera draggableCamera = _dragCamera.GetComponent<UIDraggableCamera>();
		if( draggableCamera != null )
		{
			//中心对齐
			draggableCamera.Reset();
			
			//重新锚定武将列表
			draggableCamera.Scroll(-0.001f);
		}
	}
	
}
