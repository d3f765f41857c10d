/*
 * Shows the renderer material's main texture on a one-quad mesh sized at 320 texels per unit,
 * pivoted at bottom centre. Awake creates the mesh for the MeshFilter, Start fills it through
 * Build, and OnDestroy frees it.
 */
using UnityEngine;

public class tk2dCustomSprite : MonoBehaviour {
	private Mesh mesh;

	private Vector3[] meshVertices;

	private Color[] meshColors;

	private Vector2[] meshUvs;

	private void Awake()
	{
		mesh = new Mesh();
		mesh.hideFlags = HideFlags.DontSave;
		GetComponent<MeshFilter>().mesh = mesh;
	}

	private void Start()
	{
		Build();
	}

	private void OnDestroy()
	{
		if ((bool)(Object)mesh)
		{
			UnityEngine.Object.Destroy(mesh);
		}
	}

	public void Build()
	{
		if ((Object)mesh == (Object)null)
		{
			mesh = new Mesh();
			mesh.hideFlags = HideFlags.DontSave;
			GetComponent<MeshFilter>().mesh = mesh;
		}
		MeshRenderer component = GetComponent<MeshRenderer>();
		// Without a renderer, material or texture, the mesh is left as it was.
		if ((Object)component == (Object)null || (Object)component.material == (Object)null)
		{
			return;
		}
		Texture mainTexture = component.material.mainTexture;
		if ((Object)mainTexture == (Object)null)
		{
			return;
		}
		meshVertices = new Vector3[4];
		meshVertices[0] = new Vector3(0.5f, 1f, 0f);
		meshVertices[1] = new Vector3(0.5f, 0f, 0f);
		meshVertices[2] = new Vector3(-0.5f, 0f, 0f);
		meshVertices[3] = new Vector3(-0.5f, 1f, 0f);
		float num = 320f;
		// A 640x320 texture gives x from -1 to 1 and y from 0 to 1.
		meshVertices[0].x *= mainTexture.width / num;
		meshVertices[0].y *= mainTexture.height / num;
		meshVertices[1].x *= mainTexture.width / num;
		meshVertices[1].y *= mainTexture.height / num;
		meshVertices[2].x *= mainTexture.width / num;
		meshVertices[2].y *= mainTexture.height / num;
		meshVertices[3].x *= mainTexture.width / num;
		meshVertices[3].y *= mainTexture.height / num;
		meshColors = new Color[4];
		Color white = new Color(1f, 1f, 1f, 1f);
		meshColors[0] = white;
		meshColors[1] = white;
		meshColors[2] = white;
		meshColors[3] = white;
		Vector2 vector = new Vector2(0f, 0f);
		Vector2 vector2 = new Vector2(1f, 1f);
		meshUvs = new Vector2[4];
		// UVs put texture corners on matching vertices: 0 top-right, 1 bottom-right, 2
		// bottom-left, 3 top-left.
		meshUvs[0] = vector2;
		meshUvs[1] = new Vector2(vector2.x, vector.y);
		meshUvs[2] = vector;
		meshUvs[3] = new Vector2(vector.x, vector2.y);
		// Clearing first keeps the new vertices from being checked against old triangle indices.
		mesh.Clear();
		mesh.vertices = meshVertices;
		mesh.colors = meshColors;
		mesh.uv = meshUvs;
		// The two triangles share the 1-3 diagonal.
		mesh.triangles = new int[6]
		{
			0,
			1,
			3,
			2,
			3,
			1
		};
	}
}
