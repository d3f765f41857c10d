/*
 * Lists up to three players who hold a fragment item and shows the remaining challenge count.
 * Awake indexes child controls by name and registers this screen with InterfaceManager, where
 * FightPlayerControl reads fightItemID. Start shows the screen, sets up the top bar and the count,
 * clears the slots, then requests the owner list from the server. The reply reaches
 * OnRecvRefreshPiecesOwnerListNtf, which fills the slots. Hiding the screen destroys its
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class FragItemFightUI : BaseUI
{
	const string STR_RETURN_BUTTON			= "return_Button";
	const string STR_CHANGE_BUTTON			= "change_Button";
	const string STR_INC_COUNT_BUTTON		= "increase_Button";
	
	const string STR_FIGHT_COUNT_TEXT		= "LabFightCount";
	
	const string STR_EMPTY_SHOW				= "ObjEmptyShow";
	
	static string []STR_PLAYER_ARRAY		= {"FightPlayer_1", "FightPlayer_2", "FightPlayer_3"};
	
	Dictionary<string , NGUIExtraControl> 	m_controlList;
	List<SimplePlayerInfo> 					m_playerInfoGroup;
	
	int m_iFightItemID;
	
	
	public override void Awake()
	{
		base.Awake();
		m_controlList = new Dictionary<string, NGUIExtraControl>();	
		NGUIExtraControl[] controlGroup = base.GetComponentsInChildren<NGUIExtraControl>();
		foreach(NGUIExtraControl control in controlGroup)
		{
			m_controlList[control.name] = control;	
		}
		
		InterfaceManager.Instance.fragItemFightUI = this;
		
	}
	
	public override void Start ()
	{
		base.Start ();	

		Show();
		
		if (m_controlList.ContainsKey(STR_EMPTY_SHOW) && 
				m_controlList[STR_EMPTY_SHOW] != null)
		{
			NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);      
		}
		
		InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "fragmentscontention");
		
		updateInfo();
		// Passing null hides all slots and shows the empty placeholder until the server reply
		// arrives.
		updatePlayerInfoGroup(null);
		// The request sends whatever fightItemID holds at this moment, so the ID must be assigned
		// before Start runs.
		on_change_button_clicked(null);
	}
	
	public void Dlg_Back()
	{
		// The top bar's back handler is handed back to the compose screen before this screen hides
		// and destroys itself.
		InterfaceManager.Instance.commonTopUI.Init(InterfaceManager.Instance.equipComposeUI.Dlg_Back, "cangshuge");
		Hide();
	}
	
	public override void Update ()
	{
		if(!isShow())
		{
			return ;
		}
		base.Update ();
	}
	
	protected override void setVisible(bool bValue)
	{
		base.setVisible(bValue);
		if (!bValue)
		{
			// Hiding is one-way: the object is destroyed, so a new instance is needed to show the
			// screen again.
			GameObject.DestroyObject(this.gameObject);
		}
	}
	
	public int fightItemID
	{
		get{return m_iFightItemID;}
		set{m_iFightItemID = value;}
	}
	
	public void updatePlayerInfoGroup(List<SimplePlayerInfo> playerInfoGroup)
	{
		m_playerInfoGroup 		= playerInfoGroup;
		
		for(int i = 0; i < STR_PLAYER_ARRAY.Length; i++)
		{
			if(m_playerInfoGroup != null && m_playerInfoGroup.Count >= i +1)
			{
				// The slot controls are read with the indexer, so all three named children must
				// exist.
				NGUITools.SetActive(m_controlList[STR_PLAYER_ARRAY[i]].gameObject, true);
				FightPlayerControl fightPlayer = m_controlList[STR_PLAYER_ARRAY[i]].GetComponent<FightPlayerControl>();
				fightPlayer.setPlayerInfo(m_playerInfoGroup[i]);	
			}
			else
			{
				NGUITools.SetActive(m_controlList[STR_PLAYER_ARRAY[i]].gameObject, false);	
			}
		}
		
		if (m_controlList.ContainsKey(STR_EMPTY_SHOW) && 
				m_controlList[STR_EMPTY_SHOW] != null)
		{
			// The placeholder is shown exactly when there is no player to list, whether the list
			// is null or empty.
			if (m_playerInfoGroup != null && m_playerInfoGroup.Count > 0)
			{
				NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);	
			}
			else
			{
				NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, true);	
			}
		}
	}
	
	public void updateInfo()
	{
		UILabel labFightCount = m_controlList[STR_FIGHT_COUNT_TEXT].GetComponent<UILabel>();
		if (labFightCount != null)
		{
			labFightCount.text = Player.Instance.GetShowPieceChallengeCount();	
		}	
	}
	
	void on_close_button_clicked(GameObject sender)
	{
		Hide();
	}
	
	
	void on_change_button_clicked(GameObject sender)
	{
		NetMsg.SendRefreshPiecesOwnerListRpt(fightItemID);
		// The waiting notice is cleared in the reply handler, including when the reply carries an
		// error code.
		InterfaceManager.Instance.NoticeWaiting(0.2f);	
	}
	
	public void OnRecvRefreshPiecesOwnerListNtf(int Errcode, List<SimplePlayerInfo> simplePlayes)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return ;
		}
		
		updatePlayerInfoGroup(simplePlayes);
	}
	
	void on_increase_count_button_clicked(GameObject sender)
	{
		// This handler only shows the waiting notice; OnRecvBuyPiecesChallengeCountNtf clears it
		// and refreshes the count label.
		InterfaceManager.Instance.NoticeWaiting(0.2f);
	}
	
	public void OnRecvBuyPiecesChallengeCountNtf(int Errcode)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return ;
		}
		
		updateInfo();
	}
}
