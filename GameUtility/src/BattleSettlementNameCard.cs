/*
 * Holds the label and sprite references of a settlement name card and has no behaviour of its own.
 */
using UnityEngine;

public class BattleSettlementNameCard : MonoBehaviour
{
	public UILabel _labName;
	public UILabel _labExp;
	public UILabel _labFeats;
	public UISprite _sprImage;
	public UISprite _sprLevelUp;
}
