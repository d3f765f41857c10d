/*
 * Plays a chain of configured dialogue lines. Init toggles the background mask, stores a callback
 * and shows the line with the given id. Show loads the TalkInfo, fills the text, and puts the
 * portrait and name on the player's side when Belong is 1 or on the other side otherwise, then
 * restarts the typewriter. Jump first finishes a running typewriter; once the text is complete, it
 * may start a tutorial guide and then moves to NextTalk. The chain ends when an id is zero or less
 * or has no config entry: the callback runs and the GameObject is destroyed.
 */
using UnityEngine;

public class CTalkUI : MonoBehaviour
{
    public delegate void CallBack();

    public UILabel _labTalk;
    public UILabel _labName;
    public UILabel _labNameMy;

    public UISprite _sprName;
    public UISprite _sprNameMy;
    public UISprite _sprImage;
    public UISprite _sprImageMy;

    public TypewriterEffect _effectMono;
    public GameObject _backgroundMask;
    /// <summary>
    /// Seconds after the typewriter completes, compared against _time in Update.
    /// </summary>
    public float _effectFinishAutoNextWait = 2.0f;

    CallBack _callBack;
    private bool _typeWriteCompleted = false;
    private TalkInfo _info;
    private float _time;

    public void Awake()
    {
        // _effectMono must be assigned in the Inspector; this hookup is what sets
        // _typeWriteCompleted.
        _effectMono.typewriteCompletedDelegate = TypeWriteCompletedDelegate;
    }

    public void Init(int id, CallBack callBack, bool mask = false)
    {
        if (mask)
            _backgroundMask.SetActiveRecursively(true);
        else
            _backgroundMask.SetActiveRecursively(false);

        _callBack = callBack;
        Show(id);
    }

    private void Show(int id)
    {
        // A line whose NextTalk is 0 arrives here, closing the dialogue.
        if (id <= 0)
        {
            if (_callBack != null) _callBack();
            Destroy(this.gameObject);
            return;
        }

        _info = GameConfig.Instance.GetTalkInfo(id);
        if (_info == null)
        {
            if (_callBack != null) _callBack();
            Destroy(this.gameObject);
            return;
        }

        _labTalk.text = _info.Text;

        // Both portraits are reactivated first and the switch deactivates the unused one, so a
        // side hidden for the previous line comes back when needed.
        _sprImage.gameObject.SetActiveRecursively(true);
        _sprImageMy.gameObject.SetActiveRecursively(true);
        
        _labName.text = "";
        _sprName.enabled = false;

        _labNameMy.text = "";
        _sprNameMy.enabled = false;
        
        // Any Belong other than 1, including 2, uses the opposite-side portrait and name widgets.
        switch (_info.Belong)
        {
                //都是我方或敌方，点下一步继续播
            case 1: //me
                GameUtility.Util.setUISpriteImage(_sprImageMy, _info.HeadImage);
                _sprImage.gameObject.SetActiveRecursively(false);
                _labNameMy.text = _info.Name;
                _sprNameMy.enabled = true;
                break;
            case 2:
            default:
                GameUtility.Util.setUISpriteImage(_sprImage, _info.HeadImage);
                _sprImageMy.gameObject.SetActiveRecursively(false);
                _labName.text = _info.Name;
                _sprName.enabled = true;
                break;
        }

        // Cleared before the restart so the next Jump finishes the text instead of skipping the
        // line.
        _typeWriteCompleted = false;
        _effectMono.reset();
    }

    void Jump()
    {
        AudioManager.Instance.PlaySound("CommonButton");

        // The first tap completes the typing, and a tap after completion advances.
        if (_typeWriteCompleted)
        {
            if (_info != null)
            {
                // Guide 0 means no guide, and a guide the player has already finished is not
                // started again.
                if (_info.Guide != 0 && !TutorialManager.Instance.isFinishGuide(_info.Guide))
                    TutorialManager.Instance.StartGuide(_info.Guide);

                Show(_info.NextTalk);
            }
            else
            {
                if (_callBack != null) _callBack();
                Destroy(this.gameObject);
                return;
            }
        }
        else
        {
            _effectMono.finish();
        }
    }

    private void TypeWriteCompletedDelegate()
    {
        _typeWriteCompleted = true;
        // Restarting _time on each completion measures the wait from the latest line.
        _time = 0;
    }

    public void Update()
    {
        if (_typeWriteCompleted)
        {
            if ((_time += Time.deltaTime) > _effectFinishAutoNextWait)
            {
            }
        }
    }
}
