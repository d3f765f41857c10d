using System;

/// <summary>
/// A friend, enemy or recommended player: name, level and the last time a flower was sent.
/// </summary>
public class SimpleFriendInfo
{
    public string Name = string.Empty;
    public int Level;
    public FriendTypes type;
    public int last_flower_time;

    /// <summary>
    /// One flower a day: true when the last one was sent today.
    /// </summary>
    public bool isSnedFlower()
    {
        return GameUtility.Util.GetDataTime(last_flower_time).Date == DateTime.Now.Date;
    }
}
