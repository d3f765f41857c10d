/*
 * Steps through the _object list one object at a time. Awake hides every object, activates the
 * first long enough to send OnClick to its colliders, and hides it again if _delay[0] is positive.
 * Setting _statu makes Update show _object[_cusIndex] after its delay and advance the index.
 * OnNextStep hides the current object and then either arms the next one or asks the grandparent to
 * Destroy. OnClick_Next starts the sequence, forwards a ray through SendRay when _rayInheritance
 * is set for the step, or advances directly.
 */
using UnityEngine;

public class HelpSystemCommonProcess : MonoBehaviour {

    public GameObject[] _object;
    public bool[] _rayInheritance;
    public float[] _delay;

    private int _cusIndex = 0;
    private float _time = 0;

    public Collider[] _tempCollider;

    #region MonoBehaviour messages
    private bool _statu = false;
    
    public void Awake()
    {
        if (_object.Length != _rayInheritance.Length)
        {
            Debug.Log("RayInheritance 和 Object 的数量不匹配");
        }
        foreach (GameObject child in _object)
        {
            child.SetActiveRecursively(false);
        }
        _object[0].SetActiveRecursively(true);
        Collider[] coll = _object[0].GetComponentsInChildren<Collider>();
        foreach (Collider _c in coll)
        {
            _c.transform.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        if (_delay.Length > 0 && _delay[0] > 0)
            _object[0].SetActiveRecursively(false);
    }

    public void Update()
    {
        if (_statu)
        {
            // With no _delay entries the next object appears on the next frame; otherwise it
            // appears after _delay[_cusIndex] seconds.
            if ( _delay == null || _delay.Length <= 0 || (_time += Time.deltaTime) > _delay[_cusIndex] )
            {
                _object[_cusIndex++].SetActiveRecursively(true);
                _statu = false;
                _time = 0;
            }
        }    
        
    }
    #endregion

    public void OnNextStep()
    {
        _object[_cusIndex-1].SetActiveRecursively(false);
        if (_cusIndex >= _object.Length)
        {
            transform.parent.parent.SendMessage("Destroy");
        }
        else
        {
            _statu = true;  
        }
        
    }

    public void OnClick_Next(GameObject obj)
    {
        BoxCollider coll = null;
        if(obj != null)
        {
            coll = obj.GetComponent<BoxCollider>();
        }
        if (_cusIndex <= 0)
        {
            _statu = true;
        }
        else if (_rayInheritance[_cusIndex - 1])
		{
			// An assigned _tempCollider for the current step is used in place of the clicked
			// object's collider.
			if(_tempCollider != null && _tempCollider.Length >= _cusIndex && _tempCollider[_cusIndex-1] != null)
			{
				transform.parent.parent.SendMessage("SendRay", _tempCollider[_cusIndex - 1], SendMessageOptions.DontRequireReceiver);
			}
			else
			{
	            transform.parent.parent.SendMessage("SendRay", coll, SendMessageOptions.DontRequireReceiver);	
			}

		}
		else
		{
            OnNextStep();	
		}
    }
}
