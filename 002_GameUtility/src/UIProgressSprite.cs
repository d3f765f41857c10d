/// <summary>
/// A filled sprite driven as a progress bar: duration is the part shown, 0 to 1. The value set is
/// kept as given, so a caller stepping it up to a target always reaches it.
/// </summary>
public class UIProgressSprite : UIFilledSprite
{
    float mDuration;

    public float duration
    {
        get { return mDuration; }
        set
        {
            mDuration = value;
            fillAmount = value;
        }
    }
}
