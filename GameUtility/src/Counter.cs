/// <summary>
/// Issues sequential IDs from three independent static counters, pre-incremented so each sequence
/// starts at 1.
/// </summary>
public class Counter
{
    private static ulong obj_guid = 0;
    public static ulong NEW_OBJ_GUID()
    {
        return ++obj_guid;
    }  

    // 道具UID
    private static uint item_uid = 0;
    public static uint NEW_ITEM_UID()
    {
        return ++item_uid;
    }
    
    // 武将(兵)
    private static uint general_uid = 0;
    public static uint NEW_GENERAL_UID()
    {
        return ++general_uid;
    }
}
