/*
 * Waiting overlay shown while a server reply is pending. Awake indexes child NGUIExtraControl
 * objects by name and registers with InterfaceManager, and Start hides the message part. Update
 * reveals the message once the delay has passed. At the timeout it shows timeout text, and 1.5
 * seconds later it hides, disconnects and tries to reconnect, reporting a network error if
 * reconnection cannot start. EndNotice stops the timing and hides; hiding destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;

// 等待UI
public class Waiting : BaseUI
{
	private float DEFAULT_TIMEOUT = 10.0f;

	private const string STR_MSG_PARENT = "message_parent";
	private const string STR_TEXT_BG = "text_bg";
	private const string STR_TEXT_NAME = "labText";	
	
	private float m_fDelayTime;
	private float m_fTimeOut;
	private float m_time;
	private bool m_timeout;
	private bool m_endwait;
	
	private Dictionary<string,NGUIExtraControl> m_controlList;
	
	public Waiting()
	{
	}	
	
	public override void Awake()
	{
		base.Awake();
		
		m_controlList = new Dictionary<string, NGUIExtraControl>();
		
		NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
		foreach (NGUIExtraControl control in controls)
		{
			// A later control with the same name replaces an earlier one. Lookups by the three
			// name constants throw KeyNotFoundException if a control is absent.
			m_controlList[control.name] = control;			
		}
		
		InterfaceManager.Instance.waitingUI = this;
		m_fTimeOut = DEFAULT_TIMEOUT;
	}		
	
	public override void Start()
	{
		base.Start();
		
		m_time = 0.0f;
		m_timeout = false;
		m_endwait = false;
		
		Show();
		
		m_controlList[STR_MSG_PARENT].gameObject.SetActiveRecursively(false);
	}
	
	public override void Hide()
	{
		base.Hide();
		InterfaceManager.Instance.waitingUI = null;
	}	
					
	protected override void setVisible(bool bValue)
	{
		base.setVisible(bValue);		
		if (!bValue)
		{
			// Turning invisible destroys the overlay and clears its registration, so each wait
			// uses a fresh instance.
			DestroyObject(gameObject);
			InterfaceManager.Instance.waitingUI = null;
		}
	}	
	
	public override void Update()
	{    
        base.Update();
		
		if (m_endwait)
			return;
		
		m_time += Time.deltaTime;
			
		// Until the message is shown, each frame returns here, so the timeout is not checked
		// before the delay ends. m_time still counts from Start.
		if (!isHiding() && !m_controlList[STR_MSG_PARENT].gameObject.active)
		{
			if (m_time >= m_fDelayTime)
			{
				m_controlList[STR_MSG_PARENT].gameObject.SetActiveRecursively(true);
			}
			
			return;
		}
		
		if (!isHiding())
		{
			if (!m_timeout && m_time >= m_fTimeOut)
			{
				m_timeout = true;
				string strText = GameConfig.Instance.GetGloableString(12);
				setMessage(strText, Color.yellow);
										
				if (SceneManager.Instance.isBattleScene())
				{
					NetMsg.SendLostPacketRpt(111);
					GameUtility.Util.Log("SendLostPacketRpt 111");
				}
			}			
			
			// With the default 10 seconds, the timeout text appears at 10 seconds and the
			// disconnect happens at 11.5.
			if (m_timeout && m_time >= m_fTimeOut + 1.5f)
			{
			    Hide();
				NetworkManager.Instance.Disconnect ();
			    if(!ReConnection.StartReconnection())
			    {
			        GameUtility.Util.gameMain.OnError(ErrorType.Network, 2);
			    }
			}
		}
	}
	
	private void setMessage(string strText, Color color)
	{
		UILabel label = m_controlList[STR_TEXT_NAME].GetComponent<UILabel>();
		if (label != null)
		{
			label.text = strText;
			label.color = color;
		}
	}

	// timeout:等待超时秒数,-1:无止境等待
	public void NoticeText(string strText, Color color, float delay, int timeout = 0)
	{
		// Empty text returns before anything changes, including the timeout and delay.
		if (strText == string.Empty)
			return;

		// A timeout of -1 becomes 999 seconds; 0 or any other negative value uses the 10-second
		// default.
		if (timeout == -1)
		{
			m_fTimeOut = 999.0f;
		}
		else if (timeout > 0)
		{
			m_fTimeOut = timeout;
		}
		else
		{
			m_fTimeOut = DEFAULT_TIMEOUT;
		}		
		
		m_fDelayTime = delay;	
		
		// A delay of zero or below shows the overlay at once.
		if (m_fDelayTime <= 0.0f)
		{
			Show();
		}
		
		setMessage(strText, color);		
	}
	
	public void EndNotice()
	{
		m_endwait = true;
		Hide();
	}	
}
