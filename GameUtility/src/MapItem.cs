/*
 * Shows one regional map entry in a map list. Init looks up the RegionalMapInfo for a map id, and
 * updateInfo redraws the index, name, lock state, stars, boss icon and PvP marker from that info
 * and the Player's progress. Clicks go to the owner through selectMapDelegate and
 * battleMapDelegate, each of which receives this item.
 */
using UnityEngine;
using GameUtility;

public class MapItem : MonoBehaviour {
	// Use this for initialization
	public void Start() {
	}

	/// <summary>
	/// Init must run before selected or updateInfo is used, because both read _regionalMapInfo. idx
	/// is the number shown by _sprIndex.
	/// </summary>
	public void Init(int idx, int mapid) {
		_index = idx;
		_mapID = mapid;
		
		_regionalMapInfo = GameConfig.Instance.GetRegionalMapInfo(mapid);

		updateInfo();
	}

	public int mapID {
		get {
			return _mapID;
		}
	}

	public RegionalMapInfo mapInfo {
		get {
			return _regionalMapInfo;
		}
	}

	public bool selected {
		get {
			return _selected;
		}
		// Selecting hides the PvP marker, and deselecting shows it only for PvP maps. The battle
		// button is not touched here, so it follows selected only the next time updateInfo runs.
		set {	
			_selected = value;

			if (value == true) {
				this._sprSing.enabled = false;
			}
			else {
				if (_regionalMapInfo.IsPvP) {
					this._sprSing.enabled = true;
				}
				else {
					this._sprSing.enabled = false;
				}
			}
		}
	}

	// Update is called once per frame
	public void Update() {
	}

	public void updateInfo() {
		RegionalMapInfo info = _regionalMapInfo;

		if (info == null) {
			return;
		}

		// 设置名字
		if (_sprIndex != null) {
			_sprIndex.setNumber(_index);
		}
		if (_labName != null) {
			_labName.text = info.Name;
		}

		// 是否锁定
		if (!Player.Instance.isUnlockRegionalMap(info.ID)) {
			if (_sprIndex != null) {
				_sprIndex.gameObject.SetActiveRecursively(false);
			}
			if (_sprBg != null) {
			    GameUtility.Util.setUISpriteImage(_sprBg, "tubiao-guanka01");
			}
			if (_objBattleButton != null) {
				_objBattleButton.SetActiveRecursively(false);
			}
			if (_sprLock != null) {
				_sprLock.enabled = true;
			}
			if (_sprImage != null) {
				// Locked maps tint the image to 70% grey. The unlocked branch sets it back to
				// white.
				_sprImage.color = new Color(0.7f, 0.7f, 0.7f, 1.0f);
			}
		}
		else {
			if (_sprIndex != null) {
				_sprIndex.gameObject.SetActiveRecursively(true);
			}
			if (_sprBg != null) {
				GameUtility.Util.setUISpriteImage(_sprBg, "tubiao-guanka02");
			}
			if (_objBattleButton != null) {
				// An unlocked map shows its battle button only while this item is selected.
				_objBattleButton.SetActiveRecursively(selected);
			}
			if (_sprLock != null) {
				_sprLock.enabled = false;
			}
			if (_sprImage != null) {
				_sprImage.color = Color.white;
			}
		}
		
		// 是否完成
		if (!Player.Instance.isCompletedRegionialMap(info.ID)) {
			if (_objStar != null) {
				_objStar.SetActiveRecursively(false);
			}
		}
		else {
			if (_objStar != null) {
				_objStar.SetActiveRecursively(true);
				int numStar = Player.Instance.getRegionialMapStar(info.ID);
				// Each star child must be named with an integer, or int.Parse throws. With numStar
				// 2 and children "1", "2" and "3", the first two get the first sprite name and the
				// third gets the other.
				foreach (Transform child in _objStar.transform) {
					if (int.Parse(child.name) <= numStar) {
					    GameUtility.Util.setUISpriteImage(child.GetComponent<UISprite>(), "xing", 0.5f);	
					}	
					else {
						Util.setUISpriteImage(child.GetComponent<UISprite>(), "xing_black", 0.5f);
					}	
				}
			}
		}
		
		// 如果是BOSS战
		if(info.isBossRegionalMap()) {
			// This section runs after the lock section, so a boss map always hides its index and
			// shows the boss head icon at 0.6 scale, even when locked. The grey tint set for
			// locked maps stays on that icon.
			if (_sprIndex != null) {
				_sprIndex.gameObject.SetActiveRecursively(false);
			}
			if (_sprImage != null) {
				_sprImage.enabled = true;
				GeneralInfo general = GameConfig.Instance.GetGeneralInfo(info.getBossID());
				if (general != null) {
				    Util.setUISpriteImage(_sprImage, general.HeadIcon2, 0.6f);
				}
			}
		}
		else {
			if (_sprImage != null) {
				_sprImage.enabled = false;
			}
		}

		if (info.IsPvP) {
			this._sprSing.enabled = true;
		}
		else {
			this._sprSing.enabled = false;
		}
	}

	public UILabel _labName;
	public UISprite _sprImage;
	public NGUIExtraNumber _sprIndex;
	public UISprite _sprLock;
	public UISprite _sprBg;
	public UnityEngine.GameObject _objStar;
	public UnityEngine.GameObject _objBattleButton;
	public UISprite _sprSing;
	public delegate void SelectMapDelegate(MapItem mapItem);
	public SelectMapDelegate selectMapDelegate;
	
	public delegate void BattleMapDelegate(MapItem mapItem);
	public BattleMapDelegate battleMapDelegate;

	/// <summary>
	/// The sender argument is ignored. With no delegate assigned, the click does nothing.
	/// </summary>
	public void OnSelectMap(GameObject sender) {
		if (selectMapDelegate != null) {
			selectMapDelegate(this);
		}
	}

	public void OnBattleMap(GameObject sender) {
		if (battleMapDelegate != null) {
			battleMapDelegate(this);
		}
	}

	private int _mapID;
	private int _index;
	private bool _selected;
	private RegionalMapInfo _regionalMapInfo;
}
