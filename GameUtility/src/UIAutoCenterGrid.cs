/*
 * Snaps a dragged NGUI camera to a grid cell after the user releases a touch or mouse button.
 * Awake records the camera's starting local position as the origin of cell zero. Update raises a
 * flag on release, then calls CheckAndMove either at once or, with _multipleSlide, once the drag
 * momentum has slowed. CheckAndMove picks a target cell and tweens the camera there with iTween.
 */
using UnityEngine;
using System.Collections;

public class UIAutoCenterGrid : MonoBehaviour
{
	public UIDraggableCamera _camera;
	public UIGrid _grid;
	
	public iTween.EaseType _type = iTween.EaseType.easeInOutQuad;
	
	public bool _multipleSlide = false;
		
	private bool _isLocate;
	
	private Vector3 _startPos = Vector3.zero;	
	private Vector3 _lastPos = Vector3.zero;
	
	public void Awake()
	{
		if (_grid == null)
		{
			_grid = GetComponent<UIGrid>();
		}
		if (_camera == null)
		{
			_camera = NGUITools.FindCameraForLayer(gameObject.layer).GetComponent<UIDraggableCamera>();
		}
		
		_startPos = _camera.transform.localPosition;
		_lastPos = _startPos;
	}
	
	public void Update()
	{
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || 
		    Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2))
		{
			_isLocate = true;
		}
		
		if(_multipleSlide)
		{
            // In multiple-slide mode the snap waits until the momentum magnitude drops to 15 or
            // below, so the camera can glide across several cells first.
            if (_camera.currentMomentum.magnitude <= 15.0f && _isLocate )
            {
                _isLocate = false;
                CheckAndMove(_camera.transform.localPosition);
			}
		}
		else
		{
			if(_isLocate)
			{
				_isLocate = false;
                CheckAndMove(_camera.transform.localPosition);
			}
		}
	}
	
	void CheckAndMove(Vector3 pos)
	{
		Vector3 wp = pos;
		Vector3 cp = wp;

        float offsetW = _grid.cellWidth;
        float offsetH = _grid.cellHeight;
		
		// If the camera is still where the last snap left it, no new tween is started.
		if(_lastPos == wp)
		{
			return;
		}
		
        // Cell indexes come from the offset from the start position, truncated toward zero.
        int w = (int)((wp.x - _startPos.x) / offsetW);
        int h = (int)((wp.y - _startPos.y) / offsetH);

        // A tenth of a cell of travel in the drag direction reaches the next cell. With cellWidth
        // 100, offset 25 and moving right, w is 0 and the threshold is 100 - 90 = 10, so w becomes
        // 1. Moving left, the threshold is 90 and w stays 0.
        float offsetTempW = (wp.x - _lastPos.x) > 0.0f ? (w + 1) * offsetW - (offsetW / 10.0f * 9.0f) : (w * offsetW + (offsetW / 10.0f * 9.0f));
        if(wp.x >= offsetTempW + _startPos.x)
        {
            w += 1;
        }

        float offsetTempH = (wp.y - _lastPos.y) > 0.0f ? (h + 1) * offsetH - (offsetH / 10.0f * 9.0f) : (h * offsetH + (offsetH / 10.0f * 9.0f));
        if (wp.y >= offsetTempH + _startPos.y)
        {
            h += 1;
        }
		
        if (w < 0 && h < 0)
			return;

        // An index at or past the child count is pulled back by one step only.
        if (w >= _grid.transform.childCount)
            w -= 1;
        if (h >= _grid.transform.childCount)
            h -= 1;
		
		cp.x = w * offsetW + _startPos.x;
		cp.y = h * offsetH + _startPos.y;
		
		Hashtable ht = iTween.Hash ("position", cp, "easetype", _type, "islocal", true);
		// Multiple-slide tweens use a speed scaled from the current momentum; otherwise each snap
		// lasts 0.3 seconds.
		if(_multipleSlide)
    		ht.Add ("speed", _camera.currentMomentum.magnitude * 100.0f);
    	else
    		ht.Add ("time", 0.3f);
    		
		iTween.MoveTo (_camera.gameObject, ht);
		// Momentum is cleared so the draggable camera stops moving on its own while the tween
		// runs.
		_camera.currentMomentum = Vector2.zero;
		_lastPos = cp;
	}
}
