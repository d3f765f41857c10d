/*
 * Shows one recommended player as a row with level and name. Its add button sends a friend request
 * unless the friend limit is reached.
 */
using UnityEngine;

public class FriendUIAddFriendFarme : MonoBehaviour
{
    public UIDragCamera _dragCamera;

    public UILabel _labName;
    public UIButton _btnAdd;

    private SimpleFriendInfo _info;

    public void Init(SimpleFriendInfo info, UIDraggableCamera camera)
    {
        _info = info;
        _dragCamera.draggableCamera = camera;
        // For example, level 12 gives "Lv 12 " followed by the name.
        _labName.text = "Lv " + _info.Level + " " + _info.Name;
    }

    public void OnClick_Add()
    {
        if (FriendManager.Instance.getFriendCount() >= ConfigDefine.MAX_FRIEND_NUM )
        {
            InterfaceManager.Instance.NoticeMessage(2600);//好友已达上限，无法加为好友
            return;
        }

        InterfaceManager.Instance.NoticeWaiting(0.2f);//发送等待消息
        NetMsg.SendAddFriendRpt(_info.Name);
        // The add button is hidden once the request is sent. Reposition goes out with
        // DontRequireReceiver, so the call raises no error when nothing on this object handles it.
        _btnAdd.gameObject.SetActiveRecursively(false);
        transform.SendMessage("Reposition", SendMessageOptions.DontRequireReceiver);
    }
}
