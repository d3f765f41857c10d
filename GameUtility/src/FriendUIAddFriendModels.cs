/*
 * Runs the add-friend view. Start asks the server for recommended players, and the reply fills a
 * UIGrid with one row per player. The search box sends a friend request by name, after checks for
 * the friend limit and the player's own name. Its replies arrive through OnRecvRecommendFriendsNtf
 * and OnRecvAddFriendNtf.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FriendUIAddFriendModels : MonoBehaviour
{
    public UIGrid _drawPoint;
    public GameObject _frame;

    public UIDraggableCamera _dragCamera;
    public UIInput _inputSearch;
    public UILabel _labMaxFriend;

    public void Awake()
    {
        // Makes this view reachable through InterfaceManager.Instance.friendUIAddFriendModels.
        InterfaceManager.Instance.friendUIAddFriendModels = this;
    }

    public void Start()
    {
        GetList();
        _labMaxFriend.text = string.Format(GameConfig.Instance.GetGloableString(8504), ConfigDefine.MAX_FRIEND_NUM);
    }

    public void Init(Camera camera)
    {
        _dragCamera.GetComponent<UIViewport>().sourceCamera = camera;
    }

    public void GetList()
    {
        // The waiting notice stays until OnRecvRecommendFriendsNtf ends it.
        InterfaceManager.Instance.NoticeWaiting(0.2f);//发送等待消息
        NetMsg.SendRecommendFriendsRpt();
    }

    public void OnRecvRecommendFriendsNtf(List<SimpleFriendInfo> info)
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        // Children are collected first and then detached and destroyed. Destroy only takes effect
        // at the end of the frame, so unparenting keeps old rows out of the Reposition call below.
        List<Transform> oldRows = new List<Transform>();
        foreach (Transform t in _drawPoint.transform)
        {
            oldRows.Add(t);
        }
        foreach (Transform t in oldRows)
        {
            t.parent = null;
            Destroy(t.gameObject);
        }

        foreach (SimpleFriendInfo frineInfo in info)
        {
            Transform trans = (Instantiate(_frame) as GameObject).transform;
            trans.parent = _drawPoint.transform;
            trans.localScale = new Vector3(1, 1, 1);
            trans.GetComponent<FriendUIAddFriendFarme>().Init(frineInfo, _dragCamera);
        }

        _drawPoint.Reposition();
    }

    public void OnClick_AddFriend()
    {
        if (FriendManager.Instance.getFriendCount() >= ConfigDefine.MAX_FRIEND_NUM)
        {
            InterfaceManager.Instance.NoticeMessage(2600);//好友已达上限，无法加为好友
            return;
        }

        // The exact match against the player's own name stops a request to oneself.
        if (string.Equals(_inputSearch.text, Player.Instance.name))
        {
            InterfaceManager.Instance.NoticeMessage(2601);//添加自己
            return;
        }        

        InterfaceManager.Instance.NoticeWaiting(0.2f);//发送等待消息
        NetMsg.SendAddFriendRpt(_inputSearch.text);
    }

    /// <summary>
    /// Ends the waiting notice, then shows either the error for the code or a success message.
    /// </summary>
    public void OnRecvAddFriendNtf(Int32 Errcode, string name, Int32 level)
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        if (Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8029));
        }
    }
}
