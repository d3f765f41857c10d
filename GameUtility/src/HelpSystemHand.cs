/*
 * Animates a pointing hand with color and position tweens that alternate forward and back. Start
 * resets both tweens to their start values and arms the first play. After _delay seconds, each
 * armed cycle waits _pause seconds; the first cycle fires at once because _time starts at _pause.
 * Each cycle plays both tweens in the current direction, restarts the tweeners under _tweensObject
 * on forward plays, and flips the direction. Msg_Successs arms the next cycle.
 */
using UnityEngine;

public class HelpSystemHand : MonoBehaviour {

    public UISprite _spr;
    public TweenColor _color;
    public TweenPosition _pos;
    public GameObject _tweensObject;
     
    private bool _next = false;

    public float _pause = 1;
    public float _delay;
    private float _time;
    private float _time2;
    private bool _statu = true; 

    #region MonoBehaviour messages

    public void Start()
    {
        _color.enabled = false;
        _pos.enabled = false;
        _statu = true; 
        _next = false;
        _color.ResetTime();
        _pos.ResetTime();
        _spr.color = _color.from;
        _time = _pause;
        Msg_Successs();
    }

    public void Update()
    {
        if ((_time2 += Time.deltaTime) > _delay)
        {
            if (_next)
            {
                if ((_time += Time.deltaTime) > _pause)
                {
                    _color.Play(_statu);
                    _pos.Play(_statu);

                    if (_tweensObject != null && _statu)
                    {
                        UITweener[] temp = _tweensObject.GetComponentsInChildren<UITweener>();
                        if (temp != null)
                        {
                            foreach (var t in temp)
                            {
                                t.Reset();
                                t.Play(true);
                            }
                        }
                    }
                    _statu = !_statu;
                    _time = 0;
                    _next = false;
                }
            }
        }
    }
    #endregion

    public void Msg_Successs()
    {
        _next = true;
    }
}
