/*
 * Lights the child UISprites one after another, each for intervalTime seconds, while Play is
 * active.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelFrameAni : MonoBehaviour
{
    private List<UISprite> listGlow = new List<UISprite>();
    private bool isPlay = false;
    private float intervalTime = 0.1f;
    private float time = 0;
    private int index = 0;

    void Awake()
    {
        UISprite[] glowImages = this.GetComponentsInChildren<UISprite>();
        foreach (UISprite spr in glowImages)
        {
            spr.enabled = false;
            listGlow.Add(spr);
        }
    }

    void Update()
    {
        if (isPlay)
        {
            time += Time.deltaTime;
            if (time >= this.intervalTime)
            {
                // With three sprites and index 0, sprite 0 turns on, sprite 2 turns off and index
                // becomes 1. The list needs at least one sprite.
                int lastIndex = index - 1 < 0 ? listGlow.Count - 1 : index - 1;
                listGlow[index].enabled = true;
                listGlow[lastIndex].enabled = false;
                index = ++index % listGlow.Count;

                time = 0;
            }
        }
    }

    public void Play()
    {
        isPlay = true;
    }

    public void Stop()
    {
        isPlay = false;
        // Turns off the sprite that was lit last, the one before index.
        listGlow[(index - 1 + listGlow.Count) % listGlow.Count].enabled = false;
    }
}
