/*
 * Puts rows with this file's own ids into the GameConfig singleton once, from the static
 * constructor, and checks against them how equipment levels up and how a general built from them
 * gets its fate weapon and skill cooldown. Both tests read these shared rows, so changing an id or
 * value there changes what each test sees.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using torvaro;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GameClassTests
{
	// Table rows are put straight into GameConfig's dictionaries; the ids are this file's own.
	static void Row<T>(string table, int id, T row)
	{
		// The field is looked up by name; a wrong name gives null here and an exception on the
		// next line, and a T other than the dictionary's value type fails the cast. The indexer
		// overwrites a row with the same id instead of throwing.
		FieldInfo field = typeof(GameConfig).GetField(table, BindingFlags.NonPublic | BindingFlags.Instance);
		((Dictionary<int, T>)field.GetValue(GameConfig.Instance))[id] = row;
	}

	// A weapon (subtype 1) of quality 3, whose levels 1 to 3 take 100, 200 and 300 experience.
	static GameClassTests()
	{
		Row("m_ItemInfoList", 97001, new ItemInfo { ID = 97001, nType = 1, nSubType = 1, nQuality = 3, nLimitStack = 1 });
		Row("m_EquipInfoList", 97001, new EquipInfo { ID = 97001, nPos = 1 });
		for (int lv = 1; lv <= 3; lv++)
		{
			long[] exp = new long[7];
			// Only entry 3 is set, matching the item's quality 3; the other entries stay 0.
			exp[3] = lv * 100;
			Row("m_EquipExpList", 1000 + lv, new EquipUpExpCost { ID = 1000 + lv, Lv = lv, Exp = exp });
		}

		Row("m_SoldierInfoList", 97101, new SoldierInfo { ID = 97101, Attacks = new int[0] });
		// 97311 and 97312 are levels 1 and 2 of one skill. Only 97311 appears in the general's
		// Skills, and the second test expects 97312 to take its 10000 cooldown.
		Row("m_SkillInfoList", 97311, new SkillInfo { ID = 97311, Lv = 1, nSkillType = 2 });
		Row("m_SkillInfoList", 97312, new SkillInfo { ID = 97312, Lv = 2, nSkillType = 2 });
		Row("m_SkillInfoList", 97321, new SkillInfo { ID = 97321, Lv = 1, nSkillType = 2 });
		Row("m_SkillInfoList", 97331, new SkillInfo { ID = 97331, Lv = 1, nSkillType = 3 });
		// SkillsCoolTime is given in milliseconds: 10000 comes back as 10 s in the cooldown test.
		Row("m_GeneralInfoList", 97000, new GeneralInfo
		{
			ID = 97000, Name = "test", Lv = 1, HP = 1000, MP = 3, ATK = 200, Speed = 300, LeadNum = 50, EnergyRecover = 20,
			Corps = 97101, CorpsLv = 1, FateWeapon = 97001,
			Attacks = new int[] { 0, 0, 0 },
			Skills = new int[] { 97311, 97321, 97331 },
			SkillsCoolTime = new int[] { 10000, 15000, 20000 },
		});
	}

	// The object that the general prefab would be: a root with the fx, avatar and sound children.
	static General NewGeneral()
	{
		GameObject root = new GameObject("general");
		// The children are attached before AddComponent, so they already exist when the General
		// component is added.
		foreach (string name in new[] { "fx", "avatar", "sound" })
			new GameObject(name).transform.parent = root.transform;
		return root.AddComponent<General>();
	}

	[Fact]
	public void EquipmentLevelRisesWithItsExperienceUpToTheTablesEnd()
	{
		equip_info equip = equip_info.createEquip(97001, 1);
		equip.exp = 350;
		// 350 pays 100 for level 1 and 200 for level 2, which leaves 50 toward the 300 that level
		// 3 needs.
		equip.checkLvUp();
		Assert.Equal(3, equip.lv);
		Assert.Equal(50, equip.getLevelExp());

		// Level 4 has no row, so the level stops there with all the experience.
		equip.exp = 10000;
		// Level 3's 300 is paid, so lv reaches 4; with no row for level 4, its cost reads as 0.
		equip.checkLvUp();
		Assert.Equal(4, equip.lv);
		Assert.Equal(0, equip.getLevelMaxExp());
	}

	[Fact]
	public void GeneralKnowsItsFateWeaponAndItsUpgradedSkillKeepsTheGroupsCooldown()
	{
		BasicGeneralInfo basic = new BasicGeneralInfo();
		basic.simpleGeneral.id = 97000;
		basic.simpleGeneral.lv = 1;
		basic.simpleGeneral.star = 1;
		basic.current_soldier_id = 97101;
		basic.current_soldier_level = 1;
		basic.equip1_id = 97001;
		basic.equip1_Lv = 1;
		basic.skill1_id = 97312;
		BattleGeneral battleGeneral = BattleGeneral.CreateBattleGeneral(basic);

		General general = NewGeneral();
		Assert.True(general.setGeneral(battleGeneral.generalID, battleGeneral.level, battleGeneral.star));
		general.updateGeneral(battleGeneral);
		// equip1 is 97001, which is both the row's FateWeapon and an item in weapon position 1.
		Assert.True(general.isFateEquipByPos(EquipPos.EquipPos_Weapon));

		general.SkillCD(97312);
		Assert.Equal(10f, general.GetSkillCDRecoverTime(97312));
	}
}
