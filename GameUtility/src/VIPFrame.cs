/*
 * Fills one VIP level's page: the level number, its pay amount, up to 11 benefit lines, and a
 * chest with its real price, its old price and a buy button. Init destroys the frame for levels of
 * 0 or below. It shows either the buy button or the bought marker, depending on Player flag 121
 * for that level. OnClick_BuyBox checks cash, registers this frame with InterfaceManager and sends
 * the purchase. OnBuyVipChestNtf reports an error or swaps the button for the bought marker.
 */
using UnityEngine;
using GameUtility;


public class VIPFrame : MonoBehaviour
{
	public GameObject _vipInfoFrame;
	public MainUISpriteNum _vipLevel;
	
	public UILabel _labVipPay;
	public UILabel _labBoxTitle;
	public UILabel _labBoxContent;
	public UILabel _labBoxPay;
	
	public Transform _drawPoint;
	
	public GameObject _buyButton;
	public GameObject _buyObj;
	
	public UILabel _labOldYB;

	private VipInfo _info;
	
	
	public void Init(VipInfo info, UIDraggableCamera camera)
	{
		if(info.Level <= 0)
		{
			Destroy(gameObject);
			return;
		}

		_info = info;
		_vipLevel.Text = info.Level.ToString();
		
		_labVipPay.text = info.Pay.ToString();

		// Dragging this frame moves the camera that VIPUI passes in.
		GetComponent<UIDragCamera>().draggableCamera = camera;
		
		foreach(Transform trans in _drawPoint)
		{
			Destroy(trans.gameObject);	
		}
		
		var array = Player.Instance.vip.GetVIPIntroduction(info.Level);
		
		_labBoxContent.text = info.treasureDes.ToString();
		int index = 0;
		foreach(var intro in array)
		{
			// At most 11 lines are placed, each 25 units below the one before, so the line at
			// index 3 sits at y = -75.
			if(index >= 11)
				break;
			Transform trans = (Instantiate(_vipInfoFrame, Vector3.zero, Quaternion.identity) as GameObject).transform;
			trans.parent = _drawPoint;
			trans.localPosition = new Vector3(0, -25 * index, 0);
			trans.localScale = Vector3.one;				
			trans.GetComponent<VipInfoFrame>().Init(intro);
			index++;
		}

		_labBoxTitle.text = string.Format(GameConfig.Instance.GetGloableString(8171), info.Level.ToString());
		_labBoxPay.text = info.Realvalue.ToString();
		
		_labOldYB.text = info.Fakevalue.ToString();
			
		if(Player.Instance.flag(121, _info.Level))
		{
			_buyObj.SetActiveRecursively(true);
			_buyButton.SetActiveRecursively(false);
		}
		else
		{
			_buyButton.SetActiveRecursively(true);
			_buyObj.SetActiveRecursively(false);
		}
	}
	
	public void OnClick_BuyBox()
	{
		// When cash is below the chest's real price, a recharge message box opens and nothing is
		// sent.
		if(Player.Instance.cash < _info.Realvalue)
		{
			InterfaceManager.Instance.MessageBox(2055, MsgBoxType.MsgBoxType_RechargeCancel);
			return;
		}
		
		// The frame is registered so the purchase reply can reach this instance.
		InterfaceManager.Instance._vipFrame = this;
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendBuyVipChestRpt(_info.Level);
	}
	
	public void OnBuyVipChestNtf(int errcode)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		if(errcode > 0)
		{
			InterfaceManager.Instance.NoticeErrcode(errcode);
			return;
		}
		
		InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8172));
		
		_buyObj.SetActiveRecursively(true);
		_buyButton.SetActiveRecursively(false);
	}	
}
