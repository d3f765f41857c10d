/*
 * Ranking popup. Show is guarded by _isOpen, so a second call while open does nothing; otherwise
 * it clears the grid and requests the list. The reply builds one card per entry, ranked from 1 by
 * the pre-increment, and only then activates the panel. Hiden clears the grid and resets the flag
 * so that Show can run again.
 */
using UnityEngine;
using System.Collections.Generic;

public class VRunawayRankingUI : BaseUI {

	public GameObject _objRankingCardInfo;
	
	public UIGrid _grid;
	
	private bool _isOpen;
	
	// Use this for initialization
	public void Start () {
		InterfaceManager.Instance.vRunawayRankingUI = this;
        Hide();
	}
	
	public void Show() {
		if(_isOpen) {
			return;
		}
		NetMsg.SendActivityBaozouRankingsRpt();
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		Clear(_grid.transform);
		_isOpen = true;
	}
	
	public void CaActivityBaozouRankingsNtf(List<torvaro.TableActivityBaozou> list) {
		InterfaceManager.Instance.EndNoticeWaiting();
		int i = 0;
		foreach(torvaro.TableActivityBaozou info in list) {
			
		  	Transform t = InterfaceManager.Instance.LoadUI(_objRankingCardInfo, _grid.gameObject, 0.0f).transform;
			t.GetComponent<RankingCardInfo>().Init(info, ++i);				
		}
		
		_grid.Reposition();
		
		gameObject.SetActiveRecursively(true);
	}
	
	public void Hiden() {
		Clear(_grid.transform);
		_isOpen = false;
		gameObject.SetActiveRecursively(false);
	}
}
