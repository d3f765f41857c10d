/// <summary>
/// Links one motion ID to one sound ID.
/// </summary>
public class MotionInfo
{
    public int motionID;
    public int soundID;
};
