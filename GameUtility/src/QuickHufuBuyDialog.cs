/*
 * A popup for buying a chosen amount of an item with cash, offering either the base amount or ten
 * times it through checkboxes. ShowBuy stores the amount, the recruit type and a callback, selects
 * the first option and fills the labels. BuyItem checks cash and sends the request, and
 * OnBuyCompleted closes the dialog and runs the callback once the reply arrives. The dialog
 * registers itself on InterfaceManager when it wakes and is destroyed when hidden.
 */
using UnityEngine;

public class QuickHufuBuyDialog : BaseUI {
	public GameObject   _window;
	public UILabel      _labText;
	public UICheckbox[] _chekcboxlist;
	
	public delegate void ItemBuyCompletedEvent(RecruitTypes type);
	
	public ItemBuyCompletedEvent itemBuyCompletedEvent;

    private int         mBuyBaseCount;
    private RecruitTypes mRecruitType;
	// Use this for initialization
	public override void Awake () {
		base.Awake ();
		InterfaceManager.Instance.quickHufuBuyDialog = this;
	}
	
	public override void Start () {
		base.Start ();
		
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

    int GetBuyCount(int index)
    {
        // Example: a base count of 5 gives 5 for option 0 and 50 for option 1; any other index
        // gives the base count.
        if (index == 1)
            return mBuyBaseCount * 10;
        return mBuyBaseCount;
    }
    
    int GetSelectIndex()
    {
        int idx = 0;
        foreach (UICheckbox check in _chekcboxlist)
        {
            if (check.isChecked)
            {
                return idx;
            }
            else
            {
                idx++;
            }
        }
        
        // With no box checked this returns the list length, which GetBuyCount treats as the base
        // amount.
        return idx;
    }

	void updateCheckBox(int selectIndex)
    {
		int idx  = 0;
        foreach (UICheckbox check in _chekcboxlist)
        {
			check.isChecked = (selectIndex == idx++);
		}
	}

    public void on_check_select(GameObject sender)
    {
		int selectIndex = 0;
        foreach (UICheckbox check in _chekcboxlist)
        {
            // A sender not in the list leaves the index at the list length, so every box ends up
            // unchecked.
            if (check.gameObject == sender)
            {
                break;
            }
            else
            {
                selectIndex++;
            }
		}
		
		updateCheckBox(selectIndex);
        // 更新数据和选择信息
		updateInfo();
	}
	
	void on_buy_clicked()
	{
		BuyItem ();
	}
	
	void on_cancel_clicked()
	{
		Hide ();
	}
	
    void updateInfo()
    {
        int buyCount = GetBuyCount(GetSelectIndex());

        int afterCount = buyCount;

        if (_labText != null)
        {
            string strInfo = GameConfig.Instance.GetGloableString(4230);
            // Shows the player's current amount together with the amount chosen.
            _labText.text = string.Format(strInfo, Player.Instance.hufu, afterCount);
        }

        // Expects at least two checkboxes, each with a child UILabel.
        if (_chekcboxlist[0] != null)
        {
            int baseCount = GetBuyCount(0);
            string strInfo = GameConfig.Instance.GetGloableString(4231);
            _chekcboxlist[0].GetComponentInChildren<UILabel>().text = string.Format(strInfo, baseCount);
        }

        if (_chekcboxlist[1] != null)
        {
            int baseCount = GetBuyCount(1);
            string strInfo = GameConfig.Instance.GetGloableString(4231);
            _chekcboxlist[1].GetComponentInChildren<UILabel>().text = string.Format(strInfo, baseCount);
        }
    }

    public void ShowBuy(int baseCount, RecruitTypes type, ItemBuyCompletedEvent completedEvent = null)
	{
        this.mRecruitType = type;
        this.mBuyBaseCount = baseCount;
		itemBuyCompletedEvent = completedEvent;
		if (!isShow ()) {
			Show ();
        }
        
        // 默认选中第一项，并更新数据
        updateCheckBox(0);
        updateInfo();
	}
	
	void BuyItem()
	{
        int buyCount = GetBuyCount(GetSelectIndex());

        // Each unit costs one cash, so the price equals the count.
        int price = buyCount;
        if (price > Player.Instance.cash)
        {
            InterfaceManager.Instance.MessageBox(2055, MsgBoxType.MsgBoxType_RechargeCancel);//元宝不足，购买失败！
            Hide();
            return;
        }

        // The dialog stays open with a waiting notice until OnBuyCompleted receives the reply.
        InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendBuyTigerTallyRpt(buyCount);
	}

    public void OnBuyCompleted(int errcode)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        // A positive error code shows the error and closes without running the callback.
        if (errcode > 0)
        {
            InterfaceManager.Instance.NoticeErrcode(errcode);
            Hide();
            return;
        }

        if (itemBuyCompletedEvent != null)
        {
            itemBuyCompletedEvent(mRecruitType);
        }
        Hide();
    }
}
