/*
 * Drives one level button on a regional map. Init shows the name and earned stars and starts the
 * idle effects. SelectLevel plays a building animation and, after a delay, opens the level detail
 * panel. The static canClick is shared with the other level buttons and the boss entry and is
 * cleared on a tap. It is set again by Init, by a failed level check, by the detail panel's
 * buttons, or aniTime after the tap.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MapSelectLevelUI : MonoBehaviour {
	// Use this for initialization
	public void Init(int level) {
		_levelID = level;
		_info = GameConfig.Instance.GetRegionalMapInfo (_levelID);
		if (_info == null) {
			GameObject.Destroy(gameObject);
			return;
		}

		if (!Player.Instance.isUnlockRegionalMap(_levelID)) {
			GameObject.Destroy(gameObject);
		}

		_labName.text = _info.Name;
		if (_levelStarPanel != null) {
			int starNum = Player.Instance.getRegionialMapStar (_levelID);
			// With no stars, every star child is hidden. Otherwise children named up to starNum
			// turn white and the rest take _disStar, so 2 stars light "1" and "2" and dim "3".
			foreach (Transform child in _levelStarPanel) {
				if (starNum <= 0)
					child.gameObject.SetActiveRecursively (false);
				else if (int.Parse (child.name) <= starNum)
					child.GetComponent<UISprite> ().color = new Color(1.0f, 1.0f, 1.0f);
				else
					child.GetComponent<UISprite> ().color = _disStar;
			}
		}

		initializeUIFX ();
		// The notice pulse plays only for levels that are unlocked but not yet completed.
		if (Player.Instance.isUnlockRegionalMap (_levelID) && !Player.Instance.isCompletedRegionialMap(_levelID)) {
			playNoticeAni (true);
		}
		canClick = true;
	}

	public void SelectLevel() {
		if (canClick == true) {
			canClick = false;
			//测试按钮 开始
			Transform ctrl;
			ctrl = this.transform.parent.parent.parent;
			int pp = 0;
			// The animation index is digits six and seven of the id minus one, so "04" gives
			// Animation3. "00" gives -1, which becomes 9.
			pp = System.Convert.ToInt32(_levelID.ToString().Substring(5, 2)) - 1;
			if (pp < 0)
				pp = System.Math.Abs(pp) + 8;
			Animation[] anims = ctrl.GetComponentsInChildren<Animation>();
			foreach(Animation anim in anims)
			{
				if( anim.name == "Animation" + pp)
				{
					anim.Play("Building_Scale");
					break;
				}
			}
			//测试按钮 结束

			if (_info.RequiredLv > Player.Instance.level) {
				canClick = true;
				string tip = GameConfig.Instance.GetGloableString(1041);//等级需求: {0}
				InterfaceManager.Instance.NoticeMessage(string.Format(tip, _info.RequiredLv));
			}
			else {
				StartCoroutine(delayToCreateUI(0.8f));
			}
			if (isPlayNotice) {
				playNoticeAni (false);
			}
		}
	}

	private IEnumerator delayToCreateUI(float delay)
	{
		yield return new WaitForSeconds(delay);
		GameObject ui = null;
		ui = Instantiate((GameObject)ResourceManager.Load("UIPerfab/Map/Level/LevelDetail/LevelDetailUI")) as GameObject;
		ui.transform.parent = this.transform.parent;
		ui.transform.position = new Vector3 (0, 0, 0);
		ui.transform.localRotation = Quaternion.Euler (new Vector3(0, 0, 0));
		ui.transform.localScale = new Vector3 (1, 1, 1);
		ui.transform.SendMessage ("Init", _levelID);

		// Clicks stay blocked until aniTime after the tap: with a delay of 0.8 that is 0.5 s more,
		// 1.3 s in all.
		if (aniTime - delay > 0) {
			yield return new WaitForSeconds(aniTime - delay);
			canClick = true;
		}
		else
		{
			canClick = true;
		}
	}

	public static bool canClick = true;
	public UILabel _labName;
	//关卡界面,可选择的宝箱和钻石对象
	public Transform _drawPoint;
	/// <summary>
	/// Colour for unearned stars: grey at 85/255 per channel.
	/// </summary>
	public Color _disStar = new Color (85.0f/255.0f,85.0f/255.0f,85.0f/255.0f);
	private int _levelID;
	private RegionalMapInfo _info;

	public Transform _levelStarPanel;

	private readonly float aniTime = 1.3f;

	#region UI FX
	// 动画的引用变量
	private Animation aniFrame;	//光圈
	private Animation aniStar;	//星星
	private Animation aniBuilding;	//选择建筑
	// 动效的引用变量
	private TweenScale tweenScaStar;
	private TweenScale tweenSca;	//建筑的放大
	private bool isPlayNotice;
	private void initializeUIFX()
	{
		tweenSca = GetComponent<TweenScale> ();

		// 初始化光圈的放大缩小
		aniFrame = GetComponent<Transform> ().FindChild ("Frame").GetComponent<Animation> ();
		if (aniFrame != null)
		{
			aniFrame["frame_rotate"].wrapMode = WrapMode.Loop;
			aniFrame.Play("frame_rotate");
		}
		
		// 初始化星星的放大缩小
		aniStar = GetComponent<Transform> ().FindChild ("Star").GetComponent<Animation> ();
		if (aniStar != null)
		{
			tweenScaStar = aniStar.GetComponentInChildren<TweenScale>();
		}
		
		// 定时播放星星的动效
		this.InvokeRepeating ("playStarAni", 5.0f, 10.0f);
	}
	
	private void playStarAni()
	{
		aniStar.Play("star_rotate");
		tweenScaStar.Play (true);
		tweenScaStar.Reset ();
	}

	private void playNoticeAni(bool isPlay) {
		isPlayNotice = isPlay;
		tweenSca.enabled = isPlay;
		if (!isPlay) {
			// Disabling the tween leaves the scale where it stopped, so it is set back to one.
			tweenSca.transform.localScale = Vector3.one;
		}
	}
	#endregion
}
