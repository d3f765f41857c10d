/// <summary>
/// Data record for an aid skill: name, description, type and one effect.
/// </summary>
public class AidSkillInfo
{
    public int ID;
    public string Name;
    public string Des;
    public int generalType;
    public EffectInfo effectInfo;
}
