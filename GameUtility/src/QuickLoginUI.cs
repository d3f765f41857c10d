/*
 * Runs the quick-login step and then hands off to the game-area panel. Awake hides the login and
 * game-area panels, shows this one and registers it with InterfaceManager, and the first update
 * calls Login. Login either starts the platform login or goes straight to OnLoginSucceed, which
 * shows the game-area panel and hides this one. If the area request fails, a message box appears:
 * OK asks AutoUpdateManager for area info again, and Cancel shows the game-area panel anyway.
 * Local_Login switches to the ordinary login panel instead.
 */
using UnityEngine;

public class QuickLoginUI : BaseUI
{
    public GameAreaUI _gameAreaUI;
    public LoginUI _loginUI;

    #region Monobehavior
    public override void Awake()
    {
        base.Awake();

		Open();

        InterfaceManager.Instance.quickLoginUI = this;
    }
    public override void Start() 
    {
        base.Start();
    }
    #endregion

    #region Interface
    public void Open()
    {
        if (_loginUI != null)
        {
            _loginUI.Hide();
        }
        if (_gameAreaUI != null)
        {
            _gameAreaUI.Hide();
        }
        Show();
    }

    public override void FirstUpdate()
    {
        Login();
    }
	
	public void OnBtnLogin()
	{
		Login();
	}
	
	public void Local_Login()
	{
		if (_loginUI != null)
        {
            _loginUI.Show();
        }
        if (_gameAreaUI != null)
        {
            _gameAreaUI.Hide();
        }
        Hide();
	}
	
	public void Login()
	{
		//检测Plus SDK是否登录，如果没登录，则调用登陆接口,如果已经登录，则使用上次登陆的用户账号来登陆游戏服务器
        if (GameMain.UseGamePlusLogin)
        {
            // A non-empty ticket from an earlier platform login skips the platform call. With an
            // empty ticket, only PlatformInterface.StartLogin runs, and this method ends without
            // showing the game-area panel.
            if (NetworkManager.Instance.logingTicket != string.Empty)
            {
                OnLoginSucceed();
            }
            else
            {
                PlatformInterface.StartLogin();
            }
        }
        else
        {
            OnLoginSucceed();
        }
	}

    public void OnLoginSucceed()
    {
        ShowGameAreaUI(true);
    }
    public void OnRequestAreaCompleted(bool downloadError)
    {
        if (downloadError)
        {
            MsgBoxInfo info = new MsgBoxInfo();
            info.boxType = MsgBoxType.MsgBoxType_OK;
            info.msg = GameConfig.Instance.GetGloableString(16);
            // OnResult decides what the dialog's buttons do: retry the area request or carry on to
            // the game-area panel.
            info.resultDelegate = OnResult;

            InterfaceManager.Instance.MessageBox(info);
        }
        else
        {
            ShowGameAreaUI(true);
        }
    }

    void OnResult(MsgBoxResult result)
    {
        if (result == MsgBoxResult.MsgBoxResult_OK)
        {
            AutoUpdateManager.Instance.RequestAreaInfo();
        }
        else if (result == MsgBoxResult.MsgBoxResult_Cancel)
        {
            ShowGameAreaUI(true);
        }
    }

    void ShowGameAreaUI(bool bShow)
    {
        if (_gameAreaUI != null)
        {
            if (bShow)
            {
                _gameAreaUI.Show();
                // This panel hides only when a game-area panel is assigned; with _gameAreaUI null
                // it stays visible.
                Hide();
            }
            else
            {
                _gameAreaUI.Hide();
            }
        }
        // Runs whether or not a game-area panel exists and whether it was shown or hidden.
        GameDetailsBroadcastUI.CheckGameDetailsBroadcastShow();
    }
	
	#endregion
}
