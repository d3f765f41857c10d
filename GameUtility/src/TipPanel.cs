/*
 * A popup panel that shows one text message and destroys itself when hidden. The static Show loads
 * the "TipPanel" UI through InterfaceManager and sets its label. Start rewinds the window's scale
 * and colour tweens to their start, and PlayUIAnim plays them forward or backward.
 * isUIAnimCompleted reports done once the scale tween has disabled itself, or at once if there is
 * none. setVisible(false) destroys the game object, so a hidden panel cannot be shown again.
 */
using UnityEngine;

public class TipPanel : BaseUI
{

    public GameObject _window;
    public UILabel _labText;

    public override void Awake ()
    { 
        base.Awake ();
    }

    public override void Start ()
    { 
        base.Start ();
    
        TweenScale ts = _window.GetComponent<TweenScale> ();
        if (ts != null) {
            ts.Sample (0.0f, false);
            ts.Reset ();
        }
        TweenColor tc = _window.GetComponent<TweenColor> ();
        if (tc != null) {
            tc.Sample (0.0f, false);
            tc.Reset ();
        }
        
    }

    
    public override void Update ()
    {
        // Base updating is skipped while the panel is not shown.
        if (!isShow ()) {
            return;
        }
        base.Update ();
    }

	override public bool  PlayUIAnim (bool bForward)
	{


		if (!isShow ()) {
            return false;
        }
		bool playAnim = false;
		

		TweenScale ts = _window.GetComponent<TweenScale> ();
        if (ts != null) {
            ts.Play (bForward);
			playAnim = true;
		}


		TweenColor tc = _window.GetComponent<TweenColor> ();
		if (tc != null) {
			tc.Play (bForward);
			playAnim = true;
		}

		// False means neither tween exists on the window, so no animation was started.
		return playAnim;
	}

    
    public override bool isUIAnimCompleted ()
    {
        TweenScale tweenScale = _window.GetComponent<TweenScale> ();
        if (tweenScale != null) {
            // Completion follows the scale tween only; the colour tween is not waited on.
            return !tweenScale.enabled;
        }
        return true;
    }
    
    protected override void setVisible (bool bValue)
    {
        base.setVisible (bValue);
        if (bValue == false) {
            DestroyObject (gameObject);
        }
    }
    
    public void OnBackClick ()
    {
        Hide ();
    }
    
    public void setContent (string text)
    {
        UILabel lab = _labText;
        if (lab != null) {
            lab.text = text;
        }
    }
    
    public static void Show (string text)
    {
        GameObject go = InterfaceManager.Instance.LoadUI ("TipPanel", 0f);
        TipPanel tp = go.GetComponent<TipPanel> ();
        tp.setContent (text);
    }
    
    
}
