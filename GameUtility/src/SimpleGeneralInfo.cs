/// <summary>
/// A general in short: id, level, star and unit id (uid).
/// </summary>
public class SimpleGeneralInfo
{
    public int id;
    public int lv;
    public int star;
    public uint uid;
}
