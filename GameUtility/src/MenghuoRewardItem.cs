/*
 * A per-day reward cell. updateReward fills the money label from the linked ActivityMenghuo for
 * the current day, then updateState tints every assigned sprite and label white or grey and shows
 * or hides the finish mark according to isFinish. PlayFinish separately runs a delayed scale-in
 * animation of the finish mark. Callers set day and isFinish before calling updateReward, since
 * both are read there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenghuoRewardItem : MonoBehaviour {
	
	public UISprite _itemBG,_itemIcon,_itemWeek;
	public UISprite _itemFinish;
	public UILabel _labText,_labMoney;
	
	public ActivityMenghuo _ActivityMenghuo;
	
	private int mDay;
	private bool mFinish;

	// Use this for initialization
	public void Awake() {
	}

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	public int day {
		get {
			return mDay;
		}
		set {
			mDay = value;
		}
	}
	
	public bool isFinish {
		get {
			return mFinish;
		}
		set {
			mFinish = value;
		}
	}
	
	/// <summary>
	/// Clears the label first, so a cell with no ActivityMenghuo shows empty text rather than a
	/// stale amount.
	/// </summary>
	public void updateReward() {
		if(_labMoney != null) {
			_labMoney.text = string.Empty;
			if(_ActivityMenghuo != null) {
				_labMoney.text = _ActivityMenghuo.getMoneyNumber(day).ToString();
			}
		}
		updateState();
	}
	
	private void updateState() {
		Color color = Color.white;
		if(isFinish) {
			color = Color.gray;
			if(_itemFinish != null) {
				_itemFinish.enabled = true;
			}
		} else {	
			if(_itemFinish != null) {
				_itemFinish.enabled = false;
			}
		}
		
		if(_itemBG != null) {
			_itemBG.color = color;
		}
		if(_itemIcon != null) {
			_itemIcon.color = color;
		}
		if(_itemWeek != null) {
			_itemWeek.color = color;
		}
		if(_labText != null) {
			_labText.color = color;
		}
		if(_labMoney != null) {
			_labMoney.color = color;
		}
	}
	
	public void PlayFinish() {
		StartCoroutine(play_finish());
	}
	
	/// <summary>
	/// Waits 0.3 s, then shows the finish mark at three times its stored local scale and tweens it
	/// back to that scale over 0.3 s with an overshooting ease. For example, a scale of (1,1,1)
	/// starts at (3,3,1); the z scale is always forced to 1.
	/// </summary>
	private IEnumerator play_finish() {
		yield return new WaitForSeconds(0.3f);
		
		if(_itemFinish != null) {
			_itemFinish.enabled = true;
			
			Vector3 scale = _itemFinish.transform.localScale;
			_itemFinish.transform.localScale = new Vector3(scale.x * 3,scale.y * 3,1.0f);
			
			iTween.ScaleTo(_itemFinish.gameObject,iTween.Hash("scale",scale,"time",0.3f,"isLocal",true,"easetype",iTween.EaseType.easeOutBack));
		}
	}
	
}
