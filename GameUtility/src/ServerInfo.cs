/*
 * Shows one server entry. UpdateInfo turns the assigned server_info into a name label, a state
 * sprite and a label sprite, and a button press passes that same server_info to
 * SelectEventDelegate. The server property must be set before UpdateInfo, which returns early
 * while it is null.
 */
using UnityEngine;
using GameUtility;

public class ServerInfo : MonoBehaviour {

    public UILabel _name;
    public UISprite _sprState;
    public UISprite _sprLabel;
    public string NAME_FORMAT = "{0}\r\n{1}";
	
    private server_info mServerInfo = null;

    public delegate void OnSelectEvent(server_info server);
	public OnSelectEvent SelectEventDelegate;
	
	// Use this for initialization
	public void Awake () {
    }



    public server_info server
    {
        get { return mServerInfo; }
        set { mServerInfo = value; }
    }
    public void UpdateInfo()
    {
		if (mServerInfo == null)
			return;

		// The state text is a global string in parentheses wrapped in an NGUI color tag; Fluent
		// uses string 20, and any state not listed stays empty.
		string strState = string.Empty;
		if (mServerInfo.state == SERVER_STATE.Fluent)
		{
			strState = GameConfig.Instance.GetGloableString(20);
			strState = " [31b71b](" + strState + ")[-]";
		}
		else if(mServerInfo.state == SERVER_STATE.Busy)
		{
			strState = GameConfig.Instance.GetGloableString(21);
			strState = " [e21f1f](" + strState + ")[-]";
		}
		else if(mServerInfo.state == SERVER_STATE.Full)
		{
			strState = GameConfig.Instance.GetGloableString(23);
			strState = " [e21f1f](" + strState + ")[-]";
		}
		else if(mServerInfo.state == SERVER_STATE.Maintain)
		{
			strState = GameConfig.Instance.GetGloableString(22);
			strState = " [c1c1c1](" + strState + ")[-]";
		}

		if(_name != null)
        {
			//服
			string serverno = string.Format("{0}{1}", mServerInfo.serverNo, GameConfig.Instance.GetGloableString(80));
            // The server number is followed by global string 80; for example, serverNo 12 gives
            // "12" plus that string, and the default NAME_FORMAT puts the name on the next line.
            _name.text = string.Format(NAME_FORMAT, serverno, mServerInfo.serverName, strState);
        }

        if (_sprState != null)
        {
			_sprState.enabled = true;
			// Busy and Full share one sprite; any state other than these four hides the state
			// sprite.
			if (mServerInfo.state == SERVER_STATE.Fluent)
			{
                Util.setUISpriteImage(_sprState, "lv");
			}
			else if(mServerInfo.state == SERVER_STATE.Busy
					|| mServerInfo.state == SERVER_STATE.Full)
			{
				Util.setUISpriteImage(_sprState, "hong");
			}
			else if(mServerInfo.state == SERVER_STATE.Maintain)
			{
				Util.setUISpriteImage(_sprState, "hui");
			}
			else
			{
				_sprState.enabled = false;
			}
		}

		if (_sprLabel != null)
		{
			// The label sprite shows only for New or Recommend and is hidden otherwise.
			_sprLabel.enabled = true;
			if (mServerInfo.label == SERVER_LABEL.New)
			{
				Util.setUISpriteImage(_sprLabel, "xin");
			}
			else if(mServerInfo.label == SERVER_LABEL.Recommend)
			{
				Util.setUISpriteImage(_sprLabel, "jian");
			}
			else
			{
				_sprLabel.enabled = false;
			}
		}
    }

    //按下按钮
    private void OnBtnSelect()
    {
        if(SelectEventDelegate!=null)
        {
            // Passes mServerInfo, which is null if server was never set.
            SelectEventDelegate(mServerInfo);
        }
	}
}
