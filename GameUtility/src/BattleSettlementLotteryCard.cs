/*
 * One face-down card of the settlement draw. LotteryOnClick runs from a player click or from the
 * parent's Timeout via SendMessage; it spends one of the parent's draws, fills the card from the
 * reward data held by BattleManager, and starts ShowCard. ShowCard flips the card face up and, one
 * second later, hands the card to the parent's BtnNextOnClick so it can be shown in detail. Every
 * card reads the same drawRewoadData, so what a card shows depends on that data at the moment it
 * is opened.
 */
using UnityEngine;
using System.Collections;

public class BattleSettlementLotteryCard : MonoBehaviour 
{
	public class RewardInfo
	{
		public int RewardType;				///获奖类型
		public int RewardID;
		public int RewardCount;				///获得的物品个数 (Reward)
		public int RewardLevel;				///获得等级 (Level)
		public int RewardStar;				///获得星级 (Cost)
	}
	
	public GameObject _baseInfo;
	public UISprite _prop;
	public UILabel _labName;
	public UISprite _background;
	public SimpleItemControl _simpleItemControl;
	public GeneralFrame _generalFrame;
	
	public BattleSettlementLottery _parent;

	private Transform _transform;
	private bool _isOpen = false;
	
	public bool IsOpen
	{
		get{ return _isOpen; }
	}

	public void Awake() 
	{
		_transform = transform;
		// The card starts turned away at -180 on Y, so its face stays hidden until ShowCard
		// rotates it to 0.
		_transform.localRotation = Quaternion.Euler(new Vector3(0,-180,0));
	}
	
	/**
	 *	翻牌动画
	 *	 
	 */
	IEnumerator ShowCard()
	{
		float a = -180;
		iTween.RotateTo(_transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0),
															"from", new Vector3(0,a,0),
														    "time", 0.8,
														    "easetype", iTween.EaseType.easeOutExpo,
														    "islocal", true));
		AudioManager.Instance.PlaySound( "FlopCard" );
		
		InterfaceManager.Instance.PlayUIFX("fx_turncard", gameObject);
		// The one-second wait outlasts the 0.8 s flip, so the parent receives the card only after
		// it faces up.
		yield return new WaitForSeconds(1);
		
		_parent.SendMessage( "BtnNextOnClick", gameObject, SendMessageOptions.DontRequireReceiver );
	}
	
	
	/**
	 *	抽奖
	 *	 
	 */
	private void Lottery()
	{
		RewardInfo info = getRewardInfo();
		
		// Type 0 leaves the card's content untouched, but LotteryOnClick still flips it and passes
		// it to the parent.
		if( info.RewardType == 0 )
		{
			return;
		}
		
		// All three content groups are hidden first, so only the one the switch picks stays
		// visible.
		_baseInfo.SetActiveRecursively(false);
		_simpleItemControl.gameObject.SetActiveRecursively(false);
		_generalFrame.gameObject.SetActiveRecursively(false);
		switch( info.RewardType )
		{
			case 3://体力
				_baseInfo.SetActiveRecursively(true);
				_prop.spriteName = GameConfig.Instance.GetGloableString(8005);
				_labName.text = GameConfig.Instance.GetGloableString(2001) + info.RewardCount;
				break;
			case 2://金币
				_baseInfo.SetActiveRecursively(true);
				_prop.spriteName = GameConfig.Instance.GetGloableString(8006);
				_labName.text = GameConfig.Instance.GetGloableString(2002) + info.RewardCount;
				break;
			case 5://水晶
				_baseInfo.SetActiveRecursively(true);
				_prop.spriteName = GameConfig.Instance.GetGloableString(8007);
				_labName.text = GameConfig.Instance.GetGloableString(2003) + info.RewardCount;
				break;
			case 4://武将（为了显示技能等级问题，单独写）
				_background.gameObject.SetActiveRecursively(false);
				_generalFrame.gameObject.SetActiveRecursively(true);
				_generalFrame.Show( info.RewardID, info.RewardLevel, info.RewardStar );
				break;
			// Type 1 and any unrecognised type both fall through to the item display.
			case 1://装备（道具）
			default:
				_simpleItemControl.gameObject.SetActiveRecursively(true);
				_simpleItemControl.setItem( info.RewardID, info.RewardLevel, info.RewardCount );
				// The item's level panel is hidden when the level is 1 or lower.
				if(_simpleItemControl._itemLevelPanel != null && info.RewardLevel <= 1)
				{
					NGUITools.SetActive(_simpleItemControl._itemLevelPanel.gameObject, false);	
				}
				break;
		}
		
		// Runs for every type, including general rewards where _baseInfo stays hidden, and sizes
		// the sprite to its atlas outer rect.
		_prop.gameObject.transform.localScale = new Vector3(_prop.sprite.outer.width, _prop.sprite.outer.height, 1);
	}
	
	/**
	 *	获得奖励
	 *	 
	 */
	private RewardInfo getRewardInfo()
	{
		RewardInfo info = new RewardInfo();
		
		DrawRewoadData data = BattleManager.Instance.drawRewoadData;
		info.RewardID = data.drawLotteryID;
		info.RewardType = data.drawLotteryType;
		info.RewardCount = data.drawLotteryCount;
		info.RewardLevel = data.drawLotteryLevel;
		info.RewardStar = data.drawLotteryStar;
		
		return info;
	}
	
	
	/**
	 *	卡牌被点击
	 *	 
	 */
	private void LotteryOnClick()
	{
		// Each card draws at most once and never after the parent's count reaches zero. _isOpen is
		// set before Lottery, so Timeout's reroll loop skips this card.
		if ( _parent.LotteryNum > 0 && _isOpen == false )
		{
			_parent.LotteryNum -= 1;
			_isOpen = true;
			Lottery();
			StartCoroutine(ShowCard());
		}
	}
}
