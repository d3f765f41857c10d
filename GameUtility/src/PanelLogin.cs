/*
 * Wires up the login window: at Awake it finds its scale tween and input and button controls by
 * child name, and at Start it fills the labels under those inputs with defaults. The O key toggles
 * the window through Show and Hide, both of which record the state and play the tween. When Login
 * is clicked, the server address, user name and password are read from the labels set up at Start.
 * The address is split into host and port, the user details go to NetworkManager, and then a
 * connection is started.
 */
using System;
using UnityEngine;

public class PanelLogin : MonoBehaviour {

	private void Awake()
	{
		// GetComponentInChildren returns only the first TweenScale found, so the tween is kept
		// only if that first one is the object named "Window". If it is not, tweenScale stays null
		// and Play will fail.
		TweenScale tweenScale = gameObject.GetComponentInChildren<TweenScale>();
		if (tweenScale != null && tweenScale.name == "Window")
		{
			this.tweenScale = tweenScale;
		}

		// Controls are matched by exact object name. Any name that is not listed gets no handler,
		// and each input keeps the last control found with its name.
		NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
		foreach (NGUIExtraControl ctrl in controls)
		{
			if (ctrl.name == "input_address")
			{
                this.inputServerAddress = ctrl;
                this.inputServerAddress.inputChangeEvents.Add(new NGUIExtraControl.InputChangeEvent(this.onAddressInputChange));
			}
			else if (ctrl.name == "input_user")
			{
                this.inputUser = ctrl;
                this.inputUser.inputChangeEvents.Add(new NGUIExtraControl.InputChangeEvent(this.onUserNameInputChange));
			}
			else if (ctrl.name == "input_password")
			{
                this.inputPassword = ctrl;
                this.inputPassword.inputChangeEvents.Add(new NGUIExtraControl.InputChangeEvent(this.onPasswordInputChange));
			}
            else if (ctrl.name == "btn_Login")
            {
                ctrl.clickEvents.Add(new NGUIExtraControl.ClickEvent(onClickedLogin));
            }
            else if(ctrl.name == "btn_Quit")
            {
                ctrl.clickEvents.Add(new NGUIExtraControl.ClickEvent(onClickedQuit));
            }
		}
	}

    private void Start()
    {
        // Start runs after every Awake, so the input controls found above are set by now. If an
        // input name was missing, this line throws.
        this.labServerAddress = this.inputServerAddress.gameObject.GetComponentInChildren<UILabel>();
        if (this.labServerAddress != null)
        {
            // The default address must keep the "host:port" form, because onClickedLogin splits it
            // at the first colon.
            this.labServerAddress.text = "10.20.76.65:4455";
        }

        this.labUser = this.inputUser.gameObject.GetComponentInChildren<UILabel>();
        if (this.labUser != null)
        {
            this.labUser.text = string.Empty;
        }

        this.labPassword = this.inputPassword.gameObject.GetComponentInChildren<UILabel>();
        if (this.labPassword != null)
        {
            this.labPassword.text = string.Empty;
        }
    }

	private void Update()
	{
		// The O key toggles the window, and bShow decides whether the next press hides or shows
		// it.
		if (Input.GetKeyDown(KeyCode.O))
		{
            if (this.bShow)
            {
                this.Hide();
            }
            else
            {
                this.Show();
            }
		}
	}

    public void Show()
    {
        this.bShow = true;
        this.Play(true);
    }

    public void Hide()
    {
        this.bShow = false;
        this.Play(false);
    }

    public void Play(bool isPlay)
    {
        // true plays the tween forward to open the window, and false plays it in reverse to close
        // it.
        this.tweenScale.Play(isPlay);
    }

    private void onAddressInputChange(NGUIExtraControl sender, UIInput input)
    {
        if (input.text != string.Empty)
        {
            
        }
    }

    private void onUserNameInputChange(NGUIExtraControl sender, UIInput input)
    {
        if (input.text != string.Empty)
        {
            
        }
    }

    private void onPasswordInputChange(NGUIExtraControl sender, UIInput input)
    {
        if (input.text != string.Empty)
        {
            
        }
    }

    private void onClickedLogin(NGUIExtraControl sender)
    {
        // A second click while a connection is already up does nothing, so Connect is never called
        // twice.
        if (NetworkManager.Instance.isConnecded())
        {
            Debug.Log("alreay connected.");
            return;
        }

        // The address is read from the label text, not from UIInput, so this uses the text the
        // label shows.
        string address = this.labServerAddress.text;
        int i = address.IndexOf(':');
        if (i < 0)
        {
            Debug.Log("Server Address Error.");
            return;
        }
        string ip = address.Substring(0, i);
        string port = address.Substring(i + 1);
        ip = ip.Trim();
        port = port.Trim();

        if (this.labUser.text.Length <= 0)
        {
            Debug.Log("username is Empty.");
            return;
        }
        if (this.labPassword.text.Length <= 0)
        {
            Debug.Log("password is Empty.");
            return;
        }
        // The account details must be stored before Connect, so they are in place when the
        // connection comes up.
        NetworkManager.Instance.SetUserInfo(this.labUser.text, this.labPassword.text, LoginTypes.AccountLogin);
        NetworkManager.Instance.Connect(ip, Convert.ToInt32(port));
    }

    private void onClickedQuit(NGUIExtraControl sender)
    {
        // The window is hidden before quitting. On platforms where Application.Quit has no effect,
        // the window still closes.
        this.Hide();
        Application.Quit();
    }

	/// <summary>
	/// This is true while the window is shown or opening. Only Show and Hide change it.
	/// </summary>
	private bool bShow;

	private TweenScale tweenScale;

    private NGUIExtraControl inputServerAddress;
    private NGUIExtraControl inputUser;
    private NGUIExtraControl inputPassword;

    private UILabel labServerAddress;
    private UILabel labUser;
    private UILabel labPassword;
}
