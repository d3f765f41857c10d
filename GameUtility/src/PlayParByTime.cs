/*
 * Hides the mesh until StartTime seconds have passed, then plays AnimationName and shows the mesh.
 * From then on it rotates the object each frame about the enabled axes, at ratio times Speed
 * degrees per second.
 */
using UnityEngine;

public class PlayParByTime : MonoBehaviour
{
	public float StartTime;
	public string AnimationName;
	public bool IsRotateX = false;
	public bool IsRotateY = false;
	public bool IsRotateZ = false;
	public float RotateXRatio = 0;
	public float RotateYRatio = 0;
	public float RotateZRatio = 0;
	public float Speed = 0;
	
	Animation animePar;
	MeshRenderer meshRender;
	float time;
	
	bool isPlay = false;
	void Awake(){
		animePar = GetComponent<Animation>();
		meshRender = GetComponent<MeshRenderer>();
		if(meshRender != null){
			meshRender.enabled = false;	
		}
	}
	
	void Update ()
	{
		if(!isPlay){
			time += Time.deltaTime;
			if(time >= StartTime)
			{
				animePar.Play(AnimationName);
				meshRender.enabled = true;	
				isPlay = true;
			}	
		}
		
		// Rotation begins on the same frame the animation starts.
		if(isPlay){
			if(IsRotateX){
				transform.Rotate( new Vector3(RotateXRatio, 0, 0) * Time.deltaTime * Speed );
			}
			if(IsRotateY){
				transform.Rotate( new Vector3(0, RotateYRatio, 0) * Time.deltaTime * Speed );
			}
			if(IsRotateZ){
				transform.Rotate( new Vector3(0, 0, RotateZRatio) * Time.deltaTime * Speed );
			}
		}
		
	}
}
