/*
 * One face-down sign-in card. Awake turns it 180 degrees on Y, setCardInfo fills its face from a
 * type and a number, and ShowCard flips it face up and reports back to SignInUI. A click first
 * asks SignInUI.Lottery; only when Lottery accepts is the card marked as drawn. Later clicks are
 * ignored once the card is drawn or open.
 */
using UnityEngine;
using System.Collections;
using GameUtility;

public class SignInCard : MonoBehaviour
{
	public SignInUI 	_signInUI;
	public SimpleItemControl 	_simpleItemControl;
	public string _GoldSprName = "gold";
	public string _YuanBaoName = "yuanbao";
	public UIAtlas _GoldAtlas;
	private Transform _transform;
	/// <summary>
	/// Set by ShowCard; blocks further clicks.
	/// </summary>
	private bool _isOpen = false;
	/// <summary>
	/// Set only when SignInUI.Lottery accepts this card; it also enables the flip sound and effect.
	/// </summary>
	private bool _isLottery = false;
	
	
	public bool IsOpen {
		get {
			return _isOpen;
		}
	}
	
	
	public void Awake ()
	{
		_transform = transform;
		_transform.localRotation = Quaternion.Euler (new Vector3 (0, -180, 0));
	}
	
	/// <summary>
	/// Sets the card info.
	/// </summary>
	/// <param name="type">1:绿色卡片 2:蓝色卡片 3:紫色卡片 4:一个物品,num为物品ID 5:钻石</param>
	/// <param name="num">number.</param>
	public void setCardInfo (int type, int num)
	{
		// Without an item control nothing is shown, and types outside 1 to 5 also leave the face
		// unchanged.
		if (_simpleItemControl == null)
		{
			return ;
		}
		
		//1,2,3是奖励金币
		if (type == 1 ||
		    type == 2 ||
		    type == 3)
		{
			// Types 1 to 3 show the gold sprite and global string 2002 followed by num; for
			// example, type 2 with num 500 shows that string and 500 on the ICON_Blue background.
			if (_simpleItemControl._itemIcon != null)
			{
				NGUITools.SetActive(_simpleItemControl._itemIcon.gameObject, true);
				UISprite spriteIcon = _simpleItemControl._itemIcon;
				spriteIcon.atlas = _GoldAtlas;
				spriteIcon.spriteName = _GoldSprName;
                // The icon is scaled to the sprite's outer pixel size, so it draws at its native
                // size.
                spriteIcon.gameObject.transform.localScale = new Vector3(spriteIcon.sprite.outer.width, spriteIcon.sprite.outer.height, 1);
			}
			if (_simpleItemControl._itemName != null)
			{
				NGUITools.SetActive(_simpleItemControl._itemName.gameObject, true);
				UILabel label = _simpleItemControl._itemName.GetComponent<UILabel> ();
				if (label != null)
				{
                    label.text =  GameConfig.Instance.GetGloableString(2002) + num.ToString();
				}
			}
			UISprite sprBack = _simpleItemControl._itemBackground;
			if (sprBack != null)
			{
				if (type == 1)
				{
					Util.setUISpriteImage(sprBack, "ICON_Green");
				}
				else if (type == 2)
				{
					Util.setUISpriteImage(sprBack, "ICON_Blue");
				}
				else if (type == 3)
				{
					Util.setUISpriteImage(sprBack, "ICON_Purple");
				}
			}
		}
		else if(type == 4)
		{
			// SimpleItemControl
			_simpleItemControl.setItem (num);
		}
		else if (type == 5)
		{
			// Type 5 uses the same layout with the _YuanBaoName sprite, global string 2001 and the
			// ICON_Orange background.
			if (_simpleItemControl._itemIcon != null)
			{
				NGUITools.SetActive(_simpleItemControl._itemIcon.gameObject, true);
				UISprite spriteIcon = _simpleItemControl._itemIcon;
				spriteIcon.atlas = _GoldAtlas;
				spriteIcon.spriteName = _YuanBaoName;
                spriteIcon.gameObject.transform.localScale = new Vector3(spriteIcon.sprite.outer.width, spriteIcon.sprite.outer.height, 1);
			}
			if (_simpleItemControl._itemName != null)
			{
				NGUITools.SetActive(_simpleItemControl._itemName.gameObject, true);
				UILabel label = _simpleItemControl._itemName.GetComponent<UILabel> ();
				if (label != null)
				{
                    label.text = GameConfig.Instance.GetGloableString(2001) + num.ToString();
				}
			}
			UISprite sprBack = _simpleItemControl._itemBackground;
			if (sprBack != null)
			{
				Util.setUISpriteImage(sprBack, "ICON_Orange");
			}
		}
	}
	
	public void ShowCard ()
	{
		_isOpen = true;
		StartCoroutine (Show_Card ());
	}
	
	IEnumerator Show_Card ()
	{
		float y = -180;
		// Turns from -180 to 0 on Y over 0.8 seconds, undoing the rotation set in Awake.
		iTween.RotateTo (_transform.gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 0), 
		                                                     "from", new Vector3 (0, y, 0),
		                                                     "time", 0.8,
		                                                     "easetype", iTween.EaseType.easeOutExpo,
		                                                     "islocal", true)
		
		                 );
		// The flip sound and effect play only for the card the player drew.
		if (_isLottery)
		{
			AudioManager.Instance.PlaySound ("FlopCard");
			InterfaceManager.Instance.PlayUIFX("fx_turncard", this.gameObject);
		}
		// Waits one second, longer than the 0.8-second turn, before reporting completion.
		yield return new WaitForSeconds (1);
		if (_signInUI != null)
		{
			_signInUI.OnShowCardCompleted ();
		}
	}
	
	void CardOnClick ()
	{
		// _isLottery stays false when Lottery refuses, so the card can still be clicked again
		// until it is drawn or shown.
		if (_isOpen)
		{
			return ;
		}
		
		if (_isLottery)
		{
			return ;
		}
		
		if (_signInUI != null)
		{
			if (_signInUI.Lottery (this))
			{
				_isLottery = true;
			}
		}
	}
}
