/*
 * Builds and scrolls the ladder player list. Refresh clears the rows and asks the server for the
 * list. The reply handler fills _drawList with group rows of up to three players and fills
 * _drawScrollingParallax with background rows, then CalculationCollider sizes the drag area to the
 * row count. Each frame, LateUpdate clamps the dragged transform's height and moves the background
 * by a fraction of it. The detail reply opens the frame of the matching player.
 */
using UnityEngine;
using System.Collections.Generic;

public class LadderList : BaseUI
{
	public GameObject _group;
	public GameObject _groupScrollingParallax;
	public int _width = 730;
	public int _height = 640;
	public GameObject _objUp;
	public Transform _drawList;
	public Transform _drawScrollingParallax;
	
	/// <summary>
	/// When true, CalculationCollider jumps the list to its last row after each rebuild.
	/// </summary>
	public bool _isMoveToBottom = true;
	/// <summary>
	/// Background offset per unit of scroll; at 0.9, a list height of 1000 puts the background at
	/// -900.
	/// </summary>
	public float _scrollingParallax = 0.9f;

	private Transform _transform;
	private BoxCollider _collider;
	private UIEventListener _event;
	private UIDragObject _drag;
	private bool _isDrag;
	private bool _lock;
	/// <summary>
	/// Last received list; once it is set, LateUpdate allows 120 units of extra scroll past the
	/// last row.
	/// </summary>
	private List<TianTiPlayerInfo> _info;

	public void Awake()
	{
		_transform = transform;
		_event = _transform.GetComponent<UIEventListener>();
		_collider = _transform.GetComponent<BoxCollider>();
		_drag = _transform.GetComponent<UIDragObject>();
		_event.onPress = new UIEventListener.BoolDelegate(OnPress_Drag);
		_event.onDrag = new UIEventListener.VectorDelegate(OnDrag_Drag);
		InterfaceManager.Instance.ladderList = this;
	}

	public void Start()
	{
		Refresh();
	}

	/// <summary>
	/// Rows sit at y = 0, -height, -2·height and so on, so the collider is centred half its height
	/// below the origin. Six rows of 640 give a box 3840 tall centred at -1920, and the jump to the
	/// bottom sets y to 3200.
	/// </summary>
	private void CalculationCollider()
	{
		_collider.size = new Vector3(_width, _height * _drawList.childCount, 1);
		_collider.center = new Vector3(0, - (_height * _drawList.childCount / 2), 0);
		if(_isMoveToBottom) _transform.localPosition = new Vector3(_transform.localPosition.x, _height * _drawList.childCount - _height, _transform.transform.localPosition.z);
	}

	public void LateUpdate()
	{
		_objUp.SetActiveRecursively(true);
		if(_info != null){
			// Upper clamp: six rows of 640 stop at 3320 once a list has arrived, and at 3200
			// before that.
			if(_transform.localPosition.y >=_height * _drawList.childCount - _height + 120){
				Vector3 p = new Vector3(_transform.localPosition.x, _height * _drawList.childCount - _height + 120, _transform.localPosition.z);
				_transform.localPosition = p;
			}
		}else{
			if(_transform.localPosition.y >= _height * (_drawList.childCount - 1)){
				Vector3 p = new Vector3(_transform.localPosition.x, _height * (_drawList.childCount - 1), _transform.localPosition.z);
				_transform.localPosition = p;
			}
		}
		// The list cannot scroll above its first row, and at y 0 the upward hint object is hidden.
		if(_transform.localPosition.y < 0){
			Vector3 p = new Vector3(_transform.localPosition.x, 0, _transform.localPosition.z);
			_transform.localPosition = p;
		} 
		if(_transform.localPosition.y <= 0) {
			_objUp.SetActiveRecursively(false);
		}

		_drawScrollingParallax.localPosition = new Vector3(0, -(_transform.localPosition.y*_scrollingParallax), 0);
	}
	private void OnDrag_Drag(GameObject go, Vector2 delta)
	{
		if(!_lock)
		_isDrag = true;
	}
	private void OnPress_Drag(GameObject go, bool state)
	{
		if(!_lock){
			if(!state)
				if(_isDrag) _isDrag = false;
		}
	}

