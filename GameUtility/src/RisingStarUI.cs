/*
 * Screen controller for raising a general's stars. It wires the general list to a left-hand
 * general frame and the RisingStarStart panel, sends the sacrifice-based star request, and on
 * success swaps the right side to the RisingStarFuseCard panel. SelectGeneral is the list's
 * selection callback and initializes both panels again. FushCard stores the main id and turns the
 * sacrifice ids into PlayerGeneral objects before sending, so the fuse panel gets objects captured
 * before the request. ShowRisingStarStart reverses the swap, and Update keeps the shared top bar
 * hidden exactly while the fuse panel is active.
 */
using UnityEngine;
using GameUtility;

public class RisingStarUI : BaseUI {
	public GeneralFrame			_generalFramMono;	// 突破界面左边的武将头像        
	public RisingStarStart 		_starStart;			// 突破界面右边的星星层
	public RisingStarFuseCard	_fushCard;			// 突破界面右边的融卡开始界面
	public GeneralListControlUI	_generalListControl;
	
	public GameObject			_uiTweenLeft;
	public GameObject			_uiTweenRight;
	public GameObject			_uiTweenGeneralList;

	/// <summary>
	/// The sacrifice id array from the last FushCard call, stored by reference rather than copied.
	/// </summary>
	private uint[] 			_oblBak;
	private PlayerGeneral[] _oblBakGeneral;
	/// <summary>
	/// Main general id of the last request, read when the reply arrives.
	/// </summary>
	private uint 			_main;
	
	public override void Awake() {
		base.Awake();
		
		InterfaceManager.Instance.risingStarUI = this;
	}
	
	public void ReRegTopUI(){
		InterfaceManager.Instance.commonTopUI.Init(Dlg_Back,"wujiangshengxin");
	}
	
	public override void Start () {
		base.Start();
		ReRegTopUI();
		
		if (null != _generalListControl)
		{
			_generalListControl.selectGeneralEvent = SelectGeneral;
			_generalListControl._start();
			
			// A uid above 0, saved by Dlg_Back or OnPoint before leaving, selects that general
			// again on return.
			uint uid = CheckManager.Instance.checkGeneralListControlUID();
			if (uid > 0) {
				_generalListControl.selectGeneral(uid, true);
			}
		}
		
		// 设置UI动画
		TweenPosition tween = _uiTweenLeft.GetComponent<TweenPosition>();
		if (null != tween)
		{
			// Each of the three tweens is sampled at its start and disabled, then UIMoveIn
			// animates the object to tween.to using that tween's own duration and delay.
			tween.Sample(0, false);
			tween.Reset();
			tween.enabled = false;
			this.UIMoveIn(tween.gameObject, tween.to, tween.duration, tween.delay);
		}
		
		tween = _uiTweenRight.GetComponent<TweenPosition>();
		if (null != tween)
		{
			tween.Sample(0, false);
			tween.Reset();
			tween.enabled = false;
			this.UIMoveIn(tween.gameObject, tween.to, tween.duration, tween.delay);
		}
		
		tween = _uiTweenGeneralList.GetComponent<TweenPosition>();
		if (null != tween)
		{
			tween.Sample(0, false);
			tween.Reset();
			tween.enabled = false;
			this.UIMoveIn(tween.gameObject, tween.to, tween.duration, tween.delay);
		}
	}
	
	public void Update(){
		if(InterfaceManager.Instance.commonTopUI != null){
			// The active state is checked first, so SetActiveRecursively runs only when the top
			// bar's state has to change, not every frame.
			if(_fushCard != null && _fushCard.gameObject.active){
				if(InterfaceManager.Instance.commonTopUI.gameObject.active){
					InterfaceManager.Instance.commonTopUI.gameObject.SetActiveRecursively(false);
				}
			}else{
				if(!InterfaceManager.Instance.commonTopUI.gameObject.active){
					InterfaceManager.Instance.commonTopUI.gameObject.SetActiveRecursively(true);
				}
			}
		}
	}
	
