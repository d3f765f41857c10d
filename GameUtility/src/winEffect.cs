/*
 * Plays a win pop-in and removes itself. Awake collects child NGUIExtraControl components by name
 * and takes the one named "frame". It shrinks that frame from double size to 0.75 with an elastic
 * ease while shaking both it and the camera. Start destroys the object after destroyTime seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class winEffect : MonoBehaviour {
	const string STR_FRAME = "frame";

	Dictionary<string, NGUIExtraControl> m_controlList;
	public float destroyTime = 2.0f;
	// Use this for initialization
	public void Awake () {       
        m_controlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] controls = this.GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl item in controls)
        {
            // Duplicate names keep the last component found; with no "frame" child, the lookup
            // below throws KeyNotFoundException.
            m_controlList[item.name] = item;
        }

        //Animate the frame
        GameObject frameGo = m_controlList[STR_FRAME].gameObject;
        frameGo.transform.localScale = new Vector3(2, 2, 1);
		iTween.ScaleTo(frameGo,iTween.Hash("scale", new Vector3(0.75f, 0.75f, 1), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.easeOutElastic));


		// Uses the same amount and timings as the camera shake on the next line.
		iTween.ShakePosition (frameGo,new Vector3(0.05f,0.05f,0.0f),0.5f,0.2f);
		CameraControl.Instance.CameraShake(new Vector3(0.05f,0.05f,0.0f),0.5f,0.2f);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

    public void Start()
    {
        GameObject.Destroy(this.gameObject, destroyTime);
    }
}
