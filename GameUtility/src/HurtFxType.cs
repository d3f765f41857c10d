/// <summary>
/// fxinfo ids of the floating damage numbers; bullets show theirs with 9999 too.
/// </summary>
public enum HurtFxType
{
    HurtFxType_Skill = 9999,
}
