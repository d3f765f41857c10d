/*
 * Panel showing invited members and a shared reward. Start disables the claim button, clears the
 * grid and requests data. CaActivityTaoyuanNtf rebuilds one card per member, sums their gold and
 * yuanbao, shows 5% of each sum, and enables the button unless taoyuanInfo reports the reward as
 * taken. Claiming sends a request; CaActivityTaoyuanRewardNtf then marks the reward taken in
 * ActivityManager and disables the button again.
 */
using UnityEngine;
using System.Collections.Generic;
using GameUtility;

public class VSwonUI : BaseUI {

 	public GameObject _objSwornCardInfo;
	
	public UIGrid _grid;
	
	public UISprite _sprButton;
	
	public BoxCollider _collider;
	
	public UILabel _labInvite,_labGetMoney,_labGetPay,_labYesterdayTotalMoney,_labYesterdayTotalPay;
	
	// Initialization
	public void Start () {
		// The button stays disabled until the data reply has set its state.
		_sprButton.spriteName = "btn_get_reward_disable";
		_collider.enabled = false;
		
		InterfaceManager.Instance.vswonUI = this;
		Clear(_grid.transform);
		NetMsg.SendActivityTaoyuanRpt();
	}
	
	public void CaActivityTaoyuanNtf(byte[] code,List<torvaro.SwornBrotherInfo> list,bool isGet) {
		_labInvite.text = GameConfig.Instance.GetGloableString(8180) + Util.GetUTF8String(code);
		
		//item
		int allMoney = 0;
		int allPay = 0;
		Clear(_grid.transform);
		foreach(torvaro.SwornBrotherInfo info in list) {
			allMoney += info.gold;
			allPay += info.yuanbao;
		  	Transform t = InterfaceManager.Instance.LoadUI(_objSwornCardInfo, _grid.gameObject, 0.0f).transform;
			t.GetComponent<SwornCardInfoUI>().Init(info);				
		}
		
		//text
		_labYesterdayTotalMoney.text = GameConfig.Instance.GetGloableString(8181) + allMoney;
		_labYesterdayTotalPay.text = GameConfig.Instance.GetGloableString(8182) + allPay;
		// The share is truncated toward zero: 1234 gold gives 61.7, which is shown as 61.
		_labGetMoney.text = GameConfig.Instance.GetGloableString(8183) + (int)(allMoney * 0.05f);
		_labGetPay.text = GameConfig.Instance.GetGloableString(8184) + (int)(allPay * 0.05f);
		
		//button
		_grid.Reposition();
		// The claim state is taken from ActivityManager's taoyuanInfo, replacing the isGet
		// argument.
		isGet = ActivityManager.Instance.taoyuanInfo.isGet;
		if(isGet) {
			_sprButton.spriteName = "btn_get_reward_disable";
			_collider.enabled = false;
		} else {
			_sprButton.spriteName = "btn_get_reward";
			_collider.enabled = true;
		}
	}
	
	public void CaActivityTaoyuanRewardNtf(int errcode) {
		InterfaceManager.Instance.EndNoticeWaiting();
		// Only positive codes stop here, and the button stays enabled for another try.
		if(errcode > 0) {
			InterfaceManager.Instance.NoticeErrcode(errcode);
			return;
		}
		ActivityManager.Instance.UpdateGotTaoyuanReward();
		InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8185));
		
		_sprButton.spriteName = "btn_get_reward_disable";
		_collider.enabled = false;
	}
	
	public void OnClick_GetReward() {
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendActivityTaoyuanRewardRpt();
	}
}
