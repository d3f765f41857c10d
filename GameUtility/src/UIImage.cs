/// <summary>
/// Maps one image ID to an atlas name and a resource name.
/// </summary>
public class UIImage
{
    public int ID;
    public string AtlasName;
    public string ResName;
};