	void Refresh()
	{
		// The wait notice shown here is closed in the reply handler.
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		foreach(Transform t in _drawList){
			Destroy(t.gameObject);
		}
		foreach(Transform t in _drawScrollingParallax){
			Destroy(t.gameObject);
		}
		
		// Rows are rebuilt only when the reply arrives.
		NetMsg.SendRefreshTiantiPlayerListRpt();
	}


	public void OnRecvRefreshTiantiPlayerListNtf(int Errcode, List<TianTiPlayerInfo> list)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		// On a server error, the rows cleared by Refresh stay empty.
		if (Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}

		_info = list;

		// Clears again so that each successful reply replaces whatever rows are present.
		foreach(Transform t in _drawList){
			Destroy(t.gameObject);
		}
		foreach(Transform t in _drawScrollingParallax){
			Destroy(t.gameObject);
		}
		int _groupIndex = 0;
		LadderGroup _goups = null;
		// Scroll resets to the top before rebuilding.
		_transform.localPosition = new Vector3(_transform.localPosition.x, 0, _transform.localPosition.z);
		int j = 0;
		int _listGroupIndex = 0;
		for(int i = 0; i < list.Count; i++) {
			TianTiPlayerInfo info = list[i];
			// A background row is added whenever the running row count is even, placed at that
			// row's height.
			if(_listGroupIndex % 2 == 0 || _listGroupIndex == 0) {
				Transform _ob_ = (Instantiate(_groupScrollingParallax, Vector3.zero, Quaternion.identity) as GameObject).transform;
				_ob_.parent = _drawScrollingParallax;
				_ob_.localPosition = new Vector3(0, -(_listGroupIndex*_height), -1);
				_ob_.localScale = new Vector3(1,1,1);
			}
			// _groupIndex counts the players in the current row; at 3, or before the first row, a
			// new row starts. Rows holding list indices 0 to 9 are initialised with true when the
			// list has more than ten entries.
			if(_groupIndex == 3 || _goups == null){
				Transform _ob = (Instantiate(_group, Vector3.zero, Quaternion.identity) as GameObject).transform;
				_ob.parent = _drawList;
				_ob.localPosition = new Vector3(0, -(_listGroupIndex++ * _height), -1);
				_ob.localScale = new Vector3(0.7f,0.7f,1);
				_goups = _ob.GetComponent<LadderGroup>();
				if(i <= 9  && list.Count  > 10)
					_goups.Init(true);
				else
					_goups.Init(false);

				_groupIndex = 0;
			}
			_goups.UpdatePlayerInfo(_groupIndex++, info);

			// After the tenth player (i = 9) of a longer list, an extra row initialised with true
			// and holding no players is inserted. Nulling _goups and setting _groupIndex to 3
			// forces the next player into a fresh row. With 14 players the rows hold 0–2, 3–5,
			// 6–8, 9, the extra row, 10–12 and 13.
			if(i == 9 && list.Count > 10){
				Transform _ob = (Instantiate(_group, Vector3.zero, Quaternion.identity) as GameObject).transform;
				_ob.parent = _drawList;
				_ob.localPosition = new Vector3(0, -(_listGroupIndex++ * _height), -1);
				_ob.localScale = new Vector3(0.7f,0.7f,1);
				_goups = _ob.GetComponent<LadderGroup>();
				_goups.Init(true);
				_goups = null;
				_groupIndex = 3;
			}
		}

		CalculationCollider();
	}

	public void OnRecvTiantiPlayerDetailInfoNtf(TianTiPlayerInfo data)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		// GetComponentsInChildren without includeInactive searches only active frames. The first
		// frame whose player name equals data.name is updated and shown.
		LadderFrame[] frame = _drawList.GetComponentsInChildren<LadderFrame>();
		if(frame == null) return;
		for(int i = 0; i < frame.Length; i++){
			LadderFrame f = frame[i];
			if(f == null || f.playerInfo == null) continue;
			if(f.playerInfo.name == data.name){
				f.UpdateInfo(data);
				f.ShowLadderShow();
				break;
			}
		}
	}
}
