/*
 * Keeps the top bar's money, crystal, cash and hufu labels and its title sprite in step with the
 * player's formatted values. It passes back-button clicks to a delegate supplied by the caller.
 * Awake stores the instance in InterfaceManager so other screens can call Refresh after values
 * change. Init and SetTitle both set the title sprite and refresh the labels.
 */
using UnityEngine;

/// <summary>
/// 顶上的资源信息, 和操作
/// </summary>
public class CommonTopUI : BaseUI
{
    public UILabel _labMoney;
    public UILabel _labCrystal;
    public UILabel _labIngot;
    public UILabel _labToken;
    public UISprite _sprTitle;
    /// <summary>
    /// Stays null until Init is called, and until then the back button does nothing.
    /// </summary>
    OnBtnBackClickDlg _callBack;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.commonTopUI = this;
        Refresh();
    }

    public void Refresh()
    {
        // Each label is optional, so a screen can leave out any currency it does not show.
        if (_labMoney != null)
			_labMoney.text = Player.Instance.formatMoney;
        if (_labCrystal != null)
			_labCrystal.text = Player.Instance.formatCrystal;
        if (_labIngot != null)
			_labIngot.text = Player.Instance.formatCash;
        if (_labToken != null)
			_labToken.text = Player.Instance.formatHufu;
    }

    public void Init(OnBtnBackClickDlg callBack, string title)
    {
        _callBack = callBack;
        GameUtility.Util.setUISpriteImage(_sprTitle, title);
        Refresh();
    }

    /// <summary>
    ///  设置标题
    /// </summary>
    /// <param name="title"></param>
    public void SetTitle(string title) 
    {
        GameUtility.Util.setUISpriteImage(_sprTitle, title);
        Refresh();
    }

    public delegate void OnBtnBackClickDlg();

    public void OnClick_Back()
    {
        if (_callBack != null)
        {
            _callBack();
        }
    }

	public void OnClick_AddIngot()
	{
		// The add-ingot button leaves for the pay scene.
		SceneManager.Instance.LoadScene (SceneDefine.Scene_Pay);
	}

    /// <summary>
    /// Strings meant for the title argument of Init and SetTitle.
    /// </summary>
    public class TopTitle
    {
        public const string Lieutenant = "fujiang";
        public const string Challenge = "tiaozhan";
        public const string Upgrade = "wujiangshengji";
        public const string RisingStar = "wujiangshengxin";
        public const string Recruit = "wujiangchouka";
        public const string Compose = "cangshuge";
        public const string Sell = "wujiangfenjie";
        public const string Taiwan = "dianjiangtai";
        public const string Majestic = "qunyinghui";
        public const string Soldiers = "shibingpeizhi";
        public const string Skill = "wujiangjineng";
        public const string Formation = "wujiangzhenxing";
        public const string Equipment = "wujiangzhuangbei";
        public const string FiefRevenge = "fiefrevenge";
        public const string FiefSnatch = "fiefsnatch";
        public const string FragmentsContention = "fragmentscontention";
        public const string Manor = "manor";
        public const string Activity = "activity";
        public const string Recharge = "recharge";
        public const string Friend = "friend";
        public const string Shop = "shop";
        public const string FB = "zi-fuben";
        public const string Ladder = "yanwuchang";
        public const string ChengJiou = "chengjiou";
    }
};
