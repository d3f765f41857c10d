/*
 * One selectable world-map node on the big map. Init sets the node's look from the player's
 * progress and returns true only for a map that is unlocked but not completed; BigMapUI uses that
 * result to choose where to center the view. OnClick_OK records the map and loads the map
 * selection scene.
 */
using UnityEngine;

public class BigMapSelectUI : BaseUI
{
	private int _mapID;
	public BoxCollider _collider;
	
	public UISprite _sprText;
	public UISprite _sprStatu;
	public UISprite _sprName;
	public UISprite _sprBackground;
	public GameObject _attact;
	public UIDragObject _drag;
	
	/// <summary>
	/// Cleared only by Init, when the map is unlocked.
	/// </summary>
	private bool		_isLock = true;
	
  
	public override void Start()
    {
		base.Start();
    }
	
	
	public int mapID
	{
		get{ return _mapID; }
	}
	
	
	public bool Init( int mapID, Transform drag )
	{
		_drag.target = drag;
		_mapID = mapID;
		if ( Player.Instance.isUnlockWorldMap( _mapID ) )
		{
			_isLock = false;
		}
		
		// Uses the first four characters of the ID as the sprite name, so 1001 gives "1001". IDs
		// shorter than four characters throw ArgumentOutOfRangeException.
		_sprName.spriteName = _mapID.ToString().Substring(0, 4);
		_sprName.gameObject.transform.localScale = new Vector3(_sprName.sprite.outer.width, _sprName.sprite.outer.height, 1);
	
		if( _isLock )
		{
			_sprStatu.enabled = false;
			_sprText.enabled = false;
			_attact.SetActiveRecursively(false);
			GameUtility.Util.setUISpriteImage(_sprBackground, "001g");
			// Locked nodes lose their collider, so they cannot be clicked.
			_collider.enabled = false;
			return false;
		}
		
		GameUtility.Util.setUISpriteImage(_sprBackground, "001");
		if( Player.Instance.isCompletedWorldMap( mapID ) )
		{		
			_sprStatu.spriteName = GameConfig.Instance.GetGloableString(8107);
			_sprStatu.enabled = true;
			_sprText.enabled = true;
			_attact.SetActiveRecursively(false);
			_sprStatu.gameObject.transform.localScale = new Vector3(_sprStatu.sprite.outer.width, _sprStatu.sprite.outer.height, 1);
			_collider.enabled = true;
			return false;
		}
		
		_sprStatu.enabled = false;
		_sprText.enabled = false;
		_attact.SetActiveRecursively(true);
		_sprStatu.gameObject.transform.localScale = new Vector3(_sprStatu.sprite.outer.width, _sprStatu.sprite.outer.height, 1);	
		_collider.enabled = true;
		return true;
	}
	
	
	public void OnClick_OK()
	{
		Player.Instance.currentWorldMapID = _mapID;
		Player.Instance.lastSelectedWorldMapID = _mapID;
		SceneManager.Instance.LoadScene( SceneDefine.Scene_SelectMap );
	}
}
