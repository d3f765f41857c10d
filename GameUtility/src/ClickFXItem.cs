/*
 * Moves a particle effect to the current mouse position in UI units and replays it there.
 */
using UnityEngine;

public class ClickFXItem : MonoBehaviour
{
    private ParticleSystem par;

    private Transform trans;

    public UIRoot root;

    private float radio = 1;

    void Awake()
    {
        trans = transform;
        par = GetComponentInChildren<ParticleSystem>();
        if (par != null)
        {
            // The particles play at double speed.
            par.playbackSpeed = 2;
        }

        if (root == null)
        {
            root = GameObject.Find("UI Root (2D)").GetComponent<UIRoot>();
        }

        if (root != null)
        {
            // radio is screen pixels per UI unit: a 1080-pixel screen with manualHeight 720 gives
            // 1.5.
            radio = (float)Screen.height / (float)root.manualHeight;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Play()
    {
        if(par == null)
        {
            return;
        }

        // The mouse offset from screen center is divided by radio, so at that 1.5 ratio a click
        // 300 px right of center becomes local x 200.
        Vector2 v2 = new Vector2( Input.mousePosition.x - Screen.width / 2,Input.mousePosition.y - Screen.height / 2);
        v2 = new Vector2(v2.x / radio, v2.y / radio);

        trans.localPosition = new Vector3(v2.x,v2.y,trans.localPosition.z);
        // Clearing first removes particles left from the previous click, so each play starts
        // fresh.
        par.Clear();
        par.Play();
    }
}
