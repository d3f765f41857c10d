/*
 * Shows random paired effects on a loop: after a wait it loads the left and right prefabs at one
 * random index under _tranEffect and keeps them for a random x–y span. It then clears them and
 * waits a random z–w span.
 */
using UnityEngine;

public class InfoEffect : BaseUI {
    public GameObject[] _groupLeft;
    public GameObject[] _groupRight;

    public Vector4[] _effectTime;
    public Transform _tranEffect;

    int _index;
    float _waitTime;
    float _time;
    bool _isInEffect = false;

    public void Awake() {
        Clear(_tranEffect);
    }

    public void Update() {
        _time += Time.deltaTime;
        if (_time > _waitTime && !_isInEffect) {
            // _groupRight and _effectTime need at least as many entries as _groupLeft, since they
            // are read at the same index.
            _index = Random.Range(0, _groupLeft.Length);

            InterfaceManager.Instance.LoadUI(_groupLeft[_index], _tranEffect.gameObject, 0f);
            InterfaceManager.Instance.LoadUI(_groupRight[_index], _tranEffect.gameObject, 0f);
            // _time keeps counting from its last reset, so the display time is added to the
            // elapsed wait rather than replacing it.
            _waitTime = _waitTime + Random.Range(_effectTime[_index].x, _effectTime[_index].y);

            _isInEffect = true;
        }

        if (_time > _waitTime && _isInEffect) {
            Clear(_tranEffect);
            _waitTime = Random.Range(_effectTime[_index].z, _effectTime[_index].w);
            _time = 0;

            _isInEffect = false;
        }
    }
}
