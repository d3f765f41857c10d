/*
 * Drives a stage camera from an animated object each frame while that animation plays. Start
 * caches the main stage camera and, unless the mode is NONE, raises Camera_Z_Up by 10 and lowers
 * Camera_Z_Down by 10. OnDestroy calls ResetCameraRange and puts the camera's local transform back
 * to identity. In RELATIVE mode Update adds the object's per-frame change in position, rotation
 * and scale to the camera, while ABSOLUTE mode copies its local values outright. setDir picks the
 * x mirroring each mode applies.
 */
using UnityEngine;

public class FXCamera : MonoBehaviour 
{
	public enum MOTION_MODE
	{
		NONE = 0,
		RELATIVE = 1,
		ABSOLUTE = 2,
	};
	
	public Animation mAnimationObj;
	public MOTION_MODE mMotionMode = MOTION_MODE.RELATIVE;
	protected StageCameras m_CameraObject;
	
	/// <summary>
	/// Last sampled values used by RELATIVE mode for per-frame deltas; they start at zero and one,
	/// so the first delta is the object's full offset from identity.
	/// </summary>
	protected Vector3 m_lastPosition = Vector3.zero;
	protected Vector3 m_lastRotation = Vector3.zero;
	protected Vector3 m_lastScale = Vector3.one;

	/// <summary>
	/// Compared with 1 in RELATIVE mode and with 0 in ABSOLUTE mode to decide whether x is
	/// mirrored; only setDir writes it.
	/// </summary>
	protected uint m_dir = 1;

	// Use this for initialization
	void Start () 
	{
		m_CameraObject = CameraControl.Instance.mainStageCameras;

		if (mMotionMode != MOTION_MODE.NONE)
		{
			CameraControl.Instance.Camera_Z_Up = CameraControl.Instance.Camera_Z_Up + 10;
			CameraControl.Instance.Camera_Z_Down = CameraControl.Instance.Camera_Z_Down - 10;
		}
	}

	void OnDestroy()
	{
		CameraControl.Instance.ResetCameraRange ();

		if(m_CameraObject != null)
		{
			m_CameraObject.transform.localPosition = Vector3.zero;
			m_CameraObject.transform.localRotation = Quaternion.Euler(0,0,0);
			m_CameraObject.transform.localScale= Vector3.one;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		this.updatePosition();
	}

	public bool isPlay()
	{
		if(mAnimationObj == null)
		{
			return false;
		}
		return mAnimationObj.isPlaying;
	}

	private void updatePosition()
	{
		if (!this.isPlay())
		{
			return;
		}
		
		if(mAnimationObj == null || m_CameraObject == null)
		{
			return;
		}
		
		if (mMotionMode == MOTION_MODE.RELATIVE)
		{
			this.updateRelPosition();
		}
		else if (mMotionMode == MOTION_MODE.ABSOLUTE)
		{
			this.updateAbsPosition();
		}
	}

	private void updateRelPosition()
	{
		Vector3 cposition = mAnimationObj.transform.localPosition-m_lastPosition;
		Vector3 rotation = mAnimationObj.transform.localRotation.eulerAngles-m_lastRotation;
		Vector3 scale = mAnimationObj.transform.localScale-m_lastScale;
		
		// Example: the object moves x from 1.0 to 1.5, so cposition.x is 0.5, and with m_dir 1 the
		// camera moves by -0.5.
		if(m_dir == 1)
		{
			cposition.x = -cposition.x;
		}
		
		// No Space is passed, so Translate and Rotate act in the camera's own local space and the
		// deltas build up on its current pose.
		m_CameraObject.transform.Translate(cposition);
		m_CameraObject.transform.Rotate(rotation);
		m_CameraObject.transform.localScale += scale;
		
		m_lastPosition = mAnimationObj.transform.localPosition;
		m_lastRotation = mAnimationObj.transform.localRotation.eulerAngles;
		m_lastScale = mAnimationObj.transform.localScale;
	}

	private void updateAbsPosition()
	{
		Vector3 cposition = mAnimationObj.transform.localPosition;
		Quaternion cquaternion = mAnimationObj.transform.localRotation;
		Vector3 cscale = mAnimationObj.transform.localScale;
		
		if(m_dir == 0)
		{
			MapStage map = SceneManager.Instance.getMapStage ();
			if(map != null){
				// Mirrors x across the map's right edge: with x2 = 20 and animated x = 3 the
				// camera goes to x = 17. Without a map stage, x is left as is.
				cposition.x = map.mapRange.x2 - cposition.x;
			}
		}
		
		m_CameraObject.transform.localPosition = cposition;
		m_CameraObject.transform.localRotation = cquaternion;
		m_CameraObject.transform.localScale = cscale;
	}

	public void setDir(uint dir){
		m_dir = dir;
	}
}
