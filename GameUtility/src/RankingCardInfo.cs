/*
 * Fills one ranking row from a TableActivityBaozou record. The role name goes through
 * GetUTF8String, the two values get configured string prefixes, and the rank i is drawn as sprite
 * digits.
 */
using UnityEngine;

using torvaro;


public class RankingCardInfo : MonoBehaviour {
	public UILabel _labName;
	public UILabel _labPoints;
	public UILabel _labIndex;

	public MainUISpriteNum _sprNum;

	public void Init( TableActivityBaozou info, int i )
	{
		_labName.text = GameUtility.Util.GetUTF8String( info.role_name );
		_labPoints.text = GameConfig.Instance.GetGloableString ( 8154 ) + info.max_level;
		_labIndex.text = GameConfig.Instance.GetGloableString ( 8155 ) + info.max_exponent ;
		
		_sprNum.Text = i.ToString();
	}
}
