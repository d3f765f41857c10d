/// <summary>
/// stringinfo ids of the notices that AchievementRecordUI shows; each name carries its id.
/// </summary>
public enum NoticeMSGConstant
{
    NoticeMSG8421 = 8421,
    NoticeMSG8422 = 8422,
}
