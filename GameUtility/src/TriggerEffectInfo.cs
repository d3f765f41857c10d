/// <summary>
/// What set off a triggered effect: who acted, on whom, and the damage done.
/// </summary>
public class TriggerEffectInfo
{
    public MovableObject owner;
    public MovableObject target;
    public int damage;
}
