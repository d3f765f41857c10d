/*
 * Slides five info panels into place when the object starts. Each tween runs from _startPoint to
 * the panel's current local position over _time seconds with easeInOutQuart. The panels move in
 * three waves _delay apart: my info, then experience and money, then feats and crystal.
 */
using System.Collections;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class BattleSettlementAnimation : MonoBehaviour
{
	public GameObject _myInfo												= null;
	public GameObject _expInfo												= null;
	public GameObject _moneyInfo											= null;
	public GameObject _featsInfo											= null;
	public GameObject _crystalInfo											= null;
	public Vector3 _startPoint												= new Vector3(0, -700, 0);

	private float _time 													= 1F;
	private float _delay 													= 0.5F;

	public void Start()
	{
		StartCoroutine(Run());	
	}

	public IEnumerator Run()
	{
		//我的信息
		Hashtable _hash = new Hashtable();
		_hash.Add("from", _startPoint);
		_hash.Add("position", _myInfo.transform.localPosition);
		_hash.Add("time", _time);
		_hash.Add("easetype", iTween.EaseType.easeInOutQuart);
		_hash.Add("islocal", true);

		iTween.MoveTo(_myInfo, _hash);

		yield return new WaitForSeconds(_delay);

		//信息面板
		_hash["position"] 													= _expInfo.transform.localPosition;
		iTween.MoveTo(_expInfo, _hash);

		_hash["position"] 													= _moneyInfo.transform.localPosition;
		iTween.MoveTo(_moneyInfo, _hash);

		yield return new WaitForSeconds(_delay);

		_hash["position"] 													= _featsInfo.transform.localPosition;
		iTween.MoveTo(_featsInfo, _hash);

		_hash["position"] 													= _crystalInfo.transform.localPosition;
		iTween.MoveTo(_crystalInfo, _hash);
	}
}
