/*
 * Plays one chain of dialogue lines with a typewriter effect. Show loads a talk by id and restarts
 * the effect. Jump finishes the typing on the first press and moves to the line's NextTalk on the
 * next press. When the chain ends, Show destroys this object and returns false, and Jump then
 * calls SurrenderUI.OnCompletedTalk.
 */
using UnityEngine;

public class SurrenderTalkUI : MonoBehaviour {

    public SurrenderUI _surrenderUI;
    public UILabel _labTalk;
    public UISprite _sprImage;
    public float _effectFinishAutoNextWait = 2.0f;
    private TypewriterEffect _effectMono;
    private bool _typeWriteCompleted;
    private TalkInfo _info;
    private float _time;

    private GeneralInfo m_generalInfo = null;

    public void Awake()
    {
        _effectMono = _labTalk.GetComponent<TypewriterEffect>();
        // The typewriter reports the end of typing here, which allows the player to advance.
        _effectMono.typewriteCompletedDelegate = TypeWriteCompletedDelegate;
        NGUITools.SetActive(this.gameObject, false);
    }

    public void setGeneralInfo( GeneralInfo generalInfo )
    {
        m_generalInfo = generalInfo;
    }

    public bool Show(int talkID)
    {
        // A zero or negative id, or an id with no config, ends the chain.
        if (talkID <= 0)
        {
            DestroyObject(this.gameObject);
            return false;
        }

        _info = GameConfig.Instance.GetTalkInfo(talkID);

        if (_info == null)
        {
            DestroyObject(this.gameObject);
            return false;
        }

        NGUITools.SetActive(this.gameObject, true);
        _labTalk.text = _info.Text;

        // Once a general has been set, the portrait sprite is hidden.
        if (m_generalInfo != null)
            _sprImage.enabled = false;
        
        _typeWriteCompleted = false;

        _effectMono.reset();

        
        return true;
    }

    void Jump()
    {
        AudioManager.Instance.PlaySound("CommonButton");

        if (_typeWriteCompleted)
        {
            if (_info != null)
            {
                if (!Show(_info.NextTalk))
                {
                    if (_surrenderUI != null)
                        _surrenderUI.OnCompletedTalk();
                }
            }
            else
            {
                DestroyObject(this.gameObject);
            }
        }
        else
        {
            _effectMono.finish();
        }
    }

    void TypeWriteCompletedDelegate()
    {
        _typeWriteCompleted = true;
        // Restarts the timer that Update counts once typing ends.
        _time = 0f;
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
