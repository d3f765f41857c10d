/*
 * Plays a short pop-in for a time-over notice, then removes itself. Awake starts the frame at half
 * size and tweens it to full over 0.3 seconds, and samples the image's TweenColor at its start.
 * Start schedules destruction of the whole object after destroyTime seconds.
 */
using UnityEngine;

public class TimeOverEffect : MonoBehaviour {
	public GameObject _frame;
	public UISprite _image;
	public float destroyTime = 2.0f;
	// Use this for initialization
	public void Awake() {
        if (_frame != null)
        {
            _frame.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            iTween.ScaleTo(_frame, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.linear));
        }

        if (_image != null)
        {
            TweenColor c = _image.GetComponent<TweenColor>();
            if (c != null)
            {
                c.Sample(0.0f, false);
            }

        }
	}
	
	// Update is called once per frame
	public void Update() {
	
	}

    public void Start()
    {
        GameObject.Destroy(this.gameObject, destroyTime);
    }
}
