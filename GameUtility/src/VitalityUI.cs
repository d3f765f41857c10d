/*
 * Activity hub screen: a row of buttons, one per activity, and a draw point that holds the prefab
 * of the selected activity. Awake wires the back button and records the first button's local y as
 * the baseline row height. FirstUpdate opens the activity suggested by ActivityManager, falling
 * back to a default. After that the buttons are refreshed every second: level label and lock
 * overlay, a 10-unit lift for the selected button, and a tip sprite when that activity reports
 * itself open. Selecting a button swaps the loaded prefab after a level check.
 */
using UnityEngine;

public class VitalityUI : BaseUI {
	
	public Transform _drawPoint;

	public GameObject 	_Activity_Recharge_Btn, 	// 首充活动按钮
						_Activity_Menghuo_Btn, 		// 孟获活动按钮
						_Activity_CBP_Btn, 			// CBP活动按钮
						_Activity_Dongzhuo_Btn, 	// 董卓活动按钮
						_Activity_Dates_Btn,		// 关羽活动按钮
						_Activity_Sworn_Btn, 		// 桃园活动按钮
						_Activity_Runaway_Btn,		// 狂暴活动按钮
						_Activity_Consumption,		// 消费狂欢 活动按钮
						_Activity_ChargeReward,   	// 累计充值 活动按钮
						_Activity_Ikkitousen;		// 二伐荡关 活动按钮
	/// <summary>
	/// Set only by ChangeActivity after its checks pass, and read to lift the matching button.
	/// </summary>
	ActivityType mCurrentActivityType;

	/// <summary>
	/// Baseline y for all buttons. A value of 0, which also results when the recharge button is
	/// unassigned, turns off repositioning.
	/// </summary>
	private float mButtonPosY;
	
	public override void Awake() {
		base.Awake();
		InterfaceManager.Instance.commonTopUI.Init(new CommonTopUI.OnBtnBackClickDlg(Dlg_Back),"activity");
		
		if(_Activity_Recharge_Btn != null) {
			mButtonPosY = _Activity_Recharge_Btn.transform.localPosition.y;
		}
	}
	
	public override void FirstUpdate() {
		base.FirstUpdate();
		
		ActivityType at = ActivityManager.Instance.checkActivityType();
		// With this fallback to the sworn activity, ChangeActivity runs on every first update.
		if(at == ActivityType.Activity_Null) {
			at = ActivityType.Activity_Sworn;
		}
		if(at != ActivityType.Activity_Null) {
			ChangeActivity(at);
		}
		
		updateActivityButtons();
	}
	
	/// <summary>
	/// Accumulates frame time; on reaching one second it resets to zero and the buttons are
	/// refreshed, so a leftover such as 0.02 s is dropped.
	/// </summary>
	private float mUpdateActivityButtonsTime = 0.0f;
	public override void Update() {
		base.Update();
		mUpdateActivityButtonsTime += Time.deltaTime;
		if(mUpdateActivityButtonsTime >= 1.0f) {
			mUpdateActivityButtonsTime = 0.0f;
			updateActivityButtons();
		}
	}
	
	public void updateActivityButtons() {
		if(_Activity_Recharge_Btn != null) {
			updateActivityButton(_Activity_Recharge_Btn,ActivityType.Activity_FirstCharge);
		}
		if(_Activity_Menghuo_Btn != null) {
			updateActivityButton(_Activity_Menghuo_Btn,ActivityType.Activity_Menghuo);
		}
		if(_Activity_CBP_Btn != null) {
			updateActivityButton(_Activity_CBP_Btn,ActivityType.Activity_CBP);
		}
		if(_Activity_Dongzhuo_Btn != null) {
			updateActivityButton(_Activity_Dongzhuo_Btn,ActivityType.Activity_Dongzhuo);
		}
		if(_Activity_Dates_Btn != null) {
			updateActivityButton(_Activity_Dates_Btn,ActivityType.Activity_Dates);
		}
		if(_Activity_Sworn_Btn != null) {
			updateActivityButton(_Activity_Sworn_Btn,ActivityType.Activity_Sworn);
		}
		if(_Activity_Runaway_Btn != null) {
			updateActivityButton(_Activity_Runaway_Btn,ActivityType.Activity_Runaway);
		}
		if(_Activity_Consumption != null) {
			updateActivityButton(_Activity_Consumption, ActivityType.Activity_Consumption);
		}
		if(_Activity_ChargeReward != null) {
			updateActivityButton(_Activity_ChargeReward, ActivityType.Activity_ChargeReward);
		}
		if(_Activity_Ikkitousen != null) {
			updateActivityButton(_Activity_Ikkitousen, ActivityType.Activity_Ikkitousen);
		}
	}
	
