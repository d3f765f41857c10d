/// <summary>
/// Data record for a soldier unit: name, art and icons, base stats, attack interval and attack
/// list.
/// </summary>
public class SoldierInfo
{
    public int ID;

    public string Name = string.Empty;
    public int nType;
    public string Des = string.Empty;
    public string Image = string.Empty;
    public int BodyIcon;
    public int HeadIcon;
    public int WepIcon;
    public int HP;
    public int ATK;
    public int Speed;
    public float AtkInterval;
    public int[] Attacks;
}
