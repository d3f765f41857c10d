/*
 * Keeps this object at the world position of a named HelpSource plus offsetPos. It searches under
 * the 2D UI root by sourceName and retries every frame until the target is found. Once found, it
 * copies the target's position each Update.
 */
using UnityEngine;

/// <summary>
/// tutorial help system Ray 移动，跟随其他控件。
/// </summary>
public class HelpFllowTarget : MonoBehaviour {

	public string targetName = string.Empty;
	private HelpSource targetObject = null;
	public Vector3 offsetPos = Vector3.zero;


    #region MonoBehaviour messages

    public void Awake() { }

    public void Start()
    {
        FindTarget();
        UpdatePosition();
    }

    public void Update()
    {
        if (targetObject == null)
        {
            FindTarget();
        }

        UpdatePosition();
    }

    #endregion
	
	void FindTarget()
    {
        if ((targetName == null) || (targetName == string.Empty))
        {
            return;
        }

        // Only active children are searched, so an inactive target is found once it becomes
        // active.
        HelpSource[] arrayObject = InterfaceManager.Instance.root2D.GetComponentsInChildren<HelpSource>();

        foreach (HelpSource source in arrayObject)
        {
            if (source.sourceName == targetName)
            {
                targetObject = source;
                break;
            }
        }
    }


    void UpdatePosition()
    {
        if (targetObject == null)
        {
            return;
        }

        transform.position = targetObject.transform.position + offsetPos;
    }
}
