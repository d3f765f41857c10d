/*
 * Keeps a scrolling stack of text lines under this object. Each Add creates a line from the
 * _objInfoText prefab and shifts every older line by _offset. Once more than _maxSaveNum lines are
 * held, the oldest one is destroyed.
 */
using UnityEngine;
using System.Collections;

public class BeatDongInfoList : MonoBehaviour
{
    public GameObject _objInfoText;
    public Vector3 _offset = Vector3.zero;
    public int _maxSaveNum = 50;

    private ArrayList _list = new ArrayList();

    public void Add(string str)
    {
        Transform tran = (Instantiate(_objInfoText, Vector3.zero, Quaternion.identity) as GameObject).transform;
        tran.parent = transform;
        tran.localPosition = Vector3.zero;
        tran.localScale = Vector3.one;
        tran.localRotation = Quaternion.identity;
        tran.GetComponent<LabFrameUI>().Init(str);

        // Only lines still tracked in _list are shifted; the new line stays at the local origin.
        foreach(Transform t in _list)
        {
            t.localPosition += _offset;
        }
        _list.Add(tran);

        // The oldest line is at index 0, because new lines are appended at the end.
        if(_list.Count > _maxSaveNum)
        {
            Destroy((_list[0] as Transform).gameObject);
            _list.RemoveAt(0);
        }
    }

    public void Add(string name, int hurt)
    {
        string str = GameConfig.Instance.GetGloableString(8370);

        Add(string.Format(str, name, hurt));
    }

    /// <summary>
    /// Destroys every child transform, not only the tracked lines, and then empties the list.
    /// </summary>
    public void Clear()
    {
        foreach(Transform t in transform)
        {
            Destroy(t.gameObject);
        }
        _list.Clear();
    }
}
