/*
 * Drives one intro unit. Match sets a direction, speed and distance that Update consumes each
 * frame, switching child tk2d sprites from run to stand on arrival. PlayAnim, SetDirection and
 * RandomDeath play clips, flip facing and stage a delayed death.
 */
using UnityEngine;
using System.Collections;

public class SoldierIntro : MonoBehaviour
{
    float mMatchVel;
    float mMatchDist;
    Vector3 mMatchDir = Vector3.zero;

    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        // Each frame moves speed × deltaTime along the direction and subtracts that from the
        // remaining distance. The last step can overshoot by up to one frame's travel, and stand
        // plays once the remainder goes negative.
        if (mMatchDist > 0)
        {
            float deltadist = mMatchVel * Time.deltaTime;
            transform.position += mMatchDir * deltadist;
            mMatchDist -= deltadist;
            if (mMatchDist < 0)
            {
                tk2dAnimatedSprite[] aniList = GetComponentsInChildren<tk2dAnimatedSprite>();
                foreach (tk2dAnimatedSprite ani in aniList)
                {
                    ani.Play("stand");
                }
            }
        }
    }

    /// <summary>
    /// 设置朝向
    /// </summary>
    /// <param name="dir">Dir.0 向左,1 向右</param>
    public void SetDirection(int dir)
    {
        // Any value other than 0 gives the unrotated facing.
        if (dir == 0)
        {
            gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            gameObject.transform.localRotation = Quaternion.identity;
        }
    }

    public void PlayAnim(string name, bool loop = false)
    {
        tk2dAnimatedSprite[] aniList = GetComponentsInChildren<tk2dAnimatedSprite>();
        foreach (tk2dAnimatedSprite ani in aniList)
        {
            ani.Play(name);
            if (loop)
            {
                ani.CurrentClip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
            }
            else
            {
                ani.CurrentClip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Once;
            }
        }
    }

    public void RandomDeath(bool destroy = true)
    {
        StartCoroutine(doRandomDeath(destroy));
    }

    IEnumerator doRandomDeath(bool destroy = true)
    {
        // The random 0–0.5 s wait staggers deaths across a group. With destroy set, the object is
        // removed 0.5 s after the death clip, so 0.5–1.0 s after the call.
        yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));
        PlayAnim("death");
        Animation ani = gameObject.GetComponentInChildren<Animation>();
        if (ani != null)
        {
            ani.Play();
        }

        yield return new WaitForSeconds(0.5f);
        if (destroy)
        {
            Destroy(gameObject);
        }
    }

    public void Match(Vector3 dir, float vel, float dist)
    {
        mMatchDir = dir;
        mMatchVel = vel;
        mMatchDist = dist;

        tk2dAnimatedSprite[] aniList = GetComponentsInChildren<tk2dAnimatedSprite>();
        foreach (tk2dAnimatedSprite ani in aniList)
        {
            ani.playAutomatically = false;
            ani.Play("run");

            // Multiplies whatever frame rate the clip already has by vel × 1.07; for example, vel
            // 1.5 gives ×1.605.
            ani.ClipFps = ani.ClipFps * vel * 1.07f;
        }
    }
}
