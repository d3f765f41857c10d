/*
 * Enlarged view of one settlement reward. Show moves the given object under _drawPoint, disables
 * its colliders, and tweens it to the center at 1.4x scale over 0.5 seconds while the lottery is
 * locked. OpenLock waits the same 0.5 seconds before releasing both locks, and only then does
 * OnClick_Close forward to the lottery's next step.
 */
using UnityEngine;
using System.Collections;
using GameUtility;
using System.Collections.Generic;

public class SettlementShowDetailed : MonoBehaviour
{
	public Transform _drawPoint;
	public BattleSettlementLottery _lottery;
	public UISprite _bg;
	
	private Transform _bakParent;
	private GameObject _newObj;
	private Vector3 _bakPos = Vector3.zero;
	private bool _lock = true;
        
    public void Awake()
    {
		// Starts inactive; Show activates it.
		this.gameObject.SetActiveRecursively (false);
    }
	
	/// <summary>
	/// Show the specified obj.
	/// </summary>
	public void Show (GameObject obj)
	{
		_bg.enabled = true;
		_lottery.Lock = true;
		this.gameObject.SetActiveRecursively (true);
		
		// Children from a previous Show are destroyed before the new object is reparented.
		foreach (Transform child in _drawPoint)
			GameObject.Destroy (child.gameObject);
		
		_bakParent = obj.transform.parent;
		_bakPos = obj.transform.localPosition;
		obj.transform.parent = _drawPoint;
		
		// 关闭所有碰撞
		BoxCollider[] boxColliders = 
	        obj.GetComponentsInChildren< BoxCollider > ();
		foreach (BoxCollider child in boxColliders)
			child.enabled = false;
		
		_newObj = obj;
		iTween.MoveTo (_newObj, iTween.Hash("position", Vector3.zero, 
											"time", 0.5F,
											"easytype", iTween.EaseType.easeInSine,
											"islocal", true)
		);
		
		iTween.ScaleTo(_newObj, iTween.Hash("scale", new Vector3(1.4F, 1.4F, 1F), 
											"time", 0.5F, 
											"easytype", iTween.EaseType.easeInSine,
											"islocal", true)
		);
		
		StartCoroutine (OpenLock ());
	}
	
	public IEnumerator OpenLock ()
	{
		yield return new WaitForSeconds (0.5F);
		_lock = false;
		_lottery.Lock = false;
	}
	
	public void OnClick_Close ()
	{
		// 防止用户点击
		if (_lock)
		{
			return ;
		}
		// Passes null as the sender to the lottery's next-button handler.
		_lottery.BtnNextOnClick (null);
	}
}
