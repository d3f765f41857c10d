/*
 * Shows the player's VIP level, the next level and a progress bar toward it. Refresh fills the bar
 * with current VIP exp divided by the next level's Pay, so 300 of 1000 gives 0.3 and shows 700
 * remaining. At the top level the bar is full, the next-level number repeats the current one, and
 * the remaining label shows a configured string.
 */
using UnityEngine;

public class VIPTopInfo : BaseUI 
{
	public MainUISpriteNum _vipLevelNum;
	public MainUISpriteNum _vipLevelNextNum;
	
	public UIFilledSprite _sprExpSpr;
	public UILabel _labExp;
	public UILabel _labNextLevelExp;
	
	public override void Awake ()
	{
		base.Awake ();
		InterfaceManager.Instance.vipTopInfo = this;
	}	
	
	public override void Start()
	{
		Refresh();
	}
	
	public void Refresh()
	{
		VipInfo userVipInfo = Player.Instance.vip.VIPCusInfo;
		VipInfo nextVipInfo = Player.Instance.vip.Get(userVipInfo.Level + 1);
		
		_vipLevelNum.Text = userVipInfo.Level.ToString();
		
		if(nextVipInfo != null)
		{
			_vipLevelNextNum.Text = (userVipInfo.Level + 1).ToString();
			_sprExpSpr.fillAmount = (float)Player.Instance.vip.VIPCusExp / (float)nextVipInfo.Pay;
			_labExp.text = Player.Instance.vip.VIPCusExp + "/" + nextVipInfo.Pay;
			_labNextLevelExp.text = (nextVipInfo.Pay - Player.Instance.vip.VIPCusExp).ToString();
		}
		else
		{
			_vipLevelNextNum.Text = userVipInfo.Level.ToString();
			_sprExpSpr.fillAmount = 1.0f;
			_labExp.text = Player.Instance.vip.VIPCusExp + "/" + userVipInfo.Pay;
			_labNextLevelExp.text = GameConfig.Instance.GetGloableString(8173);
		}
	}
}
