/*
 * Shows a short skill announcement banner. showSkill sets the skill name and the general's
 * portrait, mirrors the frame for one orientation, and calls _start. _start shows the UI and runs
 * a coroutine that fades the background sprites in one after another, then hides the banner after
 * 1.3 s. Update rebuilds the four panels' widgets every frame while the banner is shown. Awake
 * saves the frame's original position and registers this UI in InterfaceManager, and Start hides
 * it.
 */
using UnityEngine;
using System.Collections;

public class skillShowUI : BaseUI {
	
	public UILabel _labName;
	public UISprite _sprImage;
	
	public UISprite[] _bgList;
	
	public GameObject _frame;
	
	public UIPanel _bgParent;
	public UIPanel _lineParent;
	public UIPanel _nameParent;
	public UIPanel _imageParent;
	
	/// <summary>
	/// The Man layout restores this saved position; the other layout mirrors its x.
	/// </summary>
	private Vector3 mFramePosition = Vector3.zero;
	
	private GeneralInfo _generalInfo;
	
	public override void Awake() {
		base.Awake ();
		
		mFramePosition = _frame.transform.localPosition;
		InterfaceManager.Instance.skillShow = this;
	}
	
	public override void Start() {
		base.Start();
		
		Hide();
	}
	
	public override void Update ()
	{
		if (isShow() == false)
			return ;
		
		base.Update ();
		
		// Each panel is forced to rebuild its widgets every visible frame, so the alpha tweens are
		// redrawn.
		if (_bgParent != null)
			_bgParent.MarkWidgetsAsChanged();
		
		if (_lineParent != null)
			_lineParent.MarkWidgetsAsChanged();
		
		if (_nameParent != null)
			_nameParent.MarkWidgetsAsChanged();
		
		if (_imageParent != null)
			_imageParent.MarkWidgetsAsChanged();
	}
	
	private IEnumerator Play_UIAnim() {
		StartCoroutine(Show_UIAnim());
		
		// The hide is timed from the start of the fade sequence, not from its end.
		yield return new WaitForSeconds(1.3f);
		
		Hide();
	}
	
	private IEnumerator Show_UIAnim() {
		foreach(UISprite spr in _bgList) {
			spr.alpha = 0;
		}
		
		yield return new WaitForSeconds(0.15f);
		
		int index = 0;
		foreach(UISprite spr in _bgList) {
			float time = 0.2f;
			// The first two sprites fade over 0.2 s; the third and later ones over 0.3 s.
			if (++index > 2)
				time *= 1.5f;
			
			iTween.ColorTo(spr.gameObject, iTween.Hash("color", Color.white, "time", time, "includechildren", false, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.15f);
		}
	}
	
	public void _start() {
		Show();
		
		StartCoroutine(Play_UIAnim());
	}
	
	private int getOrientation(GeneralInfo generalInfo) {
		if (generalInfo.Class == (int) GeneralClass.Class_General ||
			 generalInfo.ID == 10001) {
			return (int) GeneralSex.Man;
		}
		return (int) GeneralSex.Woman;
	}
	
	public void showSkill(GeneralInfo generalInfo, SkillInfo skillInfo) {
		_generalInfo = generalInfo;
		
		int orientation = getOrientation(_generalInfo);
		
		if (_frame != null) {
			if (orientation == (int) GeneralSex.Man) {
				_frame.transform.localPosition = mFramePosition;
				_frame.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				_labName.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				
				Vector3 position = _labName.transform.localPosition;
				position.z = -3f;
				_labName.transform.localPosition = position;
				
				_bgParent.transform.localPosition = new Vector3(0f, 0f, 1f);
				_sprImage.transform.localPosition = new Vector3(0f, 0f, -1f);
			} else {
				Vector3 position = mFramePosition;
				position.x = -position.x;
				_frame.transform.localPosition = position;
				// Rotating 180° about y reverses local z, so the label, background and image z
				// offsets flip sign to keep the same relative depths.
				_frame.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
				_labName.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
				
				Vector3 localPosition = _labName.transform.localPosition;
				localPosition.z = 3f;
				_labName.transform.localPosition = localPosition;
				
				_bgParent.transform.localPosition = new Vector3(0f, 0f, -1f);
				_sprImage.transform.localPosition = new Vector3(0f, 0f, 1f);
			}
				
		}
		
		if (_sprImage != null) {
          GameUtility.Util.setUISpriteImage(_sprImage, generalInfo.HeadIcon2);
		}
		
		if (_labName != null) {
			_labName.text = skillInfo.Name;
		}
		
		_start();
	}
}
