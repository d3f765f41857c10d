public class SoundInfo
{
    public int ID;
    /// <summary>
    /// Only 0, 1 and 2 are listed as categories for ResType.
    /// </summary>
    public int ResType;                //0 SE  1 BGM  2 VO
    public string ResName;    
};
