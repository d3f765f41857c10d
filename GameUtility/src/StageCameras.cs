/*
 * Moves a stage camera along x and z toward a GameObj target every frame, in one of three modes
 * chosen when the target is set. In bullet tracking, speed accelerates but the camera stays at
 * most a little ahead of the bullet and short of the enemy general; the other modes are a timed
 * quick move and an immediate snap. Every per-frame move goes through updateCameraMove, which
 * clamps the position to CameraControl's bounds. iTween helpers move or shake the camera
 * separately, and MoveToCamera reports completion through OnArrived, which clears the target and
 * notifies CameraControl.
 */
using System.Collections;
using UnityEngine;

public class StageCameras : MonoBehaviour
{
    // 摄像机
    public Camera m_camera;
//----------------------------------------------------------------------------------------------------------
// StageCameras类属性,方法定义 -- Start
//----------------------------------------------------------------------------------------------------------
	protected	float				m_fBorderX = 0;
//----------------------------------------------------------------------------------------------------------
	protected	GameObj				m_lookatTarget			= null;

	protected	bool				m_bFollowTarget			= false;
	protected	bool				m_bFollowBullet			= false;
	protected	uint				m_iFollowDirection		= 0;
	protected	float				m_fBulletSpeed			= 0f;
	protected	float				m_fCurrentSpeed			= 0f;
	protected	GameObj				m_GeneralTarget			= null;

	protected	bool				m_bQuickMoveToTarget	= false;
	protected	float				m_fQuickMoveTime		= 0f;
	protected	float				m_fPassMoveTime			= 0f;

	/// <summary>
	/// Bullet tracking starts at this fraction of the bullet's speed.
	/// </summary>
	protected	float				m_fStartSpeedRate		= 0.72f;
	/// <summary>
	/// Overwritten for each bullet in updateFollowTarget.
	/// </summary>
	protected	float				m_fAccelSpeed			= 0.36f;
	/// <summary>
	/// How far the camera may run past the bullet, and how far it must stay short of the enemy
	/// general.
	/// </summary>
	protected	float				m_fAheadAmount			= 0.8f;
	
//----------------------------------------------------------------------------------------------------------
	public void Awake()
	{
	}
	public void Start()
	{
	}
//----------------------------------------------------------------------------------------------------------
	// Camera
	public	Camera	mainCamera			{ get { return m_camera; } }
	public	Vector3	localPosition		{ get { return m_camera.transform.localPosition; }	}
	public	Vector3	position			{ get { return m_camera.transform.position; } }
	
	public	bool	followTarget		{ get { return m_bFollowTarget; } }
	public  GameObj	lookTarget			{ get { return m_lookatTarget; } set { m_lookatTarget = value; } }
	public  float	quickMoveTime		{ get { return m_fQuickMoveTime; } }
	
	
	public void CancelLookFollowTarget()
	{
		m_lookatTarget = null;
		m_bFollowTarget = false;
		m_bFollowBullet = false;
	}

	public void LookAtTarget(GameObj target, float moveTime=0)
	{
		m_lookatTarget = target;
		m_bFollowTarget = true;
		m_bFollowBullet = false;
		
		// A positive moveTime gives a timed quick move; otherwise updateFollowTarget picks the
		// mode from the target.
		if(moveTime > 0f) {
			// 快速移动
			m_bQuickMoveToTarget = true;
			m_fQuickMoveTime = moveTime;
			m_fPassMoveTime = 0f;
		} else {
			// 慢速移动
			m_bQuickMoveToTarget = false;
			m_fQuickMoveTime = 0f;
			m_fPassMoveTime = 0f;
			updateFollowTarget();
		}
	}

	private void updateFollowTarget()
	{
		// The mode flags are cleared first, so a target that is not a bullet, or a bullet without
		// info, falls through to snap mode.
		m_GeneralTarget = null;
		m_bFollowBullet = false;
		m_bQuickMoveToTarget = false;
		m_fQuickMoveTime = 0f;
		
		if(m_lookatTarget.isBullet()) {
			Bullet bullet = (Bullet)m_lookatTarget;
			BulletInfo bulletInfo = bullet.bulletInfo;
			if(bulletInfo != null) {
				if(bulletInfo.Speed > 0) {
					m_bFollowBullet = true;
					// Example in direction 1: Speed 3200 gives 10 units per second; tracking
					// starts at 7.2, and with the acceleration factor 10/26 (about 0.385) it grows
					// by about 3.85 per second.
					m_fBulletSpeed = bulletInfo.Speed / 320f;
					m_iFollowDirection = bullet.getDirection();
					if(m_iFollowDirection == 0) {
						m_fBulletSpeed = -m_fBulletSpeed;
					}
					
					m_fCurrentSpeed = m_fBulletSpeed * m_fStartSpeedRate;
					
					// GeneralEnd 1 also caps tracking at the enemy of the bullet's owner.
					if(bulletInfo.GeneralEnd == 1) {
						m_GeneralTarget = GOBManager.Instance.getEnemyPlayer(bullet.owner);
					}
					m_fAccelSpeed = Mathf.Clamp(m_fBulletSpeed / 26f, 0.25f, 0.5f);
				} else {
					m_bQuickMoveToTarget = true;
					m_fPassMoveTime = 0f;
					Vector3 tarPos = m_lookatTarget.transform.position;
					Vector3 curPos = position;
					// A bullet without speed gets a quick move of 0.05 s per unit of distance,
					// kept within 0.2 to 0.5 s; e.g. 6 units gives 0.3 s.
					m_fQuickMoveTime = Mathf.Clamp(Vector3.Distance(curPos, tarPos)*0.05f, 0.2f, 0.5f);
				}
			}
		}
	}
	
