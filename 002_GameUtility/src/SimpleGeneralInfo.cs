/// <summary>
/// A general in short: id, level, star and unit id.
/// </summary>
public class SimpleGeneralInfo
{
    public int id;
    public int lv;
    public int star;
    public int uid;
}
