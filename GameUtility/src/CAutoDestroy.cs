/*
 * Destroys its GameObject once frame time accumulated since Start passes _time seconds, calling
 * the optional callback just before. Setting Time also restarts the countdown.
 */
using UnityEngine;

public class CAutoDestroy : MonoBehaviour
{
    public delegate void CallBack();
    private CallBack _callBack = null;
    private float _dTime = 0;
    public float _time = 0.4f;
    public float Time
    {
        get { return _time; }
        set { _time = value; _dTime = 0; }
    }
    
    public CallBack CallBackFunction
    {
        get { return _callBack; }
        set { _callBack = value; }
    }
    
    public void Start()
    {
        _dTime = 0;
    }
    
    public void Update()
    {
        if ((_dTime += UnityEngine.Time.deltaTime) > _time)
        {
            if (_callBack != null)
                _callBack();
            
            GameObject.Destroy(this.gameObject);
        }
    }
}