	// TweenMoveTo
	public void TweenMoveTo(Vector3 pos, float time)
	{
		iTween.MoveTo(m_camera.gameObject, iTween.Hash("position", pos,
														"time", time,
														"easetype", iTween.EaseType.easeInOutExpo));
	}

	// TweenZMoveTo
	public void TweenZMoveTo(Vector3 pos, float time)
	{
		Vector3 newPos = m_camera.transform.position;
		// Only z is taken from pos; x and y stay where they are.
		newPos.z = pos.z;
		iTween.MoveTo(m_camera.gameObject, iTween.Hash("position", newPos, "time", time, "easetype", iTween.EaseType.easeInOutExpo));
	}

	protected void OnArrived() 
	{
		// Also the iTween oncomplete callback of MoveToCamera.
		m_lookatTarget = null;
		m_bFollowTarget = false;
		CameraControl.Instance.OnArrived();
	}



	public void Update() 
	{
		UpdateMove();
	}

    public void UpdateMove()
    {
		if(m_bFollowTarget) {
			if(m_lookatTarget != null) {
				Vector3 tarPos = m_lookatTarget.transform.position;
				
				if(m_bFollowBullet) {
					// The step uses the target's physics maxDeltaTime as an upper limit, and the
					// speed from before this frame's acceleration.
					float deltaTime = Mathf.Min(Time.deltaTime, m_lookatTarget.Physics.maxDeltaTime);
					float setpX = m_fCurrentSpeed * deltaTime;
					m_fCurrentSpeed += m_fBulletSpeed * m_fAccelSpeed * deltaTime;
					if(m_iFollowDirection == 1) {
						// Clamp with the step as its own lower bound acts as min(step, cap), so
						// the camera may not pass target x + 0.8, and Max(0) stops it instead of
						// moving back; e.g. camera x 10, target x 10.5 gives cap 1.3, so a 0.2
						// step passes unchanged.
						setpX = Mathf.Max(0f, Mathf.Clamp(setpX, setpX, tarPos.x + m_fAheadAmount - position.x));
					} else {
						// Mirror of the case above: the step may not take the camera below target
						// x - 0.8 and never moves it forward.
						setpX = Mathf.Min(0f, Mathf.Clamp(setpX, tarPos.x - m_fAheadAmount - position.x, setpX));
					}
					if(m_GeneralTarget != null) {
						Vector3 genPos = m_GeneralTarget.transform.position;
						if(m_iFollowDirection == 1) {
							// Toward the general the camera stops 0.8 short of the general's x.
							setpX = Mathf.Max(0f, Mathf.Clamp(setpX, setpX, genPos.x - m_fAheadAmount - position.x));
						} else {
							setpX = Mathf.Min(0f, Mathf.Clamp(setpX, genPos.x + m_fAheadAmount - position.x, setpX));
						}
					}
					// z always jumps straight to the target's z plus the default camera distance.
					tarPos.z += CameraControl.CAMERA_DEFAULT_DIST;
					updateCameraMove(setpX, tarPos.z - position.z);
				} else if(m_bQuickMoveToTarget) {
					m_fPassMoveTime += Time.deltaTime;
					// Lerp starts from the current position each frame with t clamped to 1, so the
					// camera reaches the target x once the elapsed time reaches m_fQuickMoveTime
					// and stays on it after that.
					float moveToX = Mathf.Lerp(position.x, tarPos.x, m_fPassMoveTime / m_fQuickMoveTime);
					tarPos.z += CameraControl.CAMERA_DEFAULT_DIST;
					updateCameraMove(moveToX - position.x, tarPos.z - position.z);
				} else {
					tarPos.z += CameraControl.CAMERA_DEFAULT_DIST;
					updateCameraMove(tarPos.x - position.x, tarPos.z - position.z);
				}
			} else {
				// 目标消失
				OnArrived();
			}
		}
    }

	public void updateCameraMove(float fSetpX, float fSetpZ)
    {
        if (m_camera == null)
        {
            return;
        }
        Vector3 cameraCurrentPos = m_camera.transform.position;
        // y is never changed; x and z stop at CameraControl's bounds when a step would pass them.
        cameraCurrentPos.x = Mathf.Clamp(cameraCurrentPos.x + fSetpX, CameraControl.m_Camera_X_Left, CameraControl.m_Camera_X_Right);
        cameraCurrentPos.z = Mathf.Clamp(cameraCurrentPos.z + fSetpZ, CameraControl.m_Camera_Z_Down, CameraControl.m_Camera_Z_Up);
        m_camera.transform.position = cameraCurrentPos;
    }
	
	
	// MoveToCamera
	public void MoveToCamera(Vector3 dstPos, float speed)
	{
		Vector3 pos = m_camera.transform.position;
		Hashtable ht = iTween.Hash("position", dstPos,
									"speed", speed,
									"easetype", iTween.EaseType.easeInOutSine);
		// isLocal makes dstPos a local position, and oncomplete calls OnArrived on this object
		// when the move ends; the tween runs at a speed rather than for a set time.
		ht.Add("isLocal", true);
		ht.Add("oncomplete", "OnArrived");
		ht.Add("oncompletetarget", gameObject);
		iTween.MoveTo(m_camera.gameObject, ht);
	}
	
	// CameraShake
	public void CameraShake(Vector3 shakePos, float time, float delay)
	{ 	
		iTween.ShakePosition(m_camera.gameObject, shakePos, time, delay);
	}
//----------------------------------------------------------------------------------------------------------
// StageCameras类属性,方法定义 -- End
//----------------------------------------------------------------------------------------------------------
}
