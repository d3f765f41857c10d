/// <summary>
/// Compose recipe record: an ID and an array of consumed items.
/// </summary>
public class EquipComposeInfo
{
    public int ID;
    public int[] ConsumeItemArray;
}
