/// <summary>
/// Text table row that maps an ID to a display string.
/// </summary>
public class GloableString
{
    public int ID;
    public string Text;
}

/// <summary>
/// Maps an error code to its message text.
/// </summary>
public class ErrcodeText
{
    public int Errcode;
    public string Text;
}
