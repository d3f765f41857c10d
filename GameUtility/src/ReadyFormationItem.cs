/*
 * Shows the icon of one formation at half its base scale and, when formation restriction holds
 * between it and a second formation, a red or green note. setFormation stores the pair, and
 * updateInfo draws nothing unless both formations and their config entries exist.
 */
using UnityEngine;

public class ReadyFormationItem : MonoBehaviour 
{
	public UISprite	_Image;
	public UILabel _labText;
	public GameObject _textParent;

	public formation_info 	_formation = null;
	public formation_info 	_formation2 = null;

	private Vector3? _imageBaseScale;

	public void Awake()
	{
	}

	public void setFormation(formation_info formation, formation_info formation2)
	{
		_formation = formation;
		_formation2 = formation2;
	}

	public void updateInfo()
	{
		updateGeneralAttr ();
	}

	private void updateGeneralAttr()
	{
		if (_formation == null || _formation2 == null)
			return;
		FormationInfo curFormationInfo = GameConfig.Instance.GetFormationInfo(_formation.id);
		FormationInfo curFormationInfo2 = GameConfig.Instance.GetFormationInfo(_formation2.id);
		if (curFormationInfo == null || curFormationInfo2 == null)
			return;
		if (_Image != null) {
			GameUtility.Util.setUISpriteImage (_Image, curFormationInfo.Icon);
			// The base scale is cached in _imageBaseScale through the ref argument, and the icon
			// is then halved in x and y.
			Vector3 scale = GameUtility.Util.getIconBaseScale(_Image, ref _imageBaseScale);
			scale.x *= 0.5f;
			scale.y *= 0.5f;
			_Image.gameObject.transform.localScale = scale;
		}

		// The note stays hidden when neither formation restricts the other or when there is no
		// label.
		_textParent.SetActiveRecursively (false);
		if (_labText != null) {
			_labText.text = string.Empty;
			string strInfo = "";
			strInfo = GameConfig.Instance.GetGloableString (3050);
			// The [rrggbb] and [-] tags are NGUI colour markup: red when the first formation
			// restricts the second, green for the reverse.
			strInfo = "[ff0000]" + strInfo + "[-]";
			string strInfo2 = "";
			strInfo2 = GameConfig.Instance.GetGloableString (3052);
			strInfo2 = "[00ff00]" + strInfo2 + "[-]";
			if (GameConfig.Instance.isFormationRestriction (curFormationInfo, curFormationInfo2)) {
				_labText.text = strInfo;
				_textParent.SetActiveRecursively (true);
			} else if (GameConfig.Instance.isFormationRestriction (curFormationInfo2, curFormationInfo)) {
				_labText.text = strInfo2;
				_textParent.SetActiveRecursively (true);
			}
		}
	}
}
