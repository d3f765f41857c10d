/*
 * A popup for buying extra action points or extra attempts with cash. ShowBuy picks the purchase
 * type, reads the player's flags and VIP data, and writes the description, remaining count and
 * price into labels. BuyItem later parses those labels back to check the count and the player's
 * cash before buying. Only the action point purchase sends a network request here; every
 * successful path runs the optional completion callback and hides the dialog, and hiding destroys
 * it. The dialog registers itself on InterfaceManager when it wakes.
 */
using UnityEngine;

public class QuickCommonBuyDialog : BaseUI {
	public GameObject   _window;
    public UILabel      _labText;
    public UILabel      _labNumber;
    public UILabel      _labPrice;

    public enum QuickCommonBuyType
    {
        None,
        ActionPoint,
        ChallengeCount,
        TianTiCount,
        ManorCount,
        MiliBookCount,
    }
	
	public delegate void ItemBuyCompletedEvent();
	
	private QuickCommonBuyType mBuyType = QuickCommonBuyType.None;
	
	public ItemBuyCompletedEvent itemBuyCompletedEvent;
	// Use this for initialization
	public override void Awake () {
		base.Awake ();
		InterfaceManager.Instance.quickCommonBuyDialog = this;
	}
	
	public override void Start () {
		base.Start ();
		
		// Sampling at 0 and resetting puts the scale and colour tweens at their start before they
		// play.
		TweenScale ts = _window.GetComponent<TweenScale> ();
		if (ts != null) {
			ts.Sample(0.0f, false);
            ts.Reset();
        }
        TweenColor tw = _window.GetComponent<TweenColor>();
        if (tw != null)
        {
            tw.Sample(0.0f, false);
            tw.Reset();
		}
		AudioManager.Instance.PlaySound ("UI_popup_window");
	}
	
	// interface BaseUI
	protected override void setVisible (bool bValue)
	{
		base.setVisible (bValue);
		
		if (!bValue) {
			DestroyObject(this.gameObject);
		}
	}
	
	/// <summary>
	/// Plays the window scale tween forward or backward only while shown; isUIAnimCompleted treats
	/// a disabled or missing tween as finished.
	/// </summary>
	public override bool PlayUIAnim(bool bForward)
	{
		if (!isShow ()) {
			return false;
		}
		TweenScale ts = _window.GetComponent<TweenScale> ();
		if (ts != null) {
			ts.Play(bForward);
			return true;
		}
		return false;
	}
	
	public override bool isUIAnimCompleted()
	{
		TweenScale ts = _window.GetComponent<TweenScale> ();
		if (ts != null) {
			return ! ts.enabled;
		}
		return true;
	}
	
	void on_buy_clicked()
	{
        BuyItem();
	}
	
	void on_cancel_clicked()
	{
		Hide ();
	}
	
