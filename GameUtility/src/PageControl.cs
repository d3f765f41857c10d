/*
 * Snaps a draggable NGUI camera to whole pages along x when a touch or mouse button is released,
 * choosing the next, previous or current page from the camera's momentum. Page state lives either
 * in an optional Pagebar, which then also moves its marker, or in CurPage bounded by MaxPage.
 */
using UnityEngine;

public class PageControl : MonoBehaviour {
	public UIGrid 			_grid;
	public Pagebar			_bageBar;
    public BoxCollider      _AearCollidr;
	public UIDraggableCamera _camera;
	public float Page_Dist = 620;
	public int MaxPage = 1;
	private int CurPage = 1;
	private Vector3 cameraDefaultPos = Vector3.zero;
	public void Awake()
	{
		if (_grid == null)
			_grid = this.GetComponent<UIGrid> ();
		if (_camera == null) {
			_camera = NGUITools.FindCameraForLayer (this.gameObject.layer).GetComponent<UIDraggableCamera>();
		}
		if (_camera != null) {
			cameraDefaultPos = _camera.transform.localPosition;
		}

		if (_grid != null) {
			// When a grid exists, its cell width replaces the inspector page distance.
			Page_Dist = _grid.cellWidth;
		}
		if (_bageBar != null) {
			MaxPage = _bageBar.maxPage;
		}
	}
	// Use this for initialization
	public void Start () {
	}

	public void SetInfo(int cur, int max)
	{
		MaxPage = max;
		setPage (cur, true);
	}
	
	public void LateUpdate() {
		// && binds tighter than ||, so this holds for a first touch that ended or for any mouse
		// button released this frame.
		if (Input.touchCount > 0 &&
		    Input.GetTouch(0).phase == TouchPhase.Ended ||
		    Input.GetMouseButtonUp(0) ||
			Input.GetMouseButtonUp(1) ||
			Input.GetMouseButtonUp(2)) 
		{
			CheckAndMove(_camera.transform.localPosition);
		}
	}

	public void setPage(int page, bool bImmediate = false)
	{
		if (_bageBar != null) {
			_bageBar.setPage (page);
		} else {
			// Without a page bar, an out-of-range page falls back to the current page.
			if (page <= 0 || page > MaxPage)
				page = CurPage;
			else
				CurPage = page;
		}
		if (_camera != null) {
			Vector3 camPos = cameraDefaultPos;
			// Example: page 3 with a distance of 620 puts the camera 1240 to the right of its
			// starting position.
			camPos.x += (page -1) * Page_Dist;
			if (bImmediate) {
				_camera.transform.localPosition = camPos;
			} else {
				iTween.MoveTo(_camera.gameObject, iTween.Hash ("position", camPos, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
			}
		}
	}

	public bool prevPage()
	{
		if (_bageBar != null) {
			if (_bageBar.prevPage()) {
				setPage(_bageBar.curPage, false);
				return true;
			}
		} else {
			if (CurPage <= 1) {
				setPage(CurPage, false);
			} else {
				setPage(CurPage - 1, false);
			}
		}
		// Without a page bar the result is false whether or not the page moved.
		return false;
	}

	public bool nextPage()
	{
		if (_bageBar != null) {
			if (_bageBar.nextPage()) {
				setPage(_bageBar.curPage, false);
				return true;
			}
		} else {
			if (CurPage >= MaxPage) {
				setPage(CurPage, false);
			} else {
				setPage(CurPage + 1, false);
			}
		}
		return false;
	}

	public bool currPage()
	{
		if (_bageBar != null) {
			setPage(_bageBar.curPage, false);
			return true;
		} else {
			setPage(CurPage, false);
			return true;
		}
	}

	private void CheckAndMove(Vector3 pos)
	{
		Vector2 curMoment = _camera.currentMomentum;
        _camera.Press(true);
        // A momentum of at least 5 in either direction turns the page; anything smaller snaps back
        // to the current page.
        if (curMoment.x >= 5f)
        {
            nextPage();
        }
        else if (curMoment.x <= -5f)
        {
            prevPage();
        }
        else
        {
            currPage();
        }
	}
}
