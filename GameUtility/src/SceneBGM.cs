/// <summary>
/// Pairs a scene ID with the sound ID played as its background music.
/// </summary>
public class sceneBGM
{
    public int sceneID;
    public int soundID;
}
