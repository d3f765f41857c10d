/// <summary>
/// Holds one general's ID with an array of skill IDs and an array of sound IDs.
/// </summary>
public class SkillSoundInfo
{
    public int generalID;
    public int [] skillIDs;
    public int [] soundIDs;
};
