/*
 * Drives an energy gauge: SetFillCount sets a filled mask to the share that remains and slides the
 * fire sprite up with the ratio.
 */
using UnityEngine;

public class SkillEnegryPanel : MonoBehaviour {
    private UIFilledSprite sprMask02;
    private Transform trFire2;

    // Use this for initialization
    void Awake() {
        sprMask02 = GetComponentInChildren<UIFilledSprite>();
        UISpriteAnimation[] aniSprs = transform.GetComponentsInChildren<UISpriteAnimation>();
        foreach(var aniSpr in aniSprs) {
            if (aniSpr.name == "spr_fire02") {
                trFire2 = aniSpr.transform;
            }
        }
    }

    public void SetFillCount(float radio) {
        
        // Example: radio 0.5 gives a mask fill of 0.5 and a fire y of 405 + 395 × 0.5 = 602.5, and
        // radio 1 puts the fire at 800.
        float fillCount = 1.0f - radio;
        sprMask02.fillAmount = fillCount;

        //405~800
        trFire2.localPosition = new Vector3(trFire2.localPosition.x, 405f + 395f * radio, trFire2.localPosition.z);
    }
	
}
