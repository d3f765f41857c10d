/*
 * Plays a flipbook from a texture sheet of X by Y frames. It scales the material's UVs to one cell
 * and steps the offset every speed seconds, starting at the top-left cell.
 */
using UnityEngine;

public class PlaySequenceTex : MonoBehaviour {
	private Material meshMaterial;
	
	public int X = 4;
	public int Y = 4;
	public float speed = 0.3f;
	
	float xRatio = 0;
	float yRatio = 0;
	float time = 0;
	private int index = 0;
	private float xTiling = 0.0f;
	private float yTiling = 0.0f;
	private float defaultOffsetY = 0;
	private float x = 0;
	private float y = 0;
	
	void Awake ()
	{
		xRatio = 1.0f/X;
		yRatio = 1.0f/Y;
		meshMaterial = gameObject.GetComponent<MeshRenderer>().material;
		if(meshMaterial == null){
			Debug.LogError("Can not find material for gameobject!!!");
			return;
		}
		
		
		defaultOffsetY = 1.0f - yRatio;
		meshMaterial.mainTextureScale = new Vector2(xRatio, yRatio);
		
		meshMaterial.mainTextureOffset = new Vector2(0, defaultOffsetY);
		
		x = 0;
		y = defaultOffsetY;
		
	}
	
	void Update () {
		time += Time.deltaTime;
		if(time >= speed){
			meshMaterial.mainTextureOffset = new Vector2(x, y);
			time = 0.0f;
			index++;
			// The column moves one cell right and wraps at 1; with X=4, offset 0.75 + 0.25 wraps
			// to 0.
			x = (meshMaterial.mainTextureOffset.x + xRatio) % 1;
			// index/X is integer division; with X=4 and Y=4, index 5 gives 0.75 - 1*0.25 = 0.5,
			// which is the second row from the top.
			y = defaultOffsetY - index/X * yRatio;
			
			if(index >= X*Y){
				index = 0;
			}
			
			
		}
	}
}
