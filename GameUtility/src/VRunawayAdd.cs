/*
 * Popup offering attribute boosts paid for with the current exponent points. Show maps
 * runawayInfo.attrs, from index 1 onward, onto the sprite slots. It disables a slot's parent
 * collider when currentExponent is below that slot's cost in _ConsumePoint. OnClick_Add checks a
 * fixed cost for each button name, then sends the purchase request with the name plus one.
 * CaActivityBaozouAttrRewardNtf handles the reply by ending the wait and either reporting the
 * error code or closing the popup.
 */
using UnityEngine;
using torvaro;

public class VRunawayAdd : BaseUI {
	
	public UISprite[] _sprAttrText,_sprAttrSpr;
	
	public int[] _ConsumePoint;
	
	private bool _isOpen;

  // Initialization
  public void Start () {
		InterfaceManager.Instance.vRunawayAdd = this;
	       Hiden();
  }
	
	public void Show() {
		_isOpen = true;
		gameObject.SetActiveRecursively(true);
		// attrs[0] is skipped, so attrs[i] fills slot i-1, and the method returns once i-1 passes
		// the last text slot. _sprAttrSpr and _ConsumePoint need at least as many entries as
		// _sprAttrText. An attrs value of 1 picks the life text, and any other value picks the
		// damage text.
		for(int i = 1; i < ActivityManager.Instance.runawayInfo.attrs.Length; i++)
		{
			Debug.Log("德玛西亚:" + ActivityManager.Instance.runawayInfo.attrs[i]);
			if(i - 1 >= _sprAttrText.Length) {
				return;
			}
			
			if(ActivityManager.Instance.runawayInfo.attrs[i] == 1) // ATTR_LIFE
			{
				_sprAttrText[i - 1].spriteName = "wenzi_shengmingli";
				_sprAttrSpr[i - 1].spriteName = GameConfig.Instance.GetGloableString(8174);
			}
			else // ATTR_DAMAGE
			{
				_sprAttrText[i - 1].spriteName = "wenzi_gongjili";
				_sprAttrSpr[i - 1].spriteName = GameConfig.Instance.GetGloableString(8175);
			}
			
			// A slot the player cannot afford gets the grey sprite, which replaces the icon set
			// just above, and its clickable parent is disabled.
			if(ActivityManager.Instance.runawayInfo.currentExponent < _ConsumePoint[i - 1]) {
				_sprAttrSpr[i - 1].spriteName = "button_grey";
				_sprAttrSpr[i - 1].transform.parent.collider.enabled = false;
			} else {
				_sprAttrSpr[i - 1].transform.parent.collider.enabled = true;
			}
		}
	}
	
	public void Hiden() {
		_isOpen = false;
		gameObject.SetActiveRecursively(false);
	}
	
	public void OnClick_Add(GameObject obj) {
		// Costs by button name: "0" needs 3 points, "1" needs 2, and any other name needs 1. Below
		// the cost, a notice is shown and nothing is sent.
		if(obj.name == "0") {
			if(ActivityManager.Instance.runawayInfo.currentExponent < 3) {
				InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8176));
				return;
			}
		} else if(obj.name == "1"){
			if(ActivityManager.Instance.runawayInfo.currentExponent < 2) {
				InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8176));
				return;
			}
		} else {
			if(ActivityManager.Instance.runawayInfo.currentExponent < 1) {
				InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8176));
				return;
			}
		}
		
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		Debug.Log("传输:" + int.Parse(obj.name) + 1);
		// Button names are expected to be numbers; "0" sends 1, "1" sends 2 and "2" sends 3.
		NetMsg.SendActivityBaozouAttrRewardRpt(int.Parse(obj.name) + 1);
	}
	
	public void CaActivityBaozouAttrRewardNtf(int errcode) {
		InterfaceManager.Instance.EndNoticeWaiting();
		// Only positive codes are errors; zero or a negative code closes the popup.
		if(errcode > 0) {
			InterfaceManager.Instance.NoticeErrcode(errcode);
			return;
		}
		Hide();
	}
}
