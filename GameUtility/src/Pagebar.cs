/*
 * Tracks a current page between 1 and the number of page sprites and moves a marker sprite onto
 * the sprite of the current page.
 */
using UnityEngine;

public class Pagebar : MonoBehaviour {
	public UISprite _curpage;
	public UISprite[] _pagelist;

	private int mCurPage = 1;
	private int mMaxPage = 1;
	// Use this for initialization

	public void Awake() {
		if (_pagelist != null) {
			mMaxPage = _pagelist.Length;
		}
	}

	public int curPage{
		get { 
			return mCurPage;
		}
	}

	public int maxPage{
		get { 
			return mMaxPage;
		}
	}

	public bool prevPage()
	{
		// Returns true even when already on the first page; nextPage does the same on the last.
		if (mCurPage <= 1) {
			return true;
		}
		mCurPage--;
		UpdateShow();
		return true;
	}

	public bool nextPage()
	{
		if (mCurPage >= mMaxPage) {
			return true;
		}
		mCurPage++;
		UpdateShow();
		return true;
	}

	public void setPage(int page)
	{
		// Out-of-range pages are ignored, leaving the current page unchanged.
		if (page <= 0 || page > mMaxPage) {
			return;
		}
		mCurPage = page;
		UpdateShow();
	}

	private void UpdateShow()
	{
		if (_curpage == null || _pagelist == null)
			return;
		if (mCurPage <= 0 || mCurPage > _pagelist.Length)
			return;
		_curpage.transform.localPosition = _pagelist [mCurPage - 1].transform.localPosition;
	}
	// Use this for initialization
	public void Start () {
	}
}
