/*
 * Drives the panel where a chosen general's star level is raised, either by filling three
 * sacrifice slots with other cards or by paying directly. Init loads the general by id, sets the
 * card frame and star sprites, and empties the three slots. DlgChooseCard fills slots from the
 * chooser panel, and the rising button is enabled only once all three slots are non-zero and the
 * star is below 5. Fuse hands the slot ids to RisingStarUI.FushCard. FuseWithMoney sends a quick
 * request, and its reply plays a 1.5 second effect before the start panel held by RisingStarUI is
 * reloaded.
 */
using UnityEngine;
using System.Collections;
using GameUtility;

public class RisingStarStart : MonoBehaviour {
	public UISprite			_sprStar;					// 武将卡牌星级
	public UISprite 		_sprCard;					// 武将卡牌图片
	public GameObject 		_objTipStar;				// 突破星级界面
	public GameObject 		_objTipFull;				// 满级界面
	public GameObject[]		_btnList;					// 按钮列表
	public GeneralFrame[]	_generalList;				// 卡牌列表
	public RisingStarUI		_risingStarUI;
	public GameObject		_effectWithRisingStarMoney;	// 用现金升星：相关组件列表
	public GameObject 		_chooseGeneralFrame;		// 选择卡牌面板
	public UIButton 		_btnRising;					// 突破按钮
	
	private uint 				_id;
	/// <summary>
	/// One general id per sacrifice slot, with the index matching _btnList and _generalList; 0
	/// marks an empty slot.
	/// </summary>
	private uint[] 				_oblation = new uint[3];
	private PlayerGeneral 		_general = null;
	////////////////////////////////////////////////////////
	private UISpriteAnimation 	sprAniFX01 = null;
	private UISpriteAnimation 	sprAniFX02 = null;
	private UISprite 			sprFX01 = null;
	private UISprite 			sprFX02 = null;
	/// <summary>
	/// True from playUpgradeAni until stopUpgradeAni; checkAniState reads it.
	/// </summary>
	private bool				isPlayUpgradeAni = false;
	/// <summary>
	/// Box collider on the parent of the first effect sprite, enabled only while the effect plays.
	/// </summary>
	private BoxCollider			maskCollider;
	////////////////////////////////////////////////////////
	
	public void Awake() {
		// The effect references are looked up here, before any upgrade reply can arrive, because
		// playUpgradeAni and stopUpgradeAni use them without null checks.
		initializeUIFX();
		
		InterfaceManager.Instance.risingStarStart = this;
	}
	
	public void ReLoad() {
		Init(_id);
	}

	public void Init(uint id) {
		_id = id;
		// Everything below dereferences _general directly, so getGeneral must return a general for
		// this id.
		_general = Player.Instance.getGeneral(_id);
		// Each rank from 2 to 6 picks its own configured sprite name for the card frame; rank 1
		// and any unlisted rank share the last one.
		switch(_general.generalInfo.Rank)
		{
		case 6:
			Sprite(_sprCard,GameConfig.Instance.GetGloableString(8084));
			break;
		case 4:
			Sprite(_sprCard,GameConfig.Instance.GetGloableString(8085));
			break;
		case 5:
			Sprite(_sprCard,GameConfig.Instance.GetGloableString(8086));
			break;
		case 2:
			Sprite(_sprCard,GameConfig.Instance.GetGloableString(8087));
			break;
		case 3:
			Sprite(_sprCard,GameConfig.Instance.GetGloableString(8088));
			break;	
		case 1:
		default:
			Sprite(_sprCard,GameConfig.Instance.GetGloableString(8089));
			break;
		}
		int starnum = _general.getAttr((uint)GOBAttrType.Type_star);
		Sprite(_sprStar,starnum.ToString());
		foreach(GameObject btn in _btnList){
			btn.SetActiveRecursively(true);
		}
		// A fresh zeroed array drops earlier picks, and the button stays disabled until
		// DlgChooseCard fills all three slots again.
		_oblation = new uint[3];
		
		_btnRising.isEnabled = false;
		
		// Undoes the disabling that DlgChooseCard applies to filled slots, so each slot can be
		// clicked again.
		_btnList[0].GetComponent<UIPanel>().enabled = true;
		_btnList[0].collider.enabled = true;
		
		_btnList[1].GetComponent<UIPanel>().enabled = true;
		_btnList[1].collider.enabled = true;
		
		_btnList[2].GetComponent<UIPanel>().enabled = true;
		_btnList[2].collider.enabled = true;
		
		_chooseGeneralFrame.SetActiveRecursively(false);
		ShowAll();
	}

	
	public void ShowAll(){
		gameObject.SetActiveRecursively(true);
		
		// A star of 5 or more swaps the breakthrough tip for the full tip; before any Init,
		// _general is null and the breakthrough tip shows.
		if(_general != null && _general.star >=5){		// 满级
			_objTipStar.SetActiveRecursively(false);
			_objTipFull.SetActiveRecursively(true);
		}else{
			_objTipStar.SetActiveRecursively(true);
			_objTipFull.SetActiveRecursively(false);
		}
	}
	
	public void Fuse(){
		// Does nothing unless every slot is filled; for example, {12, 0, 7} returns at the second
		// slot.
		foreach(uint t in _oblation)
			if(t == 0)return;
		_risingStarUI.FushCard(_id,_oblation);
	}
	
	public void FuseWithMoney(){
		// The waiting notice stays up until OnRecvGeneralAddStarNtf calls EndNoticeWaiting.
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendGeneralQuickAddStarRpt((int)_id);
	}
	
