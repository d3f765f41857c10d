/*
 * Fills a grid with one enemy row per entry in FriendManager's enemy list when the component
 * starts. Each row is given the drag camera, and then the grid is repositioned.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendUIEnemiesModels : MonoBehaviour {
	
	public UIGrid 				_drawPoint;
	public GameObject 			_frame;
	public UIDraggableCamera	_dragCamera;

	private bool				_needRefresh;

	public void Start () {
		DrawFrame ();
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
		
		List<SimpleFriendInfo> infos = FriendManager.Instance.getEnemyPlayerList();
		foreach(SimpleFriendInfo _info in infos)
		{
			Transform child = ((GameObject)Instantiate(_frame)).transform;
			child.parent = _drawPoint.transform;
			child.localScale = new Vector3(1,1,1);
			child.GetComponent<FriendUIEnemiesFarme>().Init(_info, _dragCamera);
		}
		
		_drawPoint.Reposition ();
	}

	/// <summary>
	/// RefreshResponse sets the flag when a row is deleted; the reposition waits for the next frame
	/// so the destroyed row is no longer laid out.
	/// </summary>
	public void Update () {
		if (_needRefresh) 
		{
			_drawPoint.Reposition ();
			_needRefresh = false;
		}
	}

	public void RefreshResponse()
	{
		_needRefresh = true;
	}
}
