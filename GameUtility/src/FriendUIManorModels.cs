/*
 * Fills a grid with one manor fight row per entry in FriendManager's manor fight list, sorted in
 * place with ManorFightPlayerCompler, then repositions the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendUIManorModels : MonoBehaviour {
	
	public UIGrid 				_drawPoint;
	public GameObject 			_frame;
	public UIDraggableCamera	_dragCamera;
	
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
		
		List<ManorFightPlayerInfo> infos = FriendManager.Instance.getManorFightPlayerList();
		infos.Sort(new ManorFightPlayerCompler());
		foreach(ManorFightPlayerInfo _info in infos)
		{
			Transform child = ((GameObject)Instantiate(_frame)).transform;
			child.parent = _drawPoint.transform;
			child.localScale = new Vector3(1,1,1);
			// Each row gets the shared drag camera, so dragging on any row scrolls the whole list.
			child.GetComponent<FriendUIManorFarme>().Init(_info, _dragCamera);
		}
		
		_drawPoint.Reposition ();
	}
}