	public void OnRecvGeneralAddStarNtf(int Errcode, int generalUID)		// 提升星级
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		// On error only the code is shown: no effect plays and the panel is not reloaded.
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		
		playUpgradeAni();		// first to play ani.
		StartCoroutine(StartWaiting());	// pass 1.5s second to stop ani & update.

	}
	
	public IEnumerator StartWaiting()
	{
		// After the wait, stopUpgradeAni hides the effect and then runs delayToUpdateInfo.
		yield return new WaitForSeconds(1.5f);	// 1.5秒动画效果。
		stopUpgradeAni();
	}
	
	void delayToUpdateInfo()
	{
		// ReLoad clears the slots and the button; SelectGeneral then refreshes the left-hand
		// general frame and runs Init on the start panel again.
		_risingStarUI._starStart.ReLoad();
		_risingStarUI.SelectGeneral(_general);

		InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8090));
		
		// Reports the generalStar_end wait step to the tutorial.
		TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.generalStar_end);
	}
	
	/////////////////////////////////// UISpriteAnimation /////////////////////////////////
	void initializeUIFX()
	{
		UISpriteAnimation[] animations = _effectWithRisingStarMoney.GetComponentsInChildren<UISpriteAnimation>();
		
		foreach(UISpriteAnimation sa in animations)
		{
			// Animations are matched by GameObject name, and any other animation under the effect
			// root is ignored; both sprites start disabled, so nothing shows until playUpgradeAni.
			if(sa.name == "spr_fx_general_upgrade01")
			{
				this.sprAniFX01 = sa;
				this.sprFX01 = sa.GetComponent<UISprite>();
				this.sprFX01.enabled = false;
				this.maskCollider = sa.transform.parent.GetComponent<BoxCollider>();
				this.maskCollider.enabled = false;
			}
			else if(sa.name == "spr_fx_general_upgrade02")
			{
				this.sprAniFX02 = sa;
				this.sprFX02 = sa.GetComponent<UISprite>();
				this.sprFX02.enabled = false;
			}
		}
	}
	
	void playUpgradeAni()
	{
		this.maskCollider.enabled = true;
		this.sprFX01.enabled = true;;
		this.sprFX02.enabled = true;;
		
		// Reset restarts both animations from their first frame on every upgrade.
		this.sprAniFX01.Reset();
		this.sprAniFX02.Reset();
		
		this.isPlayUpgradeAni = true;
	}
	
	void stopUpgradeAni()
	{
		this.sprFX01.enabled = false;
		this.sprFX02.enabled = false;
		
		this.maskCollider.enabled = false;
		
		delayToUpdateInfo();

		this.isPlayUpgradeAni = false;
	}
	
	void checkAniState()
	{
		// Acts only while the flag is set, and the end of the effect is judged by the first
		// animation alone.
		if(this.isPlayUpgradeAni)
		{
			if(!this.sprAniFX01.isPlaying)
			{
				stopUpgradeAni();
			}
		}
	}
	/////////////////////////////////// UISpriteAnimation /////////////////////////////////
	
	public void ChooseGeneralOnClick() {
		// Hides this panel while the chooser is shown. The chooser receives the main id, rank,
		// star, the live slot array and DlgChooseCard as its callback.
		gameObject.SetActiveRecursively(false);
		_chooseGeneralFrame.GetComponent<RisingStarChooseGeneral>().Show(_id,_general.generalInfo.Rank,_general.getAttr((uint)GOBAttrType.Type_star),_oblation,DlgChooseCard);
	}
	
	/// <summary>
	/// A null id means the chooser was closed without picking, so the panel is only shown again.
	/// Otherwise id needs at least three entries, and a zero entry leaves that slot unchanged. For
	/// example, slots {5, 0, 0} and id {0, 9, 4} give {5, 9, 4}, and the button is enabled if the
	/// star is below 5.
	/// </summary>
	public void DlgChooseCard(uint[] id){
		// Puts this screen's back handler and title back on the shared top bar.
		_risingStarUI.ReRegTopUI();
		
		if(id == null){
			ShowAll();
		}else{
			for(int i=0;i<_oblation.Length;i++){
				if(id[i] != 0){
					_oblation[i] = id[i];
					_generalList[i].Show(id[i]);
					// A filled slot loses its collider and panel, so it can't be picked again
					// until its ClearGeneralOnClick handler runs.
					_btnList[i].collider.enabled = false;
					_btnList[i].GetComponent<UIPanel>().enabled = false;
				}
			}
			ShowAll();
			foreach(uint t in _oblation)
				if(t == 0){
					return ;
				}
			
			if (_general.star >= 5)
				_btnRising.isEnabled = false;
			else
				_btnRising.isEnabled = true;
		}
	}
	
	/// <summary>
	/// Each of the three clear handlers resets one slot index (0, 1 or 2); any clear disables the
	/// rising button because a slot is now empty.
	/// </summary>
	public void ClearGeneralOnClick_1() {
		_oblation[0]=0;
		_btnList[0].GetComponent<UIPanel>().enabled = true;
		_btnList[0].collider.enabled = true;
		_btnRising.isEnabled = false;
	}
	
	public void ClearGeneralOnClick_2() {
		_oblation[1]=0;
		_btnList[1].GetComponent<UIPanel>().enabled = true;
		_btnList[1].collider.enabled = true;
		_btnRising.isEnabled = false;
	}
	
	public void ClearGeneralOnClick_3() {
		_oblation[2]=0;
		_btnList[2].GetComponent<UIPanel>().enabled = true;
		_btnList[2].collider.enabled = true;
		_btnRising.isEnabled = false;
	}
	
	public void Sprite(UISprite spr,string name){
		spr.spriteName = name;
		// Scales the sprite to the outer pixel size of the newly named sprite, which must resolve
		// for spr.sprite to be usable.
		spr.gameObject.transform.localScale = new Vector3(spr.sprite.outer.width,spr.sprite.outer.height,1);
	}
}
