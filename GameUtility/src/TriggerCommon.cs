/*
 * Trigger callbacks that tell cases apart by this object's name and by the other collider's
 * soldier or general tag. Every branch is empty, so entering the trigger changes nothing.
 */
using UnityEngine;

public class TriggerCommon : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
	
	}
    void Start()
    {

    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (this.gameObject.name == "Trigger_Stairs1")
        {
        }
        else if (this.gameObject.name == "Trigger_Pos1")
        {

        }
    }

    void OnTriggerEnter_Stairs1(Collider other)
    {
        if (other.gameObject.tag == GameUtility.Util.SOLDIER_TAG)
        {
        }
        else if (other.gameObject.tag == GameUtility.Util.GENERAL_TAG)
        {
        }
    }


}
