/*
 * NGUI sprite that shows only a centred mCardWidth by mCardHeight part of its atlas region,
 * keeping any side that is already smaller.
 */
using UnityEngine;

public class UICardSprite : UISprite
{
    [HideInInspector][SerializeField]
    public int mCardWidth = 256;
    [HideInInspector][SerializeField]
    public int mCardHeight = 256;

    public override void UpdateUVs(bool force)
    {
        if (this.sprite == null)
        {
            return;
        }
        // Skips the work unless forced or the atlas region has changed since the last update.
        if (!force && this.mOuter == this.mSprite.outer)
        {
            return;
        }
        Texture mainTexture = base.mainTexture;
        if (mainTexture == null)
        {
            return;
        }
        this.mOuter = this.mSprite.outer;
        this.mOuterUV = this.mOuter;
        // For a 300 by 200 region and a 256 by 256 card, the width becomes 256 with x moved by 22,
        // and the height stays 200. The result is converted to texture coordinates only for
        // atlases in pixel units.
        float num = Mathf.Min(this.mOuterUV.width, (float)this.mCardWidth);
        float num2 = Mathf.Min(this.mOuterUV.height, (float)this.mCardHeight);
        this.mOuterUV.x = this.mOuterUV.x + (this.mOuterUV.width - num) / 2f;
        this.mOuterUV.y = this.mOuterUV.y + (this.mOuterUV.height - num2) / 2f;
        this.mOuterUV.width = num;
        this.mOuterUV.height = num2;

        if (this.mAtlas.coordinates == UIAtlas.Coordinates.Pixels)
        {
            this.mOuterUV = NGUIMath.ConvertToTexCoords(this.mOuterUV, mainTexture.width, mainTexture.height);
        }

        this.mChanged = true;
    }
}