	private void updateActivityButton(GameObject button, ActivityType activityType) {
		if(button == null) {
			return;
		}
		
		// The label's parent acts as a lock overlay showing the required level. It is hidden when
		// checkActivityLevel returns true, the same test ChangeActivity uses to allow entry.
		int activityLevel = ActivityManager.Instance.getActivityLevel(activityType);
		bool activityLockState = ActivityManager.Instance.checkActivityLevel(activityType);
		
		UILabel label = button.GetComponentInChildren<UILabel>();
		if(label != null) {
			label.text = activityLevel.ToString();
			label.transform.parent.gameObject.SetActiveRecursively(!activityLockState);
		}
		
		// Each refresh resets every button to the baseline, so the old selection drops back; with
		// a baseline of -200 the selected button sits at -190.
		if(mButtonPosY != 0.0f) {
			Vector3 pos = button.transform.localPosition;
			pos.y = mButtonPosY;
			if(mCurrentActivityType == activityType) {
				pos.y += 10.0f;
			}
			button.transform.localPosition = pos;
		}
		
		// Activity types with no case here, such as Activity_Consumption, never show the tip
		// sprite.
		bool isShow = false;
		switch(activityType) {
		case ActivityType.Activity_CBP:
			isShow = ActivityManager.Instance.CheckActivityOpen_CBP();
			break;
		case ActivityType.Activity_ChargeReward:
			isShow = ActivityManager.Instance.CheckActivityOpen_TotalCharge();
			break;
		case ActivityType.Activity_Dates:
			isShow = ActivityManager.Instance.CheckActivityOpen_Guanyu();
			break;
		case ActivityType.Activity_Dongzhuo:
			isShow = ActivityManager.Instance.CheckActivityOpen_Dongzhuo();
			break;
		case ActivityType.Activity_FirstCharge:
			isShow = ActivityManager.Instance.CheckActivityOpen_FirstCharge();
			break;
		case ActivityType.Activity_Menghuo:
			isShow = ActivityManager.Instance.CheckActivityOpen_Menghuo();
			break;
		case ActivityType.Activity_Runaway:
			isShow = ActivityManager.Instance.CheckActivityOpen_Runaway();
			break;
		case ActivityType.Activity_Sworn:
			isShow = ActivityManager.Instance.CheckActivityOpen_Taoyuan();
			break;
		case ActivityType.Activity_Ikkitousen:
			isShow = ActivityManager.Instance.CheckActivityOpen_Ikkitousen();
			break;
		default:
			isShow = false;
			break;
		}
		// GetTipSpr returns null when a button has no child sprite named TipSpr, so each button is
		// expected to contain one.
		GetTipSpr(button.transform).enabled = isShow;
	}
	
	public void OnClick_SelectMode(GameObject obj) {
		// The button's GameObject name is mapped to an activity type, and unknown names are
		// ignored.
		ActivityType activityType = ActivityManager.Instance.getActivityType(obj.name);
		if(activityType == ActivityType.Activity_Null) {
			return;
		}
		InterfaceManager.Instance.HideNoticeMessage();
		ChangeActivity(activityType);
		updateActivityButtons();
	}
	
	public void ChangeActivity(ActivityType activityType) {
		// A locked activity shows message 4301 and leaves the current selection and the loaded
		// prefab unchanged.
		if(!ActivityManager.Instance.checkActivityLevel(activityType)) {
			InterfaceManager.Instance.NoticeMessage(4301);
			return;
		}
		// The enum's string value names the prefab under UIPerfab/Vitality; an empty value stops
		// here, before the selection changes.
		string name = StringEnum.GetStringValue(activityType);
		if(name == string.Empty) {
			return;
		}
		
		mCurrentActivityType = activityType;
		LoadActivity(name);
	}
	
	private void LoadActivity(string activityName) {
		// Unity's Destroy takes effect at the end of the frame, so the old children and the new
		// prefab coexist briefly under the draw point.
		foreach(Transform child in _drawPoint) {
			Destroy(child.gameObject);
		}
		
		GameObject obj = Instantiate(ResourceManager.Load("UIPerfab/Vitality/" + activityName), Vector3.zero, Quaternion.identity) as GameObject;
		Transform t = obj.transform;
		// The transform is parented first, so the zero position and unit scale that follow are
		// local to the draw point.
		t.parent = _drawPoint;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
	}
	
	public void Dlg_Back() {
		SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
	}
	
	public UISprite GetTipSpr(Transform tran)
	{
		// Searches the button's whole hierarchy and returns the first sprite named TipSpr.
		UISprite[] uiList = tran.GetComponentsInChildren<UISprite>();
		foreach(UISprite ui in uiList)
		{
			if(ui.transform.name == "TipSpr")
			{
				return ui;
			}
		}
		 return null;
	}

}
