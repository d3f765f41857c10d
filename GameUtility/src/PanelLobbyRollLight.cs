/*
 * Plays a lobby light-sweep effect by restarting a TweenPosition on a child object at random
 * intervals. Awake finds the child components by object name and speeds up the star clips.
 * FixedUpdate counts time until the current interval runs out, replays the tween and picks the
 * next interval.
 */
using System;
using UnityEngine;

/// <summary>
/// 大厅流光效果
/// </summary>
public class PanelLobbyRollLight : MonoBehaviour {

    TweenPosition tweenPos;
    Animation aniStar;
    Animation aniGlowStar;

    private float time = 0;
    private float cd = 1;

    private void Awake()
    {
        // The children named spr_star and spr_star_glow must exist and carry Animation components
        // with these clips, or the speed settings below fail on a null reference.
        Transform[] trans = this.GetComponentsInChildren<Transform> ();
        foreach(Transform t in trans)
        {
            if(t.name == "spr_star")
            {
                aniStar = t.GetComponent<Animation>();
            }
            else if(t.name == "spr_star_glow")
            {
                aniGlowStar = t.GetComponent<Animation>();
            }
            else if(t.name == "Trans")
            {
                tweenPos = t.GetComponentInChildren<TweenPosition>();
            }
        }

        aniStar["star_scale"].speed = 1.5f;
        aniGlowStar["starglow_scale"].speed = 1.5f;
    }

    private void FixedUpdate()
    {
        if (time < cd)
        {
            time += Time.deltaTime;
            if (time >= cd)
            {
                //播放流光动画
                this.playRollLightAni(true);
                // The int overload of Range excludes its upper bound, so sweeps come 4 to 7 whole
                // seconds apart. The first sweep comes after 1 second.
                cd = UnityEngine.Random.Range(4, 8);
                time = 0;
            }
        }
    }

    /// <summary>
    /// 播放流光动画
    /// </summary>
    private void playRollLightAni(bool isPlay)
    {
        tweenPos.Reset();
        tweenPos.Play(true);
    }

    /// <summary>
    /// 播放闪星动画
    /// </summary>
    private void playStarAni()
    {
        aniStar.Play("star_scale");
        aniGlowStar.Play("starglow_scale");
    }
}
