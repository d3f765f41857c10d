/// <summary>
/// Data record for a general: identity, art and icons, battle talk lines with sound IDs, base
/// stats, weapon, mount, formation and corps with their levels, attack and skill lists, and fate
/// bonuses.
/// </summary>
public class GeneralInfo
{
    public int ID;
    public string Name = string.Empty;
    public int Lv;
    public int Class;
    public int Rank;
    public int nType;
    public string Des = string.Empty;
    public string Image = string.Empty;
    public int BodyIcon;
    public int HeadIcon1;
    public int HeadIcon2;
    public string WeaponImage = string.Empty;
    public string MountImage = string.Empty;
    /// <summary>
    /// Talk lines for battle start, charge and victory; the Sound fields below hold the matching
    /// sound IDs.
    /// </summary>
    public string BeginTalk1 = string.Empty;
    public string BeginTalk2 = string.Empty;
    public string ChargeTalk = string.Empty;
    public string VictoryTalk = string.Empty;
    public int SoundBeginTalk1;
    public int SoundBeginTalk2;
    public int SoundChargeTalk;
    public int SoundVictoryTalk;
    /// <summary>
    /// Base combat stats.
    /// </summary>
    public int HP;
    public int MP;
    public int ATK;
    public int Speed;
    public int LeadNum;
    public int EnergyRecover;
    public int Weapon;
    public int WeaponLv;
    public int Mount;
    public int MountLv;
    public int Formation;
    public int FormationLv;
    public int Corps;
    public int CorpsLv;
    /// <summary>
    /// Attacks, Skills and SkillsCoolTime are arrays whose lengths depend on whoever fills the
    /// record.
    /// </summary>
    public int[] Attacks;
    public int[] Skills;
    public int[] SkillsCoolTime;
    public int ExtraSellMoney;
    /// <summary>
    /// Fate fields pair a weapon and a mount with a bonus value each.
    /// </summary>
    public int FateWeapon;
    public int FateMount;
    public int FateWeaponBonus;
    public int FateMountBonus;
    public int Flag;
    public int FlagBit;
    public int Sex;
}
