/*
 * Builds a battle-side view of a general by wrapping a PlayerGeneral that holds nearly all of its
 * state, and forwards most properties and attribute calls straight to it. The three
 * CreateBattleGeneral overloads each run Init first, which builds that PlayerGeneral from a
 * general id. They then fill it from an id alone, from an existing PlayerGeneral, or from a
 * BasicGeneralInfo record. Any member that reads m_playerGeneral without a null check needs Init
 * to have succeeded first.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleGeneral{
	/// <summary>
	/// Gets a new value from Counter.NEW_OBJ_GUID on each Init call, and the guid setter can
	/// overwrite it afterwards.
	/// </summary>
	protected ulong m_guid;
	protected int m_iGeneralID;
	/// <summary>
	/// The wrapped general that backs the forwarding members. Init sets it back to null when
	/// PlayerGeneral.Init rejects the id.
	/// </summary>
	private PlayerGeneral m_playerGeneral;
	public BattleGeneral(){
		death=false;
	}
	public bool death{get;set;}
	public ulong guid{
		get{
			return m_guid;
		}
		set{
			m_guid=value;
		}
	}
	/// <summary>
	/// Calling this again draws a new guid and replaces the wrapped general. It returns false and
	/// clears m_playerGeneral when PlayerGeneral.Init(id) fails.
	/// </summary>
	public bool Init(int id){
		m_guid=Counter.NEW_OBJ_GUID();
		m_iGeneralID=id;
		m_playerGeneral=new PlayerGeneral();
		if(!m_playerGeneral.Init(id)){
			m_playerGeneral=null;
			return false;
		}
		return true;
	}
	public static BattleGeneral CreateBattleGeneral(int generalID){
		BattleGeneral battleGeneral=new BattleGeneral();
		if(!battleGeneral.Init(generalID)){
			return null;
		}
		return battleGeneral;
	}
	/// <summary>
	/// Init builds a separate PlayerGeneral for the same id. Identity, level, star, corps,
	/// formation, equipment, assist generals and skills are then moved over one at a time through
	/// the setters below.
	/// </summary>
	public static BattleGeneral CreateBattleGeneral(PlayerGeneral playerGeneral){
		BattleGeneral battleGeneral=new BattleGeneral();
		if(!battleGeneral.Init(playerGeneral.getID())){
			return null;
		}
		battleGeneral.uid=playerGeneral.uid;
		battleGeneral.level=playerGeneral.getLevel();
		battleGeneral.star=playerGeneral.star;
		battleGeneral.corps=playerGeneral.getCurrCorps();
		battleGeneral.formations=playerGeneral.getCurrFormation();
		// Visits the positions whose int values run from EquipPos_Null up to 3. Slots whose equip
		// is null are skipped, so they keep whatever the new general started with.
		for(int i=(int)EquipPos.EquipPos_Null;i<4;i++){
			EquipPos pos=(EquipPos)(i);
			equip_info equip=playerGeneral.getEquip(pos);
			if(equip!=null){
				battleGeneral.setEquip(pos,equip);
			}
		}
		// Handles assist slots 0, 1 and 2. Empty slots are skipped, and the bool that
		// setAssistGeneral returns is not checked.
		for(int i=0;i<3;i++){
			PlayerGeneral assistG=playerGeneral.getAssistGeneral(i);
			if(assistG!=null){
				battleGeneral.setAssistGeneral(i,assistG);
			}
		}
		battleGeneral.setSkills(playerGeneral.getSkills());
		return battleGeneral;
	}
	public static BattleGeneral CreateBattleGeneral(BasicGeneralInfo basicGeneral){
		BattleGeneral battleGeneral=new BattleGeneral();
		if(!battleGeneral.Init(basicGeneral.simpleGeneral.id)){
			return null;
		}
		// isUpdateAttr stays false while the fields below are filled in. It is set back to true
		// only just before the explicit updateAttr call at the end.
		battleGeneral.isUpdateAttr=false;
		battleGeneral.uid=basicGeneral.simpleGeneral.uid;
		battleGeneral.level=basicGeneral.simpleGeneral.lv;
		battleGeneral.star=basicGeneral.simpleGeneral.star;

		battleGeneral.corps=corps_info.create(basicGeneral.current_soldier_id,basicGeneral.current_soldier_level);
		battleGeneral.formations=formation_info.create(basicGeneral.current_formation_id);
		// The three equip id and level pairs map in order to the weapon, mount and military book
		// slots.
		battleGeneral.setEquip(EquipPos.EquipPos_Weapon,equip_info.createEquip(basicGeneral.equip1_id,basicGeneral.equip1_Lv));
		battleGeneral.setEquip(EquipPos.EquipPos_Mount,equip_info.createEquip(basicGeneral.equip2_id,basicGeneral.equip2_Lv));
		battleGeneral.setEquip(EquipPos.EquipPos_MilitaryBook,equip_info.createEquip(basicGeneral.equip3_id,basicGeneral.equip3_Lv));
		List<skill_info> skills=new List<skill_info>();
		// A skill id of zero or less is skipped, and so is an id for which create returns null.
		// For example, skill1 5, skill2 0 and skill3 7 with valid ids give a list of two skills.
		if(basicGeneral.skill1_id>0){
			skill_info skillInfo=skill_info.create(basicGeneral.skill1_id);
			if(skillInfo!=null){
				skills.Add(skillInfo);
			}
		}
		if(basicGeneral.skill2_id>0){
			skill_info skillInfo=skill_info.create(basicGeneral.skill2_id);
			if(skillInfo!=null){
				skills.Add(skillInfo);
			}
		}
		if(basicGeneral.skill3_id>0){
			skill_info skillInfo=skill_info.create(basicGeneral.skill3_id);
			if(skillInfo!=null){
				skills.Add(skillInfo);
			}
		}
		battleGeneral.setSkills(skills);
		battleGeneral.assist_general_hp=basicGeneral.assist_general_hp;
		battleGeneral.assist_general_atk=basicGeneral.assist_general_atk;
		battleGeneral.isUpdateAttr=true;
		battleGeneral.updateAttr();
		return battleGeneral;
	}
	/// <summary>
	/// Returns null when there is no wrapped general, so callers must handle a missing slot.
	/// </summary>
	public equip_info getEquip(EquipPos pos){
		if(m_playerGeneral!=null){
			return m_playerGeneral.getEquip(pos);
		}
		return null;
	}
	public void setEquip(EquipPos pos,equip_info equip){
		if(m_playerGeneral!=null){
			m_playerGeneral.setEquip(pos, equip);
		}
	}
	public bool setAssistGeneral(int pos,PlayerGeneral general){
		if(m_playerGeneral!=null){
			return m_playerGeneral.setAssistGeneral(pos, general);
		}
		return false;
	}
	public corps_info corps{
		get{
			return m_playerGeneral.getCurrCorps();
		}
		set{
			m_playerGeneral.setCurrCorps(value);
		}
	}
	public formation_info formations{
		get{
			return m_playerGeneral.getCurrFormation();
		}
		set{
			m_playerGeneral.setCurrFormation(value);
		}
	}
	/// <summary>
	/// Stores battle results on the wrapped general with Attrop_Current. Max hp, attack and max
	/// lead number come from general.getAttr, while the current lead number comes from
	/// general.soldierNum.
	/// </summary>
	public void saveBattleAttr(General general){
		setAttr((uint)(GOBAttrType.Type_hp_max),general.getAttr((uint)(GOBAttrType.Type_hp_max)),GOBAttrOp.Attrop_Current);
		setAttr((uint)(GOBAttrType.Type_atk),general.getAttr((uint)(GOBAttrType.Type_atk)),GOBAttrOp.Attrop_Current);
		setAttr((uint)(GOBAttrType.Type_leadNum_max),general.getAttr((uint)(GOBAttrType.Type_leadNum_max)),GOBAttrOp.Attrop_Current);
		setAttr((uint)(GOBAttrType.Type_leadNum),general.soldierNum,GOBAttrOp.Attrop_Current);
	}
	public void changeAttr(uint attrType,int value,GOBAttrOp attrOp){
		m_playerGeneral.changeAttr(attrType,value,attrOp);
	}
	public int getAttr(uint attrType){
		return m_playerGeneral.getAttr(attrType);
	}
	public void setAttr(uint attrType,int value,GOBAttrOp attrOp){
		m_playerGeneral.setAttr(attrType,value,attrOp);
	}
	public void updateAttr(){
		m_playerGeneral.updateAttr();
	}
	public bool isUpdateAttr{
		get{
			return m_playerGeneral.isUpdateAttr;
		}
		set{
			m_playerGeneral.isUpdateAttr=value;
		}
	}
	public int assist_general_hp{
		get{
			return m_playerGeneral.assist_general_hp;
		}
		set{
			m_playerGeneral.assist_general_hp=value;
		}
	}
	public int assist_general_atk{
		get{
			return m_playerGeneral.assist_general_atk;
		}
		set{
			m_playerGeneral.assist_general_atk=value;
		}
	}
	public uint uid{
		get{
			return m_playerGeneral.uid;
		}
		set{
			m_playerGeneral.uid=value;
		}
	}
	public int level{
		get{
			return m_playerGeneral.level;
		}
		set{
			m_playerGeneral.level=value;
		}
	}
	public int hp{
		get{
			return m_playerGeneral.hp;
		}
		set{
			m_playerGeneral.hp=value;
		}
	}
	public int maxHp{
		get{
			return m_playerGeneral.maxHp;
		}
		set{
			m_playerGeneral.maxHp=value;
		}
	}
	public int mp{
		get{
			return m_playerGeneral.mp;
		}
		set{
			m_playerGeneral.mp=value;
		}
	}
	public int maxMp{
		get{
			return m_playerGeneral.maxMp;
		}
		set{
			m_playerGeneral.maxMp=value;
		}
	}
	public int atk{
		get{
			return m_playerGeneral.atk;
		}
		set{
			m_playerGeneral.atk=value;
		}
	}
	public int soldierNum{
		get{
			return m_playerGeneral.soldierNum;
		}
		set{
			m_playerGeneral.soldierNum=value;
		}
	}
	/// <summary>
	/// Read-only, because this wrapper exposes no setter for the maximum.
	/// </summary>
	public int maxSoldierNum{
		get{
			return m_playerGeneral.maxSoldierNum;
		}
	}
	public int speed{
		get{
			return m_playerGeneral.speed;
		}
		set{
			m_playerGeneral.speed=value;
		}
	}
	public int star{
		get{
			return m_playerGeneral.star;
		}
		set{
			m_playerGeneral.star=value;
		}
	}
	/// <summary>
	/// Returns the id given to Init, not a value read from the wrapped general.
	/// </summary>
	public int generalID{
		get{
			return m_iGeneralID;
		}
	}
	public GeneralInfo generalInfo{
		get{
			return m_playerGeneral.generalInfo;
		}
	}
	/// <summary>
	/// Clears all existing skills and then adds each one back through skillLvup with its id and
	/// level. The new list therefore replaces the old set, and an empty list leaves the general
	/// with no skills.
	/// </summary>
	public void setSkills(List<skill_info> skillList){
		m_playerGeneral.clearSkill();
		for(int i=0;i<skillList.Count;i++){
			m_playerGeneral.skillLvup(skillList[i].id,skillList[i].lv);
		}
	}
	/// <summary>
	/// Copies the list into a new array of the same length and order. Replacing array elements does
	/// not change the wrapped general's list.
	/// </summary>
	public skill_info[] getSkills(){
		List<skill_info> sllist=m_playerGeneral.getSkills();
		skill_info[] skarray=new skill_info[sllist.Count];
		for(int i=0;i<sllist.Count;i++){
			skarray[i]=sllist[i];
		}
		return skarray;
	}
}
