/// <summary>
/// A general's partners: the general itself and its assist generals.
/// </summary>
public static class GameConstant
{
    public const int MAX_PARTNER = (int)AttrDefine.MAX_ASSIST_GENERAL_COUNT + 1;
}
