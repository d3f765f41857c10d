/*
 * Holds a talk id, an index read from the object name and two marker objects whose local positions
 * place the tutorial image and the talk frame.
 */
using UnityEngine;

public class TutorialTalkInfo : MonoBehaviour
{
    public int _TalkID ;

    public GameObject _TalkImagePosition;

    public GameObject _TalkFramePosition;


    private int _index;

    public void Awake()
    {
        string[] results = name.Split(new char[] { '_' });

        // The index is the part after the first underscore, so "Talk_3" gives 3; without an
        // underscore the index stays 0.
        if (results.Length >= 2)
        {
            _index = System.Convert.ToInt32(results[1]);
        }
    }
    public int index
    {
        get { return _index; }
    }

    public int talkID
    {
        get { return _TalkID; }
    }

    public Vector3 imageFramePos
    {
        get { return _TalkImagePosition.transform.localPosition;}
    }

    public Vector3 talkFramePos
    {
        get { return _TalkFramePosition.transform.localPosition;}
    }
}
