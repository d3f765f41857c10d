/*
 * Handles the new-account form. Awake registers it with InterfaceManager as newAccountUI.
 * OnRegister sends the entered name and password while holding NetworkManager's send lock.
 * OnCreateAccount, reached with the server's error code, releases the lock and either logs in with
 * the stored credentials or shows the error. OnReturn hides this form and shows the login UI
 * again.
 */
using UnityEngine;

public class RegisterUI : BaseUI
{
	#region members

	public UIInput _inputName;
	public UIInput _inputPassword;
	
	public GameObject _loginUI;

	public string m_strAccount;
	public string m_strPassword;
	
	#endregion

	#region game logic

	public override void Awake ()
	{
		base.Awake ();

		InterfaceManager.Instance.newAccountUI = this;
	}
	
	public override void Start ()
	{
		base.Start();
	}
	
	private void OnRegister()
	{
		// Keeps a second request from going out while a reply is still pending. The lock is
		// cleared only in OnCreateAccount.
		if (NetworkManager.Instance.sendLock)
			return;
		
		string strName = _inputName.text;
		string strPassword = _inputPassword.text;
		if (strName == string.Empty || strPassword == string.Empty)
			return;

		// These are stored because OnCreateAccount needs them for login after the reply arrives,
		// when the input fields may have changed.
		m_strAccount = strName;
		m_strPassword = strPassword;

		NetworkManager.Instance.sendLock = true;
		
		NetMsg.SendCreateAccountRpt(strName, strPassword);
	}

	public void OnReturn()
	{				
		gameObject.SetActiveRecursively(false);
		
		showLoginUI(true);
	}

	public void showLoginUI(bool bShow)
	{
		if (_loginUI != null)
		{
			_loginUI.gameObject.SetActiveRecursively(bShow);
		}
	}

	public void OnCreateAccount(int Errcode)
	{
		NetworkManager.Instance.sendLock = false;
		
		// Only code 0 goes on to login. Any other code goes to InterfaceManager as an error
		// notice, and the form stays open.
		if (Errcode == 0)
		{
			NetworkManager.Instance.SetUserInfo(m_strAccount, m_strPassword, LoginTypes.AccountLogin);
			
			NetworkManager.Instance.StartLogin();
		}
		else
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
		}
	}

	#endregion
}
