/*
 * Debug command panel that shows or hides a chat-style input. Typed text is sent as public chat,
 * or run locally as a command when it starts with '~'. Every action goes through showCharPanel,
 * which switches the panel on or off, clears and focuses the input, and dims the toggle button to
 * alpha 0.4 while the panel is hidden. Buttons for win, lose, unlocking functions and maps, and
 * using a skill each close the panel after acting.
 */
using System;
using UnityEngine;

public class GMCommandUI : BaseUI
{
	public GameObject 	_chatPanel;
	public UIButton		_buttonShow;
	public UIInput 		_inputText;
	
	public override void Awake()
	{
		base.Awake();
		InterfaceManager.Instance.gmcommandUI = this;
	}
	
	// Use this for initialization
	public override void Start () 
	{
		base.Start();
		showCharPanel(false);
	}
	
	private void showCharPanel(bool show)
	{
		if(_chatPanel == null)
		{
			return ;	
		}
		
		_chatPanel.SetActiveRecursively(show);
		
		if (show && _inputText != null)
		{
			_inputText.text = string.Empty;
			
			// Focus is set only on the Windows player and editor, so typing can start without a
			// click there.
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
			{
				_inputText.selected = true;
			}
		}
		
		if(_buttonShow != null)
		{
			Color color	= Color.white;
			if(!show)
			{
				color.a	= 0.4f;	
			}
			
			Transform traBackground = _buttonShow.transform.FindChild("Background");
			if(traBackground != null)
			{
				traBackground.GetComponent<UISprite>().color	= color;
			}
			
			Transform traLabel = _buttonShow.transform.FindChild("Label");
			if(traLabel != null)
			{
				traLabel.GetComponent<UILabel>().color			= color;	
			}
		}
	}
	
	public bool isShow()
	{
		if(_chatPanel == null)
		{
			return false;	
		}
		return _chatPanel.active;
	}
	
	public string text
	{
		get
		{
			if(_inputText == null)
			{
				return string.Empty;	
			}
			return _inputText.text;
		}
	}
	
	
	void OnShow()
	{
		if(_chatPanel == null)
		{
			return;	
		}
		// Acts as a toggle based on the panel's current active state.
		if(!_chatPanel.active)
		{
			showCharPanel(true);
		}
		else
		{
			showCharPanel(false);	
		}
	}	
	
	void OnSend()
	{
		if (_inputText == null)
		{
			return;
		}
		
		string strText = _inputText.text;
		if (strText == string.Empty)
		{
			return;
		}
		
		// The input is cleared and refocused before dispatch, so the panel is empty the next time
		// it opens.
		_inputText.text = string.Empty;
		
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			_inputText.selected = true;
		}
		
		// A leading tilde sends the text to the local command parser instead of the chat server.
		if (strText[0] == '~')
		{
			Client_Command(strText);
			showCharPanel(false);
			return ;
		}
		
		NetMsg.SendChatRpt((int)torvaro.ChatChannelType.CHAT_CHANNEL_PUBLIC, strText, string.Empty);
		showCharPanel(false);
	}
	
	public void OnWin()
	{
		BattleManager.Instance.win();
		showCharPanel(false);
	}
	
	public void OnLose()
	{
		BattleManager.Instance.lose();
		
		showCharPanel(false);
	}
	
	public void OnOpenAllFunction()
	{
		Player.Instance.OpenAllFunction();
		Player.Instance.OpenAllMap();
		showCharPanel(false);
	}
	
	public void OnOpenAllMap()
	{
		Player.Instance.OpenAllMap();
		showCharPanel(false);
	}
	
	public void OnUseSkill()
	{
		string strText = _inputText.text;
		if (strText == string.Empty)
		{
			return;
		}
		
		_inputText.text = string.Empty;
		
		// Input that is not a number throws a FormatException here; IDs of zero or less are
		// ignored.
		int skillID = System.Convert.ToInt32(strText);
		if (skillID <= 0)
		{
			return ;
		}	
		
		// Skills are used only during the battle state; outside it, the panel stays open.
		if (BattleManager.Instance.currBattleState != BattleState.BattleState_Battle)
		{
			return;
		}
		
		General mainPlayer = GOBManager.Instance.getMainPlayer();
		if(mainPlayer != null)
		{
			mainPlayer._useSkillID(skillID);
		}
		
		showCharPanel(false);
	}
	
	private void Client_Command(string cmdText)
	{
		string []texts = cmdText.Split(' ');
		if (texts.Length < 1)
		{
			return;
		}
		// The first word, minus its tilde, is lowercased; for example, "~UseSkill 1001" becomes
		// "useskill" with "1001" as its argument.
		string strCommand = texts[0].Substring(1);
		strCommand = strCommand.ToLower();
		
		if (strCommand == "useskill")
		{
			if (texts.Length < 2)
			{
				return ;
			}
			int skillID = System.Convert.ToInt32(texts[1]);
			if (skillID <= 0)
			{
				return ;
			}	
			
			if (BattleManager.Instance.currBattleState != BattleState.BattleState_Battle)
			{
				return;
			}
			
			General mainPlayer = GOBManager.Instance.getMainPlayer();
			if(mainPlayer != null)
			{
				mainPlayer._useSkillID(skillID);
			}
		}
		else if (strCommand == "glogin")
		{
			PlatformInterface.StartLogin();	
		}
		else if (strCommand == "glogout")
		{
			PlatformInterface.StartLogout();	
		}
		else if (strCommand == "updateapk")
		{
			AutoUpdateManager.Instance.StartUpdateApp();	
		}
		else if (strCommand == "bc")
		{
			if(texts.Length < 2)
			{
				return ;
			}
			// Because the text is split on spaces, only the first word is broadcast: "~bc hello
			// world" sends "hello".
			string text = texts[1];
			NoticeBroadcast.NoticeText(text, Color.white);
		}
	}
	
}
