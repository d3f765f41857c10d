/*
 * Fills a grid with one friend row per entry in FriendManager's friend list when it starts, and
 * shows the player's friendship value after global string 8121. Rows call back into RefreshInfo
 * and Reposition through SendMessageUpwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendUIFriendModels : MonoBehaviour {
	
	public UIGrid 				_drawPoint;
	public GameObject 			_frame;
	public UIDraggableCamera	_dragCamera;
	public UILabel				_labFriendShip;

	private bool				needRefresh;

	public void Start () {
		RefreshInfo();
		DrawFrame ();
	}

	public void RefreshInfo()
	{
		_labFriendShip.text = GameConfig.Instance.GetGloableString( 8121 ) + Player.Instance.friendship.ToString();
	}

	public void Init(Camera camera)
	{
		_dragCamera.GetComponent<UIViewport> ().sourceCamera = camera;
	}
	
	private void DrawFrame()
	{
		foreach(Transform child in _drawPoint.transform)
		{
			Destroy(child.gameObject);
		}

		List<SimpleFriendInfo> infos = FriendManager.Instance.getFriendList();
		foreach(SimpleFriendInfo _info in infos)
		{
			Transform child = ((GameObject)Instantiate(_frame)).transform;
			child.parent = _drawPoint.transform;
			child.localScale = new Vector3(1,1,1);
			child.GetComponent<FriendUIFriendFarme>().Init(_info, _dragCamera);
		}
		
		_drawPoint.Reposition ();
		RefreshInfo();
	}

	/// <summary>
	/// Once Reposition has set the flag, the grid is laid out again on every following frame.
	/// </summary>
	public void Update () {
		if (needRefresh) 
		{
			_drawPoint.Reposition ();
		}
	}

	public void Reposition()
	{
		needRefresh = true;
	}

	public void OnClick_AddFriend()
	{
		// Sends DestoryMy to parents before the add-friend UI is loaded.
		SendMessageUpwards("DestoryMy");
		InterfaceManager.Instance.LoadUI("AddFriendUI", 0);
	}
}
