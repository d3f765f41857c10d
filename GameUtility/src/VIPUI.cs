/*
 * Builds the scrollable VIP page list. Start replaces the grid's children with one VIPFrame per
 * entry in GameConfig.VipInfoList, all sharing the draggable camera. FirstUpdate lays out the grid
 * and sets the page control from the player's VIP level and the number of pages.
 */
using UnityEngine;

public class VIPUI : BaseUI
{
	public GameObject _vipFrame;
	
	public UIGrid _grid;
	public UIDraggableCamera _camera;
	
	public PageControl _pageControl;

	public override void Awake()
	{
		base.Awake ();
		InterfaceManager.Instance.vipUI = this;
	}
	
	public override void Start()
	{
		AudioManager.Instance.PlaySound ("UI_popup_window");
		foreach(Transform trans in _grid.transform)
		{
			Destroy(trans.gameObject);	
		}
		
		foreach(var i in GameConfig.Instance.VipInfoList)
		{
			Transform trans = (Instantiate(_vipFrame, Vector3.zero, Quaternion.identity) as GameObject).transform;
			trans.parent = _grid.transform;
			trans.localPosition = Vector3.zero;
			trans.localScale = Vector3.one;				
			// Entries for levels of 0 or below destroy their own frame inside Init.
			trans.GetComponent<VIPFrame>().Init(i.Value, _camera);
		}

		_camera.GetComponent<UIViewport>().sourceCamera = NGUITools.FindCameraForLayer(gameObject.layer);
	}
	
	public override void FirstUpdate()
	{
		_grid.Reposition();
		
		if(_pageControl != null)
		{
			// The level passed is at least 1, so a player at VIP 0 gets the same page value as VIP
			// 1.
			int userVIP = Mathf.Max(1, Player.Instance.vipLevel);
			_pageControl.SetInfo(userVIP,  _grid.transform.childCount);
		}
	}
	
	public void OnClick_Close()
	{
		Destroy(gameObject);
	}
	
	public void OnClick_Pay()
	{
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
	}
}
