/*
 * Spins a loading indicator around the axis held in Rotate. In Easing mode it turns continuously
 * at _speed degrees per second per axis unit. In Block mode it jumps in _num equal steps per full
 * turn, one step every _time/_num seconds.
 */
using UnityEngine;

public class UILoadingControl : MonoBehaviour
{

    public enum RotateType
    {
        Easing = 1,
        Block  = 2
    }

    [SerializeField]
    [HideInInspector]
    public Transform    _transform; // Cache Transform
    [SerializeField]
    [HideInInspector]
    float               _timer;

    [SerializeField][HideInInspector]
    public int          _num = 24; 
    [HideInInspector]
    [SerializeField]
    public Space        _space = Space.Self;
    [SerializeField]
    [HideInInspector]
    public RotateType   _type = RotateType.Block;
    [HideInInspector]
    [SerializeField]
    public float          _time = 0.75f;

    [HideInInspector]
    [SerializeField]
    public float          _speed = 480f;
    [SerializeField]
    [HideInInspector]
    Vector3              _rotate = new Vector3(0, 0, -1);

    public Vector3 Rotate
    {
        get
        {
            return _rotate;
        }
        set
        {
            // Each component is clamped to -1..1, so (0,0,-3) is stored as (0,0,-1).
            var tt = value;
            tt.x = Mathf.Clamp(tt.x, -1f, 1f);
            tt.y = Mathf.Clamp(tt.y, -1f, 1f);
            tt.z = Mathf.Clamp(tt.z, -1f, 1f);
            _rotate = tt;
        }
    }
    public void Update()
    {
        if (_transform == null) _transform = transform;

        if (_type == RotateType.Easing)
        {
            _transform.Rotate(_rotate * _speed * Time.deltaTime, _space);
        }
        else
        {
            // With _time 0.75 and _num 24, a step fires after about 0.031 seconds. The interval is
            // subtracted rather than reset, so leftover time carries over, and at most one step
            // happens per frame.
            if (_timer > _time / _num)
            {
                Vector3 step = _transform.localRotation.eulerAngles;
                step += _rotate * (360f / _num);
                _transform.localRotation = Quaternion.Euler(step);
                _timer -= _time / _num;
            }
            _timer += Time.deltaTime;
        }
    }
}
