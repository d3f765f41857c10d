/*
 * Login screen. It hides the register panel on wake and, on start, fills the account and password
 * fields from NetworkManager for account login or clears them otherwise. On login it rejects empty
 * fields and applies a server IP typed into a visible GM command panel. It then hands the
 * credentials to NetworkManager and starts login.
 */
using UnityEngine;
using GameUtility;
using torvaro;

public class LoginUI : BaseUI
{
    public UIInput _inputName;
    public UIInput _inputPassword;
    public GameObject _registerUI;

    public override void Awake()
    {
        base.Awake();
        showRegisterUI(false);
    }

    public override void Start()
    {
        base.Start();
        // Both fields must be assigned for the prefill. Otherwise they keep whatever text they
        // already had.
        if (_inputName != null && _inputPassword != null)
        {
            if (NetworkManager.Instance.loginType == LoginTypes.AccountLogin)
            {
                _inputName.text = NetworkManager.Instance.accounts;
                _inputPassword.text = NetworkManager.Instance.password;
            }
            else
            {
                _inputName.text = string.Empty;
                _inputPassword.text = string.Empty;
            }
        }
    }

    void OnLogin()
    {
        string account = _inputName.text;
        string password = _inputPassword.text;
        if (account == string.Empty || password == string.Empty)
        {
            InterfaceManager.Instance.NoticeMessage(50);
            return;
        }

        if (InterfaceManager.Instance.gmcommandUI != null
            && InterfaceManager.Instance.gmcommandUI.isShow())
        {
            string ip = InterfaceManager.Instance.gmcommandUI.text;
            // An empty GM text leaves the current server IP unchanged.
            if (ip != string.Empty)
            {
                NetworkManager.Instance.setServerIP(ip);
            }
        }

        NetworkManager.Instance.SetUserInfo(account,
            password, LoginTypes.AccountLogin);
        NetworkManager.Instance.StartLogin();
    }

    public void OnRegister()
    {
        showRegisterUI(true);
    }

    public void showRegisterUI(bool bShow)
    {
        // The null check lets screens without a register panel call this from Awake.
        if (_registerUI != null)
        {
            _registerUI.gameObject.SetActiveRecursively(bShow);
        }
    }
} 
