/*
 * Shows one friend row with delete and send-flower buttons and sends those requests for that
 * friend, storing itself on InterfaceManager and showing a waiting notice first. Init disables the
 * flower button when isSnedFlower reports a flower already sent, and every send-flower reply
 * disables it too. A successful delete destroys the row and asks parents to reposition. A
 * successful flower send shows global string 8119 and asks parents to refresh the friendship
 * label.
 */
using UnityEngine;

public class FriendUIFriendFarme : MonoBehaviour {

	public UIDragCamera		_dragCamera;
	public UILabel			_labName;
	public UIButton			_btnFlower;

	private SimpleFriendInfo	_info;

	public void Init(SimpleFriendInfo info, UIDraggableCamera camera)
	{
		_info = info;
		_dragCamera.draggableCamera = camera;
		_labName.text = "Lv " + _info.Level + " " + _info.Name;
		
		if(_info != null && _info.isSnedFlower())
		{
			_btnFlower.collider.enabled = false;
			GameUtility.Util.setUISpriteImage( _btnFlower.transform.FindChild("BtnImage_bg").GetComponent<UISprite>(), "button_disable");
			GameUtility.Util.setUISpriteImage( _btnFlower.transform.FindChild("BtnImage_text").GetComponent<UISprite>(), "Flowers_disable");
		}
	}

	public void OnClick_Delete()
	{
		GameUtility.Util.Log("删除好友:" + _info.Name);
		InterfaceManager.Instance.friendUIFriendFarme = this;
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendDelFriendRpt(_info.Name);
	}

	public void OnRecvDelFriendNtf (int Errcode, string name)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		
		Object.Destroy(gameObject);
		// Destroy takes effect at the end of the frame, so this message still travels up from the
		// row.
		gameObject.SendMessageUpwards("Reposition", SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnClick_Flower()
	{
		GameUtility.Util.Log("送花:" + _info.Name);
		InterfaceManager.Instance.friendUIFriendFarme = this;
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendSendFlowerToFriendRpt(_info.Name);
		AudioManager.Instance.PlaySound("UI_send_flower");
	}
	
	public void OnRecvSendFlowerToFriendNtf(int Errcode, string friendName)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		// The last flower time and the disabled button are set before the error check, so a failed
		// send also leaves the button disabled for this row.
		if(_info != null)
			_info.last_flower_time = GameUtility.Util.ConvertDateTimeStamp(System.DateTime.Now);
		
		_btnFlower.collider.enabled = false;
		GameUtility.Util.setUISpriteImage( _btnFlower.transform.FindChild("BtnImage_bg").GetComponent<UISprite>(), "button_disable");
		GameUtility.Util.setUISpriteImage( _btnFlower.transform.FindChild("BtnImage_text").GetComponent<UISprite>(), "Flowers_disable");
		
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		
		InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString( 8119 ));
		gameObject.SendMessageUpwards("RefreshInfo", SendMessageOptions.DontRequireReceiver);
	}
}
