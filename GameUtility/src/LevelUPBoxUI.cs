/*
 * Level-up popup. Show_LevelUPBoxUI loads the popup when the level differs from prevLevel, fills
 * its text and records the new level. Start rewinds the scale and colour tweens to their start and
 * plays a sound. Hiding destroys the popup, so each one is used only once.
 */
using UnityEngine;

public class LevelUPBoxUI : BaseUI
{
    public GameObject _window;
    public UILabel _labContent;

    public static void Show_LevelUPBoxUI()
    {
        if (Player.Instance.prevLevel != Player.Instance.level)
        {
            // During a tutorial guide nothing is shown and prevLevel stays unchanged, so the popup
            // appears on a later call.
            if (TutorialManager.Instance.isGuideing())
                return;
            string content = GameConfig.Instance.GetGloableString(8122);
            content = string.Format(content, Player.Instance.level);
            LevelUPBoxUI _modelDlg = InterfaceManager.Instance.LoadUI("LevelUPBox", -5f).transform.GetComponent<LevelUPBoxUI>();
            _modelDlg.Show(content);
            Player.Instance.prevLevel = Player.Instance.level;
        }
    }

    #region UI base Function

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.levelUPBoxUI = this;
    }

    public override void Start()
    {
        base.Start();
        TweenScale _scale = _window.GetComponent<TweenScale>();
        if (_scale != null)
        {
            _scale.Sample(0, false);
            _scale.Reset();
        }

        TweenColor _color = _window.GetComponent<TweenColor>();
        if (_color != null)
        {
            _color.Sample(0, false);
            _color.Reset();
        }
        AudioManager.Instance.PlaySound("UI_popup_window");
    }

    /// <summary>
    /// Hiding destroys the object, so a new popup must be loaded for the next level-up.
    /// </summary>
    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);
        if (bValue == false)
        {
            DestroyObject(this.gameObject);
        }
    }

    public override bool PlayUIAnim(bool bForward)
    {
        // Returns false when the popup is hidden or has no TweenScale, and true once the scale
        // tween starts.
        if (!isShow())
        {
            return false;
        }

        TweenScale _scale = _window.GetComponent<TweenScale>();
        if (_scale != null)
        {
            _scale.Play(bForward);
            return true;
        }
        return false;
    }

    public override bool isUIAnimCompleted()
    {
        TweenScale _scale = _window.GetComponent<TweenScale>();
        if (_scale != null)
        {
            // A finished tween disables itself, so a disabled TweenScale, or no TweenScale at all,
            // counts as completed.
            return !_scale.enabled;
        }
        return true;
    }

    #endregion

    public void Show(string content)
    {
        _labContent.text = content;
    }

    public void OnClick_Hiden()
    {
        Hide();
    }
}
