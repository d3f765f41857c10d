/*
 * Reconnect dialog. StartReconnection creates it from the "UI/ReConnection" prefab under the 2D UI
 * root, and its Awake registers it with InterfaceManager. While the client is disconnected, Update
 * calls NetworkManager.StartLogin every 3 seconds, up to 10 times, and gives up near the 45-second
 * limit. SetLoginResoult takes the outcome: success hides the dialog and sets the static
 * reconnection flag, code 12 only disconnects, and any other code exits with a network error.
 * Hiding destroys the GameObject, so each reconnection builds a new instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReConnection : BaseUI
{
	public  const string	TEXT			= "labText";
	
	/// <summary>
	/// Set true only by a successful SetLoginResoult or by SetReConnectionLogin, and cleared in
	/// login or lobby scenes by CheckReConnectionScene.
	/// </summary>
	private static bool mReConnectionLogin = false;
	
	public GameObject _window;                      //界面窗口对象
	
	private float m_fDisconnectTime = 0.0f;			// 重连间歇计时
	private float m_time = 0.0f;					// 重连时耗计时
	
	private int m_iReConnectCount = 10;				// 尝试次数
	private float m_fIntervalTime = 3.0f;			// 重连时间间隔 秒
	private float m_fSumTime = 45.0f;				// 重连最大时间 秒
	
	private Dictionary<string, NGUIExtraControl> m_controlList = null;
	
	private UILabel m_labText;
	private string m_strConnection = string.Empty;
	
	#region Monobehavior
	
	// init
	public override void Awake()
	{
		base.Awake();

		m_controlList = new Dictionary<string, NGUIExtraControl>();
		
		NGUIExtraControl[] temparray = GetComponentsInChildren<NGUIExtraControl>();
		foreach( NGUIExtraControl temp in temparray )
		{
			// Keyed by child GameObject name; if two children share a name, the last one found
			// wins.
			m_controlList[temp.name] = temp;
		}
		
		TweenScale tweenScale = _window.GetComponent<TweenScale>();
		if( tweenScale != null )
		{
			// Puts both tweens at their starting pose so the first PlayUIAnim starts from the
			// beginning.
			tweenScale.Sample( 0f, false );
			tweenScale.Reset();
		}
		TweenColor tweenColor = _window.GetComponent<TweenColor>();
		if( tweenColor != null )
		{
			tweenColor.Sample( 0f, false );
			tweenColor.Reset();
		}

		// Requires a child control named TEXT; the dictionary lookup throws if it is missing.
		m_labText = m_controlList[TEXT].GetComponent<UILabel>();
		
		m_strConnection = GameConfig.Instance.GetGloableString( 17 );
		
		InterfaceManager.Instance.reconnectionUI = this;
		
	} // end awake

	// Use this for initialization
	public override void Start () 
	{
		base.Start();

		m_time = 0.0f;
		
		Show();
		
	} // end start

	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
		
		// After a successful login the timers freeze and no further retries or exits happen.
		if( NetworkManager.Instance.loginSucceed == true )
		{
			return;
		}
		
		m_time += Time.deltaTime;
		
		if( m_labText != null )
		{			
			// Remaining seconds are rounded up: at m_time 12.3 the label gets Ceil(45 - 12.3) =
			// 33.
			m_labText.text =  string.Format( m_strConnection, Mathf.CeilToInt( m_fSumTime - m_time ) );
		}
		
		
		// 若还在连接，就不断开
		if( NetworkManager.Instance.connectingSrv == false && NetworkManager.Instance.isConnecded() == false )
		{
			
			// The cutoff comes 10 seconds before the total, at 35 seconds. Ten retries at 3-second
			// intervals need 30 seconds of disconnected time, so either limit can end the loop
			// first.
			if( m_iReConnectCount <= 0 || m_time >= m_fSumTime - 10f )
			{
				Exit( false );
			}
			else
			{
				// 间歇计时
				m_fDisconnectTime += Time.deltaTime;
			
				// 如果已经达到重连时间间隔
				if( m_fDisconnectTime >= m_fIntervalTime  )
				{	
					// 重连
					NetworkManager.Instance.StartLogin();
					
					// 间歇计时 清0
					m_fDisconnectTime = 0.0f;
					
					// 次数--
					--m_iReConnectCount;
					
				}
			}
		} 
		else 
		{
			// While a connection attempt is in progress or up, exit only at the full 45 seconds if
			// still not connected. The interval timer is reset, so the next retry waits a full 3
			// seconds after an attempt fails.
			if( m_time >= m_fSumTime && NetworkManager.Instance.isConnecded() == false )
			{
				Exit( false );
			}
			
			// 间歇计时 清0
			m_fDisconnectTime = 0.0f;
		}

	} // end update

	
	public override bool PlayUIAnim( bool bForward )
	{
        if ( false == isShow() )
        {
            return false;
        }
		
        TweenScale scale = _window.GetComponent<TweenScale>();
        if ( null != scale )
        {
            scale.Play( bForward );
            return true;
        }
		
        return false;
	}


	public override bool isUIAnimCompleted()
	{
		TweenScale scale = _window.GetComponent<TweenScale>();
		if( null != scale )
		{
			// NGUI tweens disable themselves when finished, so an enabled tween counts as still
			// playing. A missing TweenScale counts as complete.
			return !scale.enabled;
		}
		return true;
	}
    public override void Hide() 
    {
        base.Hide();
        InterfaceManager.Instance.reconnectionUI = null;
    }
	
	protected override void setVisible( bool bValue)
	{
		base.setVisible(bValue);

        if (false == bValue)
		{
			// Hiding destroys the dialog, so Hide is final for this instance. Both Hide and this
			// method clear the InterfaceManager reference.
			DestroyObject(gameObject);
			
			InterfaceManager.Instance.reconnectionUI = null;
		}
	}

	#endregion


	#region Responds to User Actions


	/// <summary>
	/// 重连登陆结果
	/// 0 = 登陆成功
	/// 1 = 账号不存在
	/// 2 = 账号密码不匹配
	/// 3 = 账号挤下线
	/// 4 = 游戏房间已满
	/// 12 = ak验证未通过
	/// errcode
	/// </summary>
	public void SetLoginResoult( int errcode )
	{
		// Cleared first so any non-zero code leaves the flag false.
		mReConnectionLogin = false;
		
		if( errcode == 0 )
		{
			mReConnectionLogin = true;
			Hide();
		}
		else if ( errcode == 12 )		// 为快速返回时，不弹二次登陆退出提示框
		{
			NetworkManager.Instance.Disconnect();
		}
		else
		{		
			Exit( false ); 
		}
		
	} // end OnResult

	public void on_cancel_clicked()
	{
		Exit( true );
	}

	/// <summary>
	/// Error code 3 marks a user cancel and 1 a failed reconnect. Either way auto login is turned
	/// off.
	/// </summary>
	private void Exit( bool cancel )
	{
		Hide();
		
		NetworkManager.Instance.Disconnect();
		
		if( cancel == true )
		{
			GameUtility.Util.gameMain.OnError( ErrorType.Network, 3 );
		}
		else
		{
			GameUtility.Util.gameMain.OnError( ErrorType.Network, 1 );
		}
		
		GameMain.isAutoLogin = false;
	}

	#endregion


	#region Interface
	
	
	/// <summary>
	/// 	如果在Battle场景中，收到了断线，战斗中收到奖励协议那么就用这个断线去处理
	/// </summary>		
	public static void DisposeNetMsg()
	{
		// Acts only in a battle scene waiting for rewards. After 3 reward requests it leaves the
		// battle and loads the info scene; otherwise it requests again.
		if( SceneManager.Instance.isBattleScene() && BattleManager.Instance.currBattleState== BattleState.BattleState_Request_Reward )
		{
			
			if( BattleManager.Instance.requestBattleRewardCount >= 3 )
			{
				BattleManager.Instance.exitBattle();	
				SceneManager.Instance.LoadScene( SceneDefine.Scene_Info , SceneEffect. SceneEffect_FadeInOut_Black );
			}
			else
			{
				GameUtility.Util.Log( "DisposeNetMsg RequestBattleReward" );
				BattleManager.Instance.RequestBattleReward();
			}	
		
		}			
	}
	/// <summary>
	/// Sets the reconnection login.
	/// </summary>
	/// <param name='bValue'>
	/// If set to <c>true</c> b value.
	/// </param>
	public static void SetReConnectionLogin( bool bValue )
	{
		mReConnectionLogin = bValue;
	}
	/// <summary>
	/// Determines whether this instance is reconnection login.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is reconnection login; otherwise, <c>false</c>.
	/// </returns>
	public static bool IsReConnectionLogin()
	{
		return mReConnectionLogin;
	}
	
	public static bool CheckReConnectionScene()
	{
		
		if( SceneManager.Instance.isLoginScene() || SceneManager.Instance.isLobbyScene() )
		{ 
			mReConnectionLogin = false; 
		}
		return mReConnectionLogin;
	}		
    public static bool isReconnecting()
    {
        if (InterfaceManager.Instance.reconnectionUI != null && InterfaceManager.Instance.reconnectionUI.isShow() == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 开始重新连接
    /// </summary>
    /// <returns>
    /// 是否成功启动重新连接
    /// </returns>
    public static bool StartReconnection()
    {

		// An existing dialog counts as already started, and the login scene never gets one.
		// Clearing loginSucceed lets the new dialog's Update start counting.
		if( InterfaceManager.Instance.reconnectionUI != null )
        {
            return true;
        }


        if (SceneManager.Instance.isLoginScene())
        {
            return false;
        }

        NetworkManager.Instance.loginSucceed = false;

        InterfaceManager.Instance.EndNoticeWaiting();
        return createReconnection();

    }

    /// <summary>
    ///  创建重连界面
    /// </summary>
    private static bool createReconnection()
    {
		if( InterfaceManager.Instance.reconnectionUI  != null )
		{
			return true;
		}
        // Returns false if the UI root or the prefab is missing. The dialog registers itself in
        // its own Awake, not here.
        GameObject uiRoot = GameObject.Find(GameUtility.Util.UI_ROOT_2D);
        if (uiRoot == null)
        {
            return false;
        }

        string szTempUIPath = "ReConnection";
        // UI prefab path
        string szUIPath = "UI/" + szTempUIPath;
        GameObject go = ResourceManager.Load(szUIPath, typeof(GameObject)) as GameObject;
        if (go == null)
        {
            return false;
        }

        // update ui
        GameObject ui = Instantiate(go, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // After parenting, the local scale and rotation are reset so the dialog matches the UI
        // root's space.
        ui.transform.parent = uiRoot.transform;
        ui.name = szTempUIPath;

        Transform UI = ui.transform;
        UI.localScale = Vector3.one;
        UI.localRotation = Quaternion.identity;

        return true;
    }
	#endregion
}
