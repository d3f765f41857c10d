/*
 * Hosts a tutorial guide. Start registers this object with InterfaceManager and loads the prefab
 * for the current guide type under _drawPoint. OnDestroy reports the guide as complete to
 * TutorialManager. SendRay replays a click by casting a ray from the mouse or a collider's screen
 * position and sending OnClick and ITweenOnClick to whatever it hits. It then tells each child of
 * _drawPoint to advance with OnNextStep.
 */
using UnityEngine;

public class HelpSystem : MonoBehaviour {

    public Transform _drawPoint;
    public Camera _camera;
    #region MonoBehaviour messages

    public void Start()
    {
        InterfaceManager.Instance.helpSystem = this;
        LoadUI(TutorialManager.Instance.currGuideInfo.TypeID.ToString(), _drawPoint);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }


    public void OnDestroy()
    {
        TutorialManager.Instance.CompletedGuide();
    }

    #endregion



    public Transform LoadUI(string uiName, Transform parent)
    {
        string _name = uiName;
        string preFabName = "UIPerfab/HelpSystem/Package/" + _name;
        GameObject preFab = ResourceManager.Load(preFabName, typeof(GameObject)) as GameObject;
        // A missing prefab returns null and nothing is created.
        if (preFab == null) { return null; }
        GameObject uiObject = GameObject.Instantiate(preFab, Vector3.zero, Quaternion.identity) as GameObject;

        uiObject.transform.parent = parent.transform;
        uiObject.name = _name;
        Transform form = uiObject.transform;
        form.localScale = Vector3.one;
        form.localRotation = Quaternion.identity;

        return uiObject.transform;
    }



    public void SendRay(BoxCollider collider)
    {
        Ray ray; 
        if (collider == null)
        {
            ray =_camera.ScreenPointToRay(Input.mousePosition);
        }
        else
        {
            // The collider's center in world space is projected to the screen, so the ray is cast
            // as if that point were tapped.
            Vector3 pos = _camera.WorldToScreenPoint(collider.transform.TransformPoint(collider.center));
            pos.z = 0;
            ray = _camera.ScreenPointToRay(pos);
        }
        RaycastHit hit;
        int mask = int.MaxValue; 
        // The ray is tested against every layer except 29, up to 100 units away.
        mask &= ~(1 << 29);
        if (Physics.Raycast(ray, out hit, 100, mask))
        {
            Debug.Log(hit.transform.name);
            hit.transform.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            hit.transform.SendMessage("ITweenOnClick", SendMessageOptions.DontRequireReceiver);
            // The step advances whether or not the ray hits anything.
            NextStep();
		}
        else
            NextStep();

    }

    void NextStep()
    {
        foreach (Transform child in _drawPoint)
        {
            child.SendMessage("OnNextStep", SendMessageOptions.DontRequireReceiver);
        }
    }       
}
