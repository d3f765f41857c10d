/// <summary>
/// stringinfo ids of the currency icon sprite names; money and crystal are the ids the stage
/// screens use for the same icons.
/// </summary>
public enum GloableInfoConstant
{
    IconGold = 8145,
    IconSilver = 8708,
    IconCrystal = 8070,
    IconActionPoint = 8709,
}
