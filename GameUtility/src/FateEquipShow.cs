/*
 * Shows an equipment's fate bonus for a general in three labels: name, effect and attribute. Start
 * hides the object and stores the labels' editor colors. setFateEquip rebuilds the text from
 * GameConfig strings by subtype (weapon or mount), shows the labels again, and grays them when the
 * equipment is not the general's fate equipment.
 */
using UnityEngine;

public class FateEquipShow : MonoBehaviour
{
	public UILabel _labName;
	public UILabel _labEffect;
	public UILabel _labAttr;
	
	Color _nameColor	= Color.black;
	Color _effectColor	= Color.black;
	Color _attrColor	= Color.black;
	
	private void Start()
	{
		// The colors captured here are the ones restored whenever the equipment is active; if
		// setFateEquip runs before Start, the black defaults are used instead.
		gameObject.SetActiveRecursively(false);
		
		_nameColor		= _labName.color;
		_effectColor	= _labEffect.color;
		_attrColor		= _labAttr.color;
	}
	
	public void reset()
	{
		gameObject.SetActiveRecursively(false);	
	}
	
	public void setFateEquip(equip_info equip, PlayerGeneral general)
	{
		// Everything is hidden first, so a null argument leaves the panel hidden.
		gameObject.SetActiveRecursively(false);
		
		if(general == null || equip == null)
		{
			return;
		}
		
		bool active = general.isFateEquip(equip.id);		
		// The fate equipment ID is looked up by the slot position of the passed equipment, so it
		// can differ from equip.id.
		int eid = general.getFateEquipID((EquipPos)equip.equipInfo.nPos);
		EquipInfo eInfo = GameConfig.Instance.GetEquipInfo(eid);
		
		string name = string.Empty;
		string effect = string.Empty;
		string attr = string.Empty;
		
		if (equip != null)
		{
			//兵刃
			if(equip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Weapon)
			{
				name = GameConfig.Instance.GetGloableString(1036);
				if(eInfo != null)
				{
					name += eInfo.Name;							
				}
				else
				{
					name += GameConfig.Instance.GetGloableString(0);	
				}
				
				EffectInfo efInfo = GameConfig.Instance.GetEffectInfo(400031);
				if (efInfo != null)
				{
					// The second parameter is shown as a multiplier; for example, 50 becomes 50 /
					// 100 + 1 = 1.5.
					effect = string.Format(GameConfig.Instance.GetGloableString(1038), efInfo.EffectParams[0], (efInfo.EffectParams[1] / 100.0f) + 1);		
				}
				
				attr = string.Format(GameConfig.Instance.GetGloableString(1045), general.generalInfo.FateWeaponBonus);
			}
			else if(equip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Mount)
			{
			
				name = GameConfig.Instance.GetGloableString(1037);
				if(eInfo != null)
				{
					name += eInfo.Name;							
				}
				else
				{
					name += GameConfig.Instance.GetGloableString(0);
				}
				
				EffectInfo efInfo = GameConfig.Instance.GetEffectInfo(400041);
				if (efInfo != null)
				{
					effect = string.Format(GameConfig.Instance.GetGloableString(1039), efInfo.EffectParams[0]);	
				}
				
				attr = string.Format(GameConfig.Instance.GetGloableString(1046), general.generalInfo.FateMountBonus);
			}
		}
		
		// Subtypes other than weapon and mount leave all three texts empty.
		this._labName.text = name;
		this._labEffect.text = effect;
		this._labAttr.text = attr;
		
		_labName.gameObject.SetActiveRecursively(true);
		// The effect and attribute lines appear only when the general has a fate equipment ID for
		// this slot; otherwise only the name line shows.
		if(eid > 0)
		{
			_labEffect.gameObject.SetActiveRecursively(true);
			_labAttr.gameObject.SetActiveRecursively(true);
		}
		
		if(active)
		{
			this._labName.color = _nameColor;
			this._labEffect.color = _effectColor;
			this._labAttr.color = _attrColor;
		}
		else
		{
			this._labName.color = Color.grey;
			this._labEffect.color = Color.grey;
			this._labAttr.color = Color.grey;	
		}
		
	}
}
