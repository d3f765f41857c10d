/*
 * Plays a reveal of several recruited generals. Show stores the ids, hides the continue prompt,
 * locks itself and activates the view. The next Update starts ShowList, which spawns start and
 * middle effects and then, for each id, a GeneralFrame that moves and shrinks into its slot in
 * _pointList. After the end effect it re-enables continue and unlocks. OnClick_Back hides the view
 * and hands control back to GeneralRecruitUI.
 */
using System.Collections;
using UnityEngine;

public class GeneralRecruitShowMultiUI : BaseUI
{
    public GeneralRecruitUI _generalRecruitUI;
    public BoxCollider _continueCollider;
    public UILabel _onClickContinue;
    public GameObject _frame;
    public GameObject _drawPoint;
    public Transform[] _pointList;
    public Animation _animation;
    public GameObject _effect;
    public GameObject _effectStart;
    public GameObject _effectMid;
    public GameObject _effectEnd;
    public iTween.EaseType _type = iTween.EaseType.linear;
    public iTween.EaseType _typeScale = iTween.EaseType.linear;
    private bool _lock;
    private int[] _id;
    private bool _showList;

    public void Show(int[] id)
    {
        // While a reveal is running, further Show calls are ignored until ShowList clears the lock
        // at its end.
        if (_lock)
        {
            return;
        }

        _id = id;
        
        _onClickContinue.enabled = false;
        _continueCollider.enabled = false;

        _lock = true;
        gameObject.SetActiveRecursively(true);
        // Update clears this flag after starting the coroutine, so ShowList runs once per accepted
        // Show.
        _showList = true;
    }

    public void Update()
    {
        if (_showList)
        {
            StartCoroutine(ShowList());
            _showList = false;
        }
    }

    public IEnumerator ShowList()
    {
        Clear(_effect.transform);
        Clear(_drawPoint.transform);

        // The start effect is destroyed after 4.5 s and the middle effect after 11.5 s, counted
        // from their creation.
        Destroy(InterfaceManager.Instance.LoadUI(_effectStart, _effect, 0f), 4.5f);

        yield return new WaitForSeconds(1f);

        Destroy(InterfaceManager.Instance.LoadUI(_effectMid, _effect, 0f), 11.5f);

        yield return new WaitForSeconds(0.5f);

        // i selects the target slot, so _pointList needs at least as many entries as there are
        // ids.
        var i = 0;
        foreach (var id in _id)
        {
            var frame = InterfaceManager.Instance.LoadUI(_frame, _drawPoint.gameObject, 0f);
            frame.transform.localPosition = new Vector3(0f, 0f, -50f);
            frame.transform.localScale = Vector3.one;
            frame.GetComponent<GeneralFrame>().Show((uint)id);
            frame.GetComponent<GeneralFrame>().ShowProperty(0.5f);

            // Each id takes 0.6 + 0.5 = 1.1 s. For example, five ids give 1 + 0.5 + 5.5 + 2 = 9 s
            // before continue is enabled.
            yield return new WaitForSeconds(0.6f);

            var remap = new Hashtable();
            remap.Add("from", frame.transform.localPosition);
            remap.Add("position", _pointList[i++].localPosition);
            remap.Add("time", 0.4f);
            remap.Add("easetype", _type);
            remap.Add("islocal", true);
            iTween.MoveTo(frame, remap);

            remap = new Hashtable();
            remap.Add("from", frame.transform.localPosition);
            remap.Add("scale", new Vector3(0.6f, 0.6f, 0.6f));
            remap.Add("time", 0.4f);
            remap.Add("easetype", _typeScale);
            remap.Add("islocal", true);
            iTween.ScaleTo(frame, remap);

            yield return new WaitForSeconds(0.5f);
        }

        InterfaceManager.Instance.LoadUI(_effectEnd, _effect, 0f);

        yield return new WaitForSeconds(2f);

        _onClickContinue.enabled = true;
        _continueCollider.enabled = true;

        _lock = false;
    }

    /// <summary>
    /// Deactivating the view also stops a ShowList that is still running.
    /// </summary>
    public void OnClick_Back()
    {
        gameObject.SetActiveRecursively(false);
        _generalRecruitUI.OpenCamera();
        _generalRecruitUI.Success();
    }
}