	public void Dlg_Back(){
		// Back is ignored while the fuse panel is showing.
		if(_fushCard != null && _fushCard.gameObject.active){
			return;
		}
		// The selected general is remembered only when there is a return scene.
		if(SceneManager.Instance.returnSceneID > 0 && _generalFramMono != null)
		{
			CheckManager.Instance.setGeneralListControlUID(_generalFramMono.uid);
		}
		
		SceneManager.Instance.ReturnScene(SceneDefine.Scene_Info);
	}
	
	
	public void OnShop() {
		SceneManager.Instance.LoadScene(SceneDefine.Scene_CashShop);
	}
	
	public void SelectGeneral(PlayerGeneral playerGeneral)
	{
		_generalFramMono.Show(playerGeneral.uid);
		_starStart.Init(playerGeneral.uid);	// for 开始面板，更新界面信息。
		
	}
	
	public void FushCard(uint main, uint[] obl)		// 点击进行突破操作
	{	
		// Only a general below 5 stars is sent; otherwise a notice is shown and nothing is stored.
		if(Player.Instance.getGeneral(main).star < 5)	// not full level
		{
			_main = main;
			_oblBak = obl;
			
			_oblBakGeneral = new PlayerGeneral[_oblBak.Length];
			// The send below indexes 0 to 2, so obl must hold at least three ids.
			for(int i=0; i<_oblBak.Length; i++) 
				_oblBakGeneral[i] = Player.Instance.getGeneral(_oblBak[i]);// 将卡牌uid转化为对象备份，防止信息丢失
			
			// 发送协议
			NetMsg.SendGeneralAddStarRpt((int)_main, (int)_oblBak[0], (int)_oblBak[1], (int)_oblBak[2]);
		}
		else InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8091));
	}
	
	/// <summary>
	/// On success the start panel and general frame are hidden, and the fuse panel is initialized
	/// from the saved main id and the general objects.
	/// </summary>
	public void OnRecvGeneralAddStarNtf(int Errcode, int generalUID)		// 提升星级
	{
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		
		_starStart.gameObject.SetActiveRecursively(false);
		_generalFramMono.gameObject.SetActiveRecursively(false);
		_fushCard.Init(_main,_oblBakGeneral);
		
		_fushCard.gameObject.SetActiveRecursively(true);
		
		// Snaps the general list hidden at once while the fuse panel runs.
		showGeneralListFrame(false, true);
	}
	
	public void ShowRisingStarStart()
	{
		// Both panels are reloaded before they are shown, and the list is refreshed around the
		// frame's current general.
		_generalFramMono.ReLoad();
		_starStart.ReLoad();
		
		_fushCard.gameObject.SetActiveRecursively(false);
		_starStart.gameObject.SetActiveRecursively(true);
		_generalFramMono.gameObject.SetActiveRecursively(true);
		
		showGeneralListFrame(true, true);
		_generalListControl.updateList(true, _generalFramMono.general);
	}
	
	public void OnPoint() {
		if(_generalFramMono != null)
		{
			CheckManager.Instance.setGeneralListControlUID(_generalFramMono.uid);
		}
		
		SceneManager.Instance.returnSceneID = 0;
		// returnSceneID is first reset to 0 and then set to the current scene unless the previous
		// scene ID is 3.
		if(SceneManager.Instance.prevSceneID != 3)
		{
			SceneManager.Instance.returnSceneID = SceneManager.Instance.sceneID;
		}
		SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
	}
	
	public void showGeneralListFrame(bool bVisible, bool immediate)
	{
		if(_uiTweenGeneralList == null)	return;
		
		// 设置UI动画
		TweenPosition tween = _uiTweenGeneralList.GetComponent<TweenPosition>();
		if (null != tween)
		{
			// Immediate mode jumps to the tween's end (1) or start (0); otherwise the tween is
			// reset and played forward to show or backward to hide.
			if(immediate)
			{
				if(bVisible)
					tween.Sample(1, true);
				else
					tween.Sample(0, true);
			}
			else
			{
				tween.Reset();
				tween.Play(bVisible);
			}
		}
	}
}
