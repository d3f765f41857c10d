using System;
using UnityEngine;

/// <summary>
/// Draws the texture area in mOuter, which is normalized and set to the whole texture, as a single
/// quad.
/// </summary>
public class NGUICustomSprite : UIWidget
{
	protected Rect mOuterUV;


	protected Rect mOuter = new Rect(0f, 0f, 1f, 1f);
	public NGUICustomSprite()
	{
	}

	/// <summary>
	/// Outer UV coordinates in pixels.
	/// </summary>

	public Rect outerUV
	{
		get
		{
			UpdateUVs(false);
			return mOuterUV;
		}
	}

	/// <summary>
	/// Material used by the renderer.
	/// </summary>

	public override Material material
	{
		get
		{
			Material mat = base.material;

			if (mat == null)
			{
				MeshRenderer mr = GetComponent<MeshRenderer>();

				if (mr != null)
				{
					// Falls back to the MeshRenderer's material, keeps it as the widget material,
					// and refreshes the UVs.
					material = mat = mr.material;

					// We want to update texture coordinates after this operation
					if (mat != null)
						UpdateUVs(true);
				}
			}
			return mat;
		}
	}

	/// <summary>
	/// Update the tiling rectangle.
	/// </summary>

	public virtual void UpdateUVs(bool force)
	{
		// After the first conversion mOuterUV equals mOuter again, so only force or a change
		// triggers work.
		if (force || mOuter != mOuterUV)
		{
			Texture tex = mainTexture;

			if (tex != null)
			{
				// Converting to pixels and back snaps the rectangle to whole texels.
				mOuterUV = NGUIMath.ConvertToPixels(mOuter, tex.width, tex.height, true);
				mOuterUV = NGUIMath.ConvertToTexCoords(mOuterUV, tex.width, tex.height);
				mChanged = true;
			}
		}
	}

	protected override void OnStart()
	{
		UpdateUVs(true);
	}

	/// <summary>
	/// Need to update UV's even when the texture changes.
	/// </summary>

	public override bool OnUpdate()
	{
		UpdateUVs(false);
		return false;
	}

	/// <summary>
	/// Fill the buffers.
	/// </summary>

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
	{
		Vector2 uv0 = new Vector2(mOuterUV.xMin, mOuterUV.yMin);
		Vector2 uv1 = new Vector2(mOuterUV.xMax, mOuterUV.yMax);

		// A unit quad from (0,0) to (1,-1), sized by the widget's scale. The UVs below follow the
		// same corner order.
		verts.Add(new Vector3(1f, 0f, 0f));
		verts.Add(new Vector3(1, -1f, 0f));
		verts.Add(new Vector3(0f, -1f, 0f));
		verts.Add(new Vector3(0f, 0f, 0f));

		// Convert these coordinates into UVs and we're done
		uvs.Add(new Vector2(uv1.x, uv1.y));
		uvs.Add(new Vector2(uv1.x, uv0.y));
		uvs.Add(new Vector2(uv0.x, uv0.y));
		uvs.Add(new Vector2(uv0.x, uv1.y));

		Color colF = color;

		// Tints the widget by the panel colour as well.
		if (panel != null)
			colF *= panel.color;

		cols.Add(colF);
		cols.Add(colF);
		cols.Add(colF);
		cols.Add(colF);
	}
}
