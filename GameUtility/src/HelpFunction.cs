/*
 * Shows a named HelpSource for a tutorial step and places it at the source's world position, using
 * either a clone parented under this object or the original. Update waits DelayTime seconds, then
 * on the second frame after that searches the 2D UI root, including inactive objects, and places
 * the object once. With IsMoveFunction it is an iTween MoveTo from the world origin, with the
 * object's box collider disabled until MoveToCompleted re-enables it. Otherwise the object jumps
 * straight to its place.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// tutorial help system ITWeet 移动，跟随target控件。
/// </summary>
public class HelpFunction : MonoBehaviour {

    public string targetName = string.Empty;
    public bool bCloneObject = true;
    public bool IsMoveFunction = false;
    public float DelayTime ;
    
	private HelpSource targetObject = null;
	private GameObject cloneObject = null;
    private Collider _collider;

    private int mUpdateCount = 0;

    #region MonoBehaviour messages

    public void Awake() { }

    public void Start()
    {
    }

    public void Update()
    {
        if ((DelayTime -= Time.deltaTime)>0) return;
        
        // mUpdateCount++ == 1 holds only on the second frame after the delay, so the search and
        // placement run at most once and a failed search is not retried.
        if (mUpdateCount++ == 1 && targetObject == null)
        {
            FindTarget();
            if (targetObject != null)
            {
                if (bCloneObject)
                {
                    CloneObject();

                    MoveObject(cloneObject, targetObject.transform.position);
                }
                else
                {
                    Vector3 tempPos = targetObject.transform.position;
                    // The original is moved to the origin first so that a tweened move travels
                    // from there back to its old spot.
                    targetObject.transform.position = Vector3.zero;
                    targetObject.gameObject.SetActiveRecursively(true);
                    MoveObject(targetObject.gameObject, tempPos);
                }
            }
        }
    }

    #endregion
	
	void FindTarget()
    {
        if ((targetName == null) || (targetName == string.Empty))
        {
            return;
        }

        HelpSource[] arrayObject = InterfaceManager.Instance.root2D.GetComponentsInChildren<HelpSource>(true);

        foreach (HelpSource source in arrayObject)
        {
            // A source with an empty sourceName is matched by its GameObject name.
            if ((string.IsNullOrEmpty(source.sourceName) ? source.gameObject.name : source.sourceName) == targetName)
            {
                targetObject = source;
                break;
            }
        }
    }


    void CloneObject()
    {
        if(targetObject == null)
        {
            return;
        }
        
        cloneObject = Instantiate(targetObject.gameObject) as GameObject;
		
        if (cloneObject == null)
        {
            return;
        }

        cloneObject.transform.parent = transform;
        cloneObject.transform.position = Vector3.zero;
        cloneObject.transform.localRotation = targetObject.transform.localRotation;
        cloneObject.transform.localScale = targetObject.transform.localScale;
        cloneObject.layer = gameObject.layer;
        
        cloneObject.SetActiveRecursively(true);
    }

    void MoveObject(GameObject moveObject, Vector3 pos)
    {
        if (moveObject == null)
        {
            return;
        }

        if (IsMoveFunction)
        {
            _collider = moveObject.GetComponentInChildren<BoxCollider>();
            if (_collider != null)
                _collider.enabled = false;


            // After a 0.8 s delay, the object moves to pos in world space over 1.2 s, and iTween
            // then calls MoveToCompleted on this object.
            Hashtable args = iTween.Hash("position", pos, "time", 1.2f, "delay", 0.8f, "islocal", false);
            args.Add("oncomplete", "MoveToCompleted");
            args.Add("oncompletetarget", gameObject);


            iTween.MoveTo(moveObject, args);
        }
        else
        {
            moveObject.transform.position = pos;
        }
    }
    
    public void MoveToCompleted()
    {
        if (_collider != null)
            _collider.enabled = true;
    }
}