	public void ShowBuy(QuickCommonBuyType buyType, ItemBuyCompletedEvent completedEvent = null, params string[] args)
	{
        // The type and callback are stored before the VIP checks, so an early return still leaves
        // them set for BuyItem.
        mBuyType = buyType;
		itemBuyCompletedEvent = completedEvent;
        VIP vip = Player.Instance.vip;
        if (vip == null)
            return;
        VipInfo vipInfo = vip.VIPCusInfo;
        if (vipInfo == null)
            return;

		if (!isShow ()) {
			Show ();
        }

        string strText = string.Empty;
        string strNum = string.Empty;
        string strPrice = string.Empty;

        // Types without a branch here, such as TianTiCount, leave all three labels empty.
        if (mBuyType == QuickCommonBuyType.ActionPoint) {
            int nexpIndex = Player.Instance.getFlag((int)torvaro.PlayerFlagId.DFLAG_ACTION_POINT_BUY_COUNT);
            int nextCount = vipInfo.Physical;
            int price = vip.getActionPointPrice();
            // Example: six purchases allowed by VIP with two already bought leaves 4; a negative
            // result is shown as 0.
            int canUserCount = System.Math.Max(0, nextCount - nexpIndex);
            string strTemp = GameConfig.Instance.GetGloableString(4100);
            strText = string.Format(strTemp, price, nextCount);
            strNum = canUserCount.ToString();
            strPrice = price.ToString();
        }
        else if (mBuyType == QuickCommonBuyType.ChallengeCount)
        {
            // The dialog is already shown at this point, so a missing grid id returns with the
            // labels unchanged.
            if (args == null || args.Length == 0)
                return;

            int gridId = System.Convert.ToInt32(args[0]);
            RegionalMapInfo regionalMapInfo = GameConfig.Instance.GetRegionalMapInfo(gridId);
            if (regionalMapInfo == null)
                return;

            int challengeFlagTimes = Player.Instance.getFlag(regionalMapInfo.ChallengeFlag);
            int maxChallengeTimes = AttrDefine.MAX_CHALLENGE_MODE_COUNT;
            int freeCount = AttrDefine.MAX_CHALLENGE_MODE_FREE_COUNT;
            int price = vip.getChallengeCountPrice(regionalMapInfo);
            int canUserCount = System.Math.Max(0, maxChallengeTimes - challengeFlagTimes);

            string strTemp = GameConfig.Instance.GetGloableString(4101);
            // The text shows the number of paid attempts, which is the maximum minus the free
            // ones.
            strText = string.Format(strTemp, price, maxChallengeTimes - freeCount);
            strNum = canUserCount.ToString();
            strPrice = price.ToString();
        }
        else if (mBuyType == QuickCommonBuyType.ManorCount)
        {
            int challengeTimes = Player.Instance.getFlag((int)torvaro.PlayerFlagId.DFLAG_MANORS_CHALLENGE_COUNT);
            int maxChallengeTimes = AttrDefine.MAX_MANOR_CHALLENGE_COUNT;
            int freeCount = AttrDefine.MAX_MANOR_CHALLENGE_FREE_COUNT;
            int price = vip.getManorCountPrice();
            int canUserCount = System.Math.Max(0, maxChallengeTimes - challengeTimes);

            string strTemp = GameConfig.Instance.GetGloableString(4102);
            strText = string.Format(strTemp, price, maxChallengeTimes - freeCount);
            strNum = canUserCount.ToString();
            strPrice = price.ToString();
        }
        else if (mBuyType == QuickCommonBuyType.MiliBookCount)
        {
            int challengeTimes = Player.Instance.getFlag((int)torvaro.PlayerFlagId.DFLAG_MOLOBOOK_PIECES_CHALLENGE_COUNT);
            int maxChallengeTimes = AttrDefine.MAX_PIECE_CHALLENGE_COUNT;
            int freeCount = AttrDefine.MAX_PIECE_CHALLENGE_FREE_COUNT;
            int price = vip.getMiliBookCountPrice();
            int canUserCount = System.Math.Max(0, maxChallengeTimes - challengeTimes);

            string strTemp = GameConfig.Instance.GetGloableString(4103);
            strText = string.Format(strTemp, price, maxChallengeTimes - freeCount);
            strNum = canUserCount.ToString();
            strPrice = price.ToString();
        }

        if (_labText != null)
        {
            _labText.text = strText;
        }
        if (_labNumber != null)
        {
            _labNumber.text = strNum;
        }
        if (_labPrice != null)
        {
            _labPrice.text = strPrice;
        }
	}
	
	void BuyItem()
	{
        if (mBuyType == QuickCommonBuyType.None)
            return;

        if (_labNumber != null)
        {
            // The count and price are read back from the labels ShowBuy wrote, so those labels
            // must hold plain integers.
            int number = System.Convert.ToInt32(_labNumber.text);
            if (number <= 0)
            {
                InterfaceManager.Instance.NoticeMessage(4200);
                return;
            }
        }

        if (this._labPrice != null)
        {
            int price = System.Convert.ToInt32(_labPrice.text);
            // Not enough cash brings up a recharge message box and closes the dialog without
            // buying.
            if (price > Player.Instance.cash)
            {
                InterfaceManager.Instance.MessageBox(2055, MsgBoxType.MsgBoxType_RechargeCancel);
                Hide();
                return;
            }
        }


        if (mBuyType == QuickCommonBuyType.ActionPoint)
        {
            // Requests one purchase; the other types send nothing here and only run the callback.
            NetMsg.SendBuyActionPointRpt(1);
        }

		if (itemBuyCompletedEvent != null) {
			itemBuyCompletedEvent();
		}
		
		Hide();
	}
}
