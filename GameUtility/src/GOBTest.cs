/*
 * Each time its object is enabled, makes the sibling MovableObject play the animation slot chosen
 * in the inspector and, if a name is set, a velocity animation; disabling returns the object to
 * idle and resets the velocity animation.
 */
using UnityEngine;

public class GOBTest : MonoBehaviour
{
    /// <summary>
    /// Cast to int and passed to PlayAnim, so its order must match the OBJ_ANI slots 0 to 19 in
    /// GOBDefine.
    /// </summary>
    public enum ANI_DEF
    {
        IDLE,
        WALK,
        RUN,
        ATTACK1,
        ATTACK2,
        ATTACK3,
        SKILL01,
        SKILL02,
        SKILL03,
        SKILL04,
        SKILL05,
        SKILL06,
        SKILL07,
        SKILL08,
        SKILL09,
        SKILL10,
        DAMAGE,
        DEATH,   
        DIRECT,   
        PARRY,
    };
    protected MovableObject obj;
    public ANI_DEF ani;
    /// <summary>
    /// Empty means no velocity animation is played or reset.
    /// </summary>
    public string vel = string.Empty;
    // Use this for initialization
    void Awake()
    {
        obj = GetComponent<MovableObject>();           
    }

    // Use this for initialization
    void Start () 
    {             
        
    }

    void OnEnable()
    {
        if (obj == null)
            return;

        obj.PlayAnim((int)ani);

        if (vel != string.Empty)
            obj.PlayVelocity(vel);
    }

    void OnDisable()
    {
        if (obj == null)
            return;

        obj.setAction(GOBDefine.OBJ_ACTION_IDLE, true);

        if (vel != string.Empty)
        {
            if (obj.Velocity != null)
            {   
                obj.Velocity.Reset();            
            }
        }        
    }

	// Update is called once per frame
	void Update () 
    {              
	}
}
