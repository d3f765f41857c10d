/*
 * Builds the world map screen: one BigMapSelectUI node per world map of the current difficulty,
 * each placed at the matching child of _pointList, plus a draggable layer _drag. The layer's
 * position is clamped so the view stays inside _dragCollider. On start, the view centers on the
 * last selected map, or else on the last unlocked, uncompleted one. Each frame it restores the
 * time scale, re-clamps the drag, and toggles the tutorial hand pointers based on tutorial and map
 * progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class BigMapUI : BaseUI
{
	public Transform _drawPoint;
	public Transform _pointList;
	public Transform _drag;
	public BoxCollider _dragCollider;
	public UILabel _vitality;
	public UIRoot _root;
	public Camera _camera;
	
	public GameObject _mapHand;
	public GameObject _mapHandForce;
	#region common function
    public override void Awake()
    {
        base.Awake();
		if( _mapHand!=null )
		{
        	_mapHand.SetActiveRecursively(false);
		}
		if( _mapHandForce!=null )
		{
        	_mapHandForce.SetActiveRecursively(false);
		}
    }
	public override void Start()
	{
		base.Start();
		InitMap();
	}
	#endregion
	
	public void Refresh()
	{
		if( _vitality!=null )
		{
			_vitality.text = Player.Instance.actionPoint.ToString();
		}
	}
	
	private void InitMap()
	{
		List< WorldMapInfo > list = GameConfig.Instance.GetDifficultyWorldMapList( BattleManager.Instance.getGameDifficulty());
		Transform selectMap = null;
		int index = 0;
		
		foreach( WorldMapInfo info in list )
		{
			// The nth map takes the nth child of _pointList, so that list needs at least as many
			// children as there are maps.
			Vector3 localPos = _pointList.GetChild(index++).transform.localPosition;
			Transform point = InterfaceManager.Instance.LoadUI("BigMapSelectMode", _drawPoint.gameObject, 0 ).transform;
			point.localPosition = localPos;
			// When several maps return true, the last one wins.
			if ( point.GetComponent< BigMapSelectUI >().Init(info.ID, _drag ))
			{
				selectMap = point;
			}
		}
		
		if( Player.Instance.lastSelectedWorldMapID > 0 )
		{
			// Assumes _drawPoint's children are the nodes in creation order, so index lines up
			// with the list. A match here overrides the earlier choice.
			index = 0;
			foreach( WorldMapInfo info in list )
			{
				Transform point = _drawPoint.GetChild(index++);
				if( point.GetComponent<BigMapSelectUI>().mapID == Player.Instance.lastSelectedWorldMapID )
				{
					selectMap = point;
				}
			}
		}
		
		if( selectMap!=null )
		{
			// Moving the layer by the negative of the node's position brings that node to the view
			// center before clamping.
			_drag.localPosition = GetMoveRectPos( -selectMap.localPosition.x, -selectMap.localPosition.y );
		}
		
		Refresh();
	}
	
	public void LateUpdate()
	{
	    Time.timeScale = 1;
		 
		// Re-clamped after any drag so the view cannot leave the map bounds.
		_drag.localPosition = GetMoveRectPos();
	}
	
	public override void Update()
    {
        base.Update();

        // 前两帧不做判断
        if (m_iUpdateCount < 2)
            return;

		// Both hands hide during a guide or once world map 1001 is completed. Otherwise _mapHand
		// shows when regional map 1001003 is completed, and _mapHandForce shows before that.
		if( TutorialManager.Instance.isGuideing() || Player.Instance.isCompletedWorldMap(1001) )
		{
			if( _mapHand!=null && _mapHand.active==true )
			{
				_mapHand.SetActiveRecursively(false);
			}
			if( _mapHandForce!=null && _mapHandForce.active==true )
			{
				_mapHandForce.SetActiveRecursively(false);
			}
		}
		else
		{
			if( Player.Instance.isCompletedRegionialMap(1001003) )
			{
				if( _mapHand!=null && _mapHand.active==false )
				{
					_mapHand.SetActiveRecursively(true);
				}
			}
			else
			{
				if( _mapHandForce!=null && _mapHandForce.active==false )
				{
					_mapHandForce.SetActiveRecursively(true);
				}
			}
		}
    }
	
	public Vector3 GetMoveRectPos()
	{
		return GetMoveRectPos( _drag.localPosition.x, _drag.localPosition.y);
	}
	
	/// <summary>
	/// Clamps y to ±(colliderHeight − manualHeight)/2, shifted by the collider center, less a
	/// 1-unit margin. x is clamped the same way using the visible width and a 2-unit margin. For
	/// example, a 1000-high collider centered at 0 with manualHeight 640 limits y to −179…179.
	/// </summary>
	public Vector3 GetMoveRectPos( float x, float y )
	{
		float scrollRangeX = _dragCollider.size.x;
		float scrollRangeY = _dragCollider.size.y;
		
		float colliderCenterX = _dragCollider.center.x;
		float colliderCenterY = _dragCollider.center.y;
		
		//上下
		if( y <-((scrollRangeY-_root.manualHeight)/2) + colliderCenterY + 1 )
		{
			y = -((scrollRangeY-_root.manualHeight)/2) + colliderCenterY + 1;
		}
		
		if( y > (scrollRangeY-_root.manualHeight)/2 -colliderCenterY -1)
		{
			y =  (scrollRangeY-_root.manualHeight)/2 -colliderCenterY -1;
		}
		
		// Converts the camera's pixel width into UI units; manualHeight 640 on a 1280×720 camera
		// gives ww ≈ 1137.8.
		float wh = _root.manualHeight / _camera.pixelHeight;
		float ww = wh * _camera.pixelWidth;
		
		//左右
		if( x <-((scrollRangeX-ww)/2) -colliderCenterX + 2 )
		{
			x = -((scrollRangeX-ww)/2) -colliderCenterX + 2;
		}
		
		// If the collider is narrower than the view, the bounds cross, and this check, applied
		// last, decides the result.
		if( x > (scrollRangeX-ww)/2 -colliderCenterX - 2)
		{
			x =  (scrollRangeX-ww)/2 -colliderCenterX- 2;
		}
		
		
		return new Vector3(x, y);
	}
	
	public void OnClick_Back()
	{
		SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
	}
}
