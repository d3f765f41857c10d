/*
 * Fills name, description and price labels from a PayItemInfo and keeps it for later reading
 * through payItemInfo.
 */
using UnityEngine;

public class PayItem : MonoBehaviour {
	public UILabel _labName;
	public UILabel _labPrice;
	public UILabel _labIntroduction;
	public UISprite _sprItemImage;

	private PayItemInfo _payItemInfo;
	// Use this for initialization
	public void Start () {
	}

	public void Show(PayItemInfo info)
	{
		_payItemInfo = info;
		// A null info is still stored, but the labels keep their previous text.
		if (_payItemInfo == null) return;

		if (_labName != null) {
			_labName.text = _payItemInfo.Name;
		}

		if (_labIntroduction != null) {
			_labIntroduction.text = _payItemInfo.Description;
		}

		if (_labPrice != null) {
			_labPrice.text = _payItemInfo.Price.ToString();
		}
	}

	public PayItemInfo payItemInfo{
		get { 
			return _payItemInfo;
		}
	}
}
