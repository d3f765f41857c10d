/*
 * Drives one opponent entry in a fragment-fight list. The entry has a "name Lv" label, up to three
 * general slots, and a fight button. The button first checks the challenge count stored in a
 * player flag, then either refuses, offers a purchase with startFight as the callback, or calls
 * startFight directly. startFight configures BattleManager for the fight and loads the stage
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimplePlayerInfo
{
	public string name;
	public int lv;
	public List<BasicGeneralInfo> generals = new List<BasicGeneralInfo>();	
}

public class TianTiPlayerInfo
{
	public string name;
	public int lv;
	public int rank;
	public int generalId;
	public List<BasicGeneralInfo> generals = new List<BasicGeneralInfo>();
}

public class FightPlayerControl : MonoBehaviour
{
	public UILabel 					_LabPlayerName;
	public SimplenessGeneralControl	_SimpGeneral_1;
	public SimplenessGeneralControl	_SimpGeneral_2;
	public SimplenessGeneralControl	_SimpGeneral_3;
	
	SimplePlayerInfo m_playerInfo	= null;
	
	public void Awake()
	{
		
	}
	
	public void setPlayerInfo(SimplePlayerInfo playerInfo)
	{
		m_playerInfo = playerInfo;
		updatePlayerInfo();
	}
	
	private void updatePlayerInfo()
	{
		if(m_playerInfo == null)
		{
			return ;
		}
		
		if(_LabPlayerName != null)
		{
			_LabPlayerName.text = m_playerInfo.name + " Lv" + m_playerInfo.lv.ToString();	
		}
		
		SimplenessGeneralControl [] generalcontrol 	= {_SimpGeneral_1, _SimpGeneral_2, _SimpGeneral_3};
		for(int i = 0; i < generalcontrol.Length; i++)
		{
			if(generalcontrol[i] != null)
			{
				// Slot i is shown only when the list has at least i + 1 generals. With two
				// generals, the first two slots are filled and the third is hidden.
				if(m_playerInfo.generals.Count >= i + 1)
				{
					NGUITools.SetActive(generalcontrol[i].gameObject, true);
					generalcontrol[i].setSimpGeneralInfo(m_playerInfo.generals[i]);
				}
				else
				{
					NGUITools.SetActive(generalcontrol[i].gameObject, false);
				}
			}
		}
	}
	
	void on_fight_button_clicked()
	{
		if(m_playerInfo == null)
		{
			return ;
		}
		
		// The hard limit is tested before the free limit, so a count at or over the maximum always
		// gets the notice and never the purchase dialog.
		if(Player.Instance.getFlag((int)torvaro.PlayerFlagId.DFLAG_MOLOBOOK_PIECES_CHALLENGE_COUNT) >= AttrDefine.MAX_PIECE_CHALLENGE_COUNT)
		{
			InterfaceManager.Instance.NoticeMessage(4000);
			return;
	    }
	    else if (Player.Instance.getFlag((int)torvaro.PlayerFlagId.DFLAG_MOLOBOOK_PIECES_CHALLENGE_COUNT) >= AttrDefine.MAX_PIECE_CHALLENGE_FREE_COUNT) 
		{
			// After a successful purchase the dialog calls startFight, so the fight goes through
			// the same checks as a free challenge.
			InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.MiliBookCount, startFight);
			return;
		}
		
		startFight();
	}
	
	void startFight()
	{
		if (!CheckManager.Instance.CheckActiveGeneral()) 
		{
			return;
		}
		
		// A null or empty generals list is refused here, because the enemy team comes from it.
		if(m_playerInfo == null || m_playerInfo.generals == null || m_playerInfo.generals.Count == 0)
		{
			InterfaceManager.Instance.NoticeMessage(4125);
			return;
		}
		
		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_FIGHT_ITEM);
		BattleManager.Instance.setRegional(1000002);
		BattleManager.Instance.setEnemyPlayerGeneral(m_playerInfo.generals);
		BattleManager.Instance.enemyPlayerName = m_playerInfo.name;
		
		// The fragment item ID is taken from the open fragment-fight screen, which registers
		// itself in Awake; without that screen, no item info is passed.
		if(InterfaceManager.Instance.fragItemFightUI != null)
		{
			int fragItemId   = InterfaceManager.Instance.fragItemFightUI.fightItemID;
			BattleManager.Instance.SetFightItemInfo(m_playerInfo.name, fragItemId);
		}
		
		// All BattleManager settings must be made before the scene load, which starts the stage.
		SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
	}
}
