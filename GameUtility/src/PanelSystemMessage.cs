/*
 * Shows a message label that fades in through a color tween and fades out again after a set time.
 * SetText puts in the text and the time, and it calls Show when the text is not empty. Update
 * counts the time shown, calls Hide when the time is up, and deactivates the whole object once the
 * fade-out tween has stopped. Start calls Hide, so the panel begins by fading out and is then
 * turned off.
 */
using UnityEngine;

public class PanelSystemMessage : MonoBehaviour
{
    private const float DEFAULT_TIME = 8f;

    private UILabel labMessage;
    private TweenColor tweenColor;

    private float fAccumulateTime;
    private bool bShow;
    /// <summary>
    /// This is the time, in seconds, that a message stays up before fading. By default a message
    /// stays up for 8 s.
    /// </summary>
    private float fShowTime = PanelSystemMessage.DEFAULT_TIME;

    private void Awake()
    {
        UILabel label = base.gameObject.GetComponentInChildren<UILabel>();
        if (label != null && label.name == "Lab_Message")
        {
            this.labMessage = label;
        }
        this.tweenColor = base.gameObject.GetComponent<TweenColor>();
    }

    private void Start()
    {
        this.Hide();
    }

    private void Update()
    {
        if (this.bShow)
        {
            this.fAccumulateTime += Time.deltaTime;
            if (this.fAccumulateTime >= this.fShowTime)
            {
                this.Hide();
            }
        }
        else if (!this.tweenColor.enabled)
        {
            base.gameObject.SetActiveRecursively(false);
        }
    }

    public void Show()
    {
        base.gameObject.SetActiveRecursively(true);
        this.tweenColor.Play(true);
        // Resetting the counter here means a new message gets its full time even if an older one
        // was still up.
        this.fAccumulateTime = 0f;
        this.bShow = true;
    }

    public void Hide()
    {
        this.tweenColor.Play(false);
        this.bShow = false;
    }

    public void SetText(string text)
    {
        SetText(text, PanelSystemMessage.DEFAULT_TIME);
    }

    public void SetText(string text, float fTime)
    {
        if (((bool)this.labMessage))
        {
            this.labMessage.text = text;
        }

        // Empty text does not show the panel, but the new duration is still stored for the next
        // message.
        if (text.Length > 0)
        {
            Show();
        }

        this.fShowTime = fTime;
    }
}
