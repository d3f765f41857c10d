/*
 * Delays a skill cast. Update counts mCastTime down each frame and, when it reaches zero, calls
 * castSkill once; castSkill asks the owner to cast and removes this component. If no owner is set,
 * castSkill returns and the component stays.
 */
using UnityEngine;

public class skill_cast : MonoBehaviour
{
    private MovableObject m_pOwner          = null;
    public  float         mCastTime         = 2.0f;

    public MovableObject owner
    {
        get { return m_pOwner; }
        set { m_pOwner = value; }
    }

    public void castSkill()
    { 
        if (m_pOwner == null)
        {
            return;
        }

        m_pOwner.castSkill();

        Destroy(this);
    }

    public void Update()
    {
        if (mCastTime > 0.0f)
        {
            mCastTime -= Time.deltaTime;
            if (mCastTime <= 0.0f)
            {
                mCastTime = 0.0f;
                castSkill();
            }
        }
    }
}
