/*
 * Login-screen server picker. On Show it preselects the server saved in the "gameArea" preference,
 * or a random recommended server when none is saved or the saved one is unknown, and shows the
 * start view with that server. Opening the selection view rebuilds the server rows, each wired
 * back to OnSelectedGameArea, and sets a flag so that LateUpdate repositions the grid and scrolls
 * to the selected row. Picking a server returns to the start view. Starting the game sets the
 * server as current on AutoUpdateManager, begins the login path for the platform and saves the
 * choice for the next Show. LateUpdate also starts the game automatically when
 * GameMain.isAutoLogin is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameAreaUI : BaseUI {
	
	public GameObject		_startObject;
	public GameObject		_selectedObject;
	
	public UIDraggablePanel	_draggablePanel;

	public ServerInfo		_selectedServerObj;	
	public ServerInfo		_currentServerObj;	
	public UISprite			_sprTextCuttent;

	public GameObject		_serverFrame;
	public ServerInfo		_serverObj;
	
	server_info				mSelectServerInfo;
	
	bool					mRepositionNow					= false;
	GameObject				mCurrServerObj					= null;
	bool					mbLastLoginServer				= true;		// 最近登录 / 推荐服务器

	/// <summary>
	/// Panel position captured in Awake and used as the origin when LateUpdate scrolls to the
	/// selected row.
	/// </summary>
	Vector3					mDragPanelPos					= Vector3.zero;

	public override void Awake()
	{
		base.Awake();
		
		if( _draggablePanel != null ) {
			mDragPanelPos = _draggablePanel.transform.localPosition;
		}
	}

	public override void Start () {
		base.Start();
	}
	
	public override void Show () {
		base.Show ();
		
		int gameArea = PlayerPrefs.GetInt("gameArea", 0);
		if(gameArea > 0) {
			mbLastLoginServer = true;
			mSelectServerInfo = AutoUpdateManager.Instance.getServerInfo(gameArea);
			if(mSelectServerInfo == null) {
				mbLastLoginServer = false;
				setRecommandServer();
			}
		}else{
			mbLastLoginServer = false;
			setRecommandServer();
		}
		
		ShowSelectGameAreaUI(false);
	}

	void LateUpdate() {
		
		// This runs here rather than in UpdateGameAreaList because Destroy removes the old rows
		// only at the end of the frame, and an earlier reposition would still lay them out.
		if(mRepositionNow) {
			mRepositionNow		= false;
			_serverFrame.GetComponent<UIGrid>().Reposition();

			if( _draggablePanel != null && mCurrServerObj != null ) {
				float posY			= mCurrServerObj.transform.localPosition.y;
				// Moves the panel by the row's offset from the top. For example, a row at y = -120
				// moves the panel up 120 from its starting position, so that row shows where the
				// first row was.
				Vector3 testPos		= mDragPanelPos + new Vector3(0, -posY, 0);

				_draggablePanel.MovetoPosition(testPos);
				_draggablePanel.currentMomentum = new Vector3(0, 0.001f, 0);
			}
		}

		// Runs once, because the flag is cleared before starting, and only after m_fUpdateTime has
		// reached 1.
		if( GameMain.isAutoLogin && m_fUpdateTime >= 1f ) {
			GameMain.isAutoLogin	= false;
			OnBtnStartGame();

			if( !NetworkManager.Instance.connectingSrv ) {
				NetworkManager.Instance.StartLogin();
			}
		}
	}

	void setRecommandServer() {
		List<server_info> servers = AutoUpdateManager.Instance.getSelectedServerList();
		if(servers == null || servers.Count == 0)
			servers = AutoUpdateManager.Instance.getServerList();
		// The selected list is preferred and the full list is the fallback. Random.Range with ints
		// excludes its upper bound, so every index it returns is valid. If both lists are empty,
		// the previous selection stays.
		if(servers != null && servers.Count > 0)
			mSelectServerInfo = servers[Random.Range(0, servers.Count)];
	}
	
	#region chose game area UI *temple code*
	
	void ShowSelectGameAreaUI(bool bShow)
	{
		if(_startObject != null)
			NGUITools.SetActive(_startObject, !bShow);
		if(_selectedObject != null)
			NGUITools.SetActive(_selectedObject, bShow);
		if(bShow)
			UpdateGameAreaList();
		else
			UpdateSelected();
	}
	
	void UpdateSelected()
	{
		if(mSelectServerInfo == null)
			return;
		
		if(_selectedServerObj == null)
			return;
		
		_selectedServerObj.server = mSelectServerInfo;
		_selectedServerObj.UpdateInfo();
	}

	public void OnShowSelectedGameArea()
	{
		ShowSelectGameAreaUI(true);
	}

	public void OnShowSelectedCurrentServer() {

		if(_currentServerObj == null || _currentServerObj.server == null)
			return;

		mSelectServerInfo	= _currentServerObj.server;
		ShowSelectGameAreaUI(false);
	}
	
	void UpdateGameAreaList()
	{
		List<server_info> servers = AutoUpdateManager.Instance.getServerList();
		if(servers == null || servers.Count == 0)
			return;
		
		if(mSelectServerInfo != null && _currentServerObj != null) {
			if(_currentServerObj.server == null) {
				_currentServerObj.server = mSelectServerInfo;
				_currentServerObj.UpdateInfo();
			}

			_currentServerObj.SelectEventDelegate = new ServerInfo.OnSelectEvent(OnSelectedGameArea);

			if(_sprTextCuttent != null) {
				if(mbLastLoginServer) {
					GameUtility.Util.setUISpriteImage(_sprTextCuttent, "zuijindenglu");
				}else{
					GameUtility.Util.setUISpriteImage(_sprTextCuttent, "tuijianfuwuqi");
				}
			}
		}

		if(_serverFrame == null)
			return;
		
		foreach(Transform child in _serverFrame.transform)
		{
			GameObject.Destroy(child.gameObject);
		}

		mCurrServerObj		= null;
		foreach(server_info _server in servers)
		{
			Transform ta = ((GameObject)GameObject.Instantiate(_serverObj.gameObject)).transform;
			ta.parent = _serverFrame.transform;
			ta.localPosition		= new Vector3(0, 0, -1);
			ta.localScale = new Vector3(1,1,1);

			UIDragPanelContents content = ta.GetComponent<UIDragPanelContents>();
			if(content != null) {
				content.draggablePanel						= _draggablePanel;
			}

			ServerInfo serverInfo = ta.GetComponent<ServerInfo>();
			serverInfo.server = _server;
			serverInfo.UpdateInfo();
			serverInfo.SelectEventDelegate = new ServerInfo.OnSelectEvent(OnSelectedGameArea);

			// This is a reference comparison, so only the exact server_info object that is
			// selected is marked for scrolling.
			if(_server == mSelectServerInfo) {
				mCurrServerObj		= serverInfo.gameObject;
			}
		}

		mRepositionNow								= true;
	}
	
	public void OnSelectedGameArea(server_info server)
	{
		mSelectServerInfo = server;
		ShowSelectGameAreaUI(false);
	}
		
	void OnBtnReturn()
	{
		ShowSelectGameAreaUI(false);
	}
	
	void OnBtnLogout()
	{
		if (GameMain.UseGamePlusLogin) {
			PlatformInterface.StartLogout();
		}
	}
	
	void OnBtnStartGame()
	{
		GameMain.isAutoLogin	= false;

		if(NetworkManager.Instance.connectingSrv)
			return;
		
		if(mSelectServerInfo == null)
			return;
		
		StartGame(mSelectServerInfo.serverNo);
	}
	
	private void StartGame(int gameArea)
	{
		// If the area cannot be set, no login starts and the saved preference stays unchanged.
		if(!AutoUpdateManager.Instance.setCurrentGameArea(gameArea))
			return;

		if (GameMain.UseGamePlusLogin &&
		    (Application.platform == RuntimePlatform.Android || 
		     Application.platform == RuntimePlatform.IPhonePlayer)) {
			NetworkManager.Instance.StartLogin();
		}else{
			if (InterfaceManager.Instance.quickLoginUI != null){
				InterfaceManager.Instance.quickLoginUI.Local_Login();
			}
		}

		PlayerPrefs.SetInt("gameArea", gameArea);
	}
	#endregion
	
}
