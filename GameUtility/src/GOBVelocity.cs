/*
 * Moves an owning GameObj from a child Animation clip. While a clip plays, each frame's change in
 * this transform's local position, rotation and scale is applied to the owner, with position
 * clamped to the map's grid pixel range. When the clip stops, the owner drops to Y 0 and a
 * MovableObject owner gets OnVelocityEnd.
 */
using UnityEngine;

public class GOBVelocity : MonoBehaviour
{
    protected GameObj m_pOwner;
    protected Animation m_animation;    
     
    protected bool m_bPlay;
    protected Vector3 m_lastPosition = Vector3.zero;
    protected Vector3 m_lastRotation = Vector3.zero;
    protected Vector3 m_lastScale = Vector3.one;    

    /// <summary>
    /// Disabled at once so nothing plays and Update stays idle until PlayAnim enables it.
    /// </summary>
    void Awake()
    {
        m_animation = GetComponent<Animation>();
        if (m_animation != null)
            m_animation.enabled = false;
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (m_animation == null || !m_animation.enabled)
        {
            return;
        }
        
        // Runs before the end check, so the motion of the clip's last frame still reaches the
        // owner.
        updatePosition();

        if (m_bPlay)
        {   
            if (!m_animation.isPlaying)
            {
                m_bPlay = false;
                m_animation.enabled = false;  

                if (m_pOwner != null)
                    m_pOwner.setPositionY(0); 

                if (m_pOwner != null && m_pOwner.isMovableObject())
                {
                    // 通知引擎速度动画播放完毕
                    (m_pOwner as MovableObject).OnVelocityEnd();
                }
            }
        }
    }

    public bool isPlay
    {
        get {return m_bPlay;}
    }

    /// <summary>
    /// Y is negated and, for a right-facing owner, X is mirrored before clamping; the range's y1
    /// and y2 bound Z. Example: owner facing left at x = 10, range x1 = 0, clip delta x = -15: the
    /// delta is cut to -10 so the owner stops at 0.
    /// </summary>
    private void updatePosition()
    {
        if (!m_bPlay)
            return;

        if (m_pOwner == null)
            return;

        Vector3 keyFram = transform.localPosition - m_lastPosition;
        Vector3 rotFram = transform.localRotation.eulerAngles - m_lastRotation;
        Vector3 scaleFram = transform.localScale - m_lastScale;

        keyFram.y = -keyFram.y;

        if (m_pOwner.getDirection() == GOBDefine.OBJ_DIR_RIGHT)
        {
            keyFram.x = -keyFram.x;
        }
        
        MapStage.RangePos rangePos = SceneManager.Instance.getMapStage().getGridPixelRange();

        if (m_pOwner.getPositionX() + keyFram.x < rangePos.x1)
        {
           keyFram.x = rangePos.x1 - m_pOwner.getPositionX();
        }
        if (m_pOwner.getPositionX() + keyFram.x > rangePos.x2)
        {
            keyFram.x = rangePos.x2 - m_pOwner.getPositionX(); 
        }
        if (m_pOwner.getPositionZ() + keyFram.z < rangePos.y1)
        {
            keyFram.z = rangePos.y1 - m_pOwner.getPositionZ();
        }
        if (m_pOwner.getPositionZ() + keyFram.z > rangePos.y2)
        {
           keyFram.z = rangePos.y2 - m_pOwner.getPositionZ();
        }
        
        m_pOwner.changePosition(keyFram.x, keyFram.y, keyFram.z);
        m_pOwner.transform.Rotate(rotFram);
        m_pOwner.transform.localScale += scaleFram;
     
        m_lastPosition = transform.localPosition;
        m_lastRotation = transform.localRotation.eulerAngles;
        m_lastScale = transform.localScale;
    }

    public void setGOB(GameObj owner)
    {
        m_pOwner = owner;
    }
    
    /// <summary>
    /// Zeroes the baselines and snaps the transform to them, so the next delta is measured from the
    /// origin; it also stops updatePosition until PlayAnim sets m_bPlay again.
    /// </summary>
    public void Reset()
    {
        m_bPlay = false;
        m_lastPosition = Vector3.zero;
        m_lastRotation = Vector3.zero;
        m_lastScale = Vector3.one;

        transform.localPosition = m_lastPosition;
        transform.localRotation = Quaternion.Euler(m_lastRotation);
        transform.localScale = m_lastScale;
    }

    public bool PlayAnim(string name)
    {
        if (m_animation == null)
            return false;

        m_animation.enabled = true;
         AnimationClip clip = m_animation.GetClip(name);
        if (clip == null)
            return false;

        // Reset comes before Play so the first frame's delta starts from the zero pose rather than
        // where the last clip ended.
        Reset();
        
        m_animation.clip = clip;
        m_animation.Play();
        
        m_bPlay = true;

        return true;
    }
}
