/*
 * Keeps one shared controller over the scene's StageCameras object for scripted moves, target
 * follows, drag or touch panning, and shakes. Init must run first so the "Stage Cameras" object is
 * found and mouse, touch or no input is chosen by platform; before that the getters fall back to
 * zero, null or false and nothing moves. Per call, Update advances any scripted move, then reads
 * input only when BattleManager allows it. m_bMoveCamera marks a scripted move or look in progress
 * and m_bCameraControl gates user panning; starting a move clears the latter and OnArrived
 * restores it. All movement reaches the cameras as x/z deltas through updateCameraMove.
 */
using UnityEngine;
using GameUtility;

public class CameraControl
{
    /// <summary>
    /// Default range limits; ResetCameraRange copies them back into the m_Camera_* fields below
    /// after those have been changed.
    /// </summary>
    public static float CAMERA_Z_DIST_UP = -5f;
    public static float CAMERA_Z_DIST_DOWN = -5f;
    public static float CAMERA_X_DIST_LEFT = 5f;
    public static float CAMERA_X_DIST_RIGHT = 27f;
    /// <summary>
    /// Default scripted-move speed in world units per second; MoveTo divides distance by it, so at
    /// 16 an 8-unit move takes 0.5 s.
    /// </summary>
    public static float CAMERA_DEFAULT_MOVE_VEL = 16;
    public static float CAMERA_DEFAULT_DIST = -3f;

    // 上下左右活动范围
    public static float m_Camera_X_Left = CAMERA_X_DIST_LEFT;
    /// <summary>
    /// Static, so the range is shared by every user of the class rather than held per instance;
    /// Camera_Z_Up and Camera_Z_Down expose the z limits.
    /// </summary>
    public static float m_Camera_X_Right = CAMERA_X_DIST_RIGHT;
    public static float m_Camera_Z_Down = CAMERA_Z_DIST_DOWN;
    public static float m_Camera_Z_Up = CAMERA_Z_DIST_UP;

    /// <summary>
    /// Local position of the stage cameras captured in InitCamera; ResetCameraPos jumps back to it.
    /// </summary>
    protected UnityEngine.Vector3 m_defaultCharCameraPos;
    protected StageCameras m_mainStageCameras;
    /// <summary>
    /// Chosen in InitCamera from the platform; Cemera_Control_Invalid matches no branch in
    /// updateCameraControl, so no input is read.
    /// </summary>
    protected CemeraControlType m_eCemeraControl;

    /// <summary>
    /// True while a drag that began off the GUI is in progress; the mouse and touch paths share it.
    /// </summary>
    public bool m_bMouseMove;
    /// <summary>
    /// Previous pointer sample for the drag; (0,0) means no sample yet, so the next frame records
    /// the position and yields a zero delta.
    /// </summary>
    public UnityEngine.Vector3 m_lastMousePos;
    /// <summary>
    /// Fling speeds in pixels per second, set on release and eased to zero over m_inertiaDuration.
    /// </summary>
    protected float m_scrollVelocityX;
    protected float m_scrollVelocityY;
    /// <summary>
    /// Time.time of the last release, the start point of the fling easing.
    /// </summary>
    protected float m_timeTouchPhaseEnded;
    /// <summary>
    /// Last frame's drag delta in whole pixels, checked on release to decide whether to fling.
    /// </summary>
    protected UnityEngine.Vector2 m_lastDeltaPos;

    /// <summary>
    /// Gates user panning in updateCameraControl; scripted moves and looks turn it off.
    /// </summary>
    protected bool m_bCameraControl = true;
    protected bool m_bMoveCamera = false;
    /// <summary>
    /// Start and end of a scripted move; only x and z are interpolated.
    /// </summary>
    protected UnityEngine.Vector3 m_moveStartPos;
    protected UnityEngine.Vector3 m_moveTargetPos;
    protected float m_fMoveTime;
    /// <summary>
    /// Seconds elapsed in the current scripted move; divided by m_fMoveTime it gives the Lerp
    /// fraction.
    /// </summary>
    protected float m_fMovePassTime;
    protected float m_fMoveVelocity = CAMERA_DEFAULT_MOVE_VEL;

    /// <summary>
    /// The general to return to after the player pans away, plus a countdown before returning.
    /// </summary>
    protected bool m_bLookFollowGeneral = false;
    protected GameObj m_LookFollowGeneral = null;
    /// <summary>
    /// Seconds left before RecoverLookFollowGeneral is retried; 0 means no recovery is pending.
    /// </summary>
    protected float m_bRecoverFollowGeneralTime = 0f;

    /// <summary>
    /// When true, a left-button drag pans like a finger; when false, the pointer near a screen edge
    /// scrolls instead.
    /// </summary>
    protected bool m_bMouseImitateTouch = true;
    /// <summary>
    /// Seconds over which the release fling decays to zero.
    /// </summary>
    protected float m_inertiaDuration = 0.8f;

    private static CameraControl instance = null;

    CameraControl()
    {

    }

    /// <summary>
    /// Created lazily on first access; the private constructor leaves this property as the only way
    /// to get an instance.
    /// </summary>
    public static CameraControl Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CameraControl();
            }
            return instance;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        InitCamera();
    }

    public void InitCamera()
    {
        // Without an object named "Stage Cameras", m_mainStageCameras stays null and the getters
        // fall back to defaults.
        GameObject obj = GameObject.Find("Stage Cameras");
        if (obj != null)
        {
            m_mainStageCameras = obj.GetComponentInChildren<StageCameras>();
            m_defaultCharCameraPos = m_mainStageCameras.localPosition;
        }
        // Windows player and editor use the mouse, iPhone and Android use touch, and any other
        // platform gets no camera input.
        if ((UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer) ||
            (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor))
        {
            m_eCemeraControl = CemeraControlType.Cemera_MouseControl;
        }
        else if ((UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) ||
            (UnityEngine.Application.platform == RuntimePlatform.Android))
        {
            m_eCemeraControl = CemeraControlType.Cemera_TouchControl;
        }
        else
        {
            m_eCemeraControl = CemeraControlType.Cemera_Control_Invalid;
        }
    }

    public StageCameras mainStageCameras
    {
        get
        {
            return m_mainStageCameras;
        }
    }

    /// <summary>
    /// 获取相机中心位置
    /// </summary>
    /// <returns></returns>
    public Vector3 getPosition()
    {
        // Falls back to the origin when no stage cameras were found.
        Vector3 ret = Vector3.zero;
        if (m_mainStageCameras != null)
            ret = m_mainStageCameras.position;
        return ret;
    }

    /// <summary>
    /// 获取相机中心相对的位置(x,y偏移量)
    /// </summary>
    /// <returns></returns>
    public Vector3 getCameraLocalPosition()
    {
        Vector3 ret = Vector3.zero;
        if (m_mainStageCameras != null)
            ret = m_mainStageCameras.localPosition;
        return ret;
    }

    /// <summary>
    /// 重置相机位置
    /// </summary>
    public void ResetCameraPos()
    {
        // Jumps to the home position without animating, then restores the default range limits.
        MoveToOnce(m_defaultCharCameraPos);

        ResetCameraRange();
    }

    /// <summary>
    /// 重置相机范围
    /// </summary>
    public void ResetCameraRange()
    {
        m_Camera_X_Left = CAMERA_X_DIST_LEFT;
        m_Camera_X_Right = CAMERA_X_DIST_RIGHT;
        m_Camera_Z_Down = CAMERA_Z_DIST_DOWN;
        m_Camera_Z_Up = CAMERA_Z_DIST_UP;
    }

    public float Camera_Z_Up
    {
        set { m_Camera_Z_Up = value; }
        get { return m_Camera_Z_Up; }
    }

    public float Camera_Z_Down
    {
        set { m_Camera_Z_Down = value; }
        get { return m_Camera_Z_Down; }
    }

    /// <summary>
    /// 重置相机移动速度
    /// </summary>
    public void ResetCameraVelocity()
    {
        m_fMoveVelocity = CAMERA_DEFAULT_MOVE_VEL;
    }

    public void SetCameraVelocity(float vel)
    {
        m_fMoveVelocity = vel;
    }

    public void SetCameraPixelVelocity(int vel)
    {
        // Converts pixels per second to world units using the same 320 pixels per unit as drag
        // panning; 640 gives 2.
        m_fMoveVelocity = vel / 320f;
    }

    public void SetCameraControl(bool b)
    {
        m_bCameraControl = b;
    }

    public bool getCameraControl()
    {
        return m_bCameraControl;
    }

    public bool isFollowTarget(GameObj target)
    {
        // True only when the cameras are following and their look target is this exact object.
        if (isFollowTarget() == false) return false;
        if (getLookTarget() == target) return true;

        return false;
    }

    public bool isFollowTarget()
    {
        if (m_mainStageCameras != null)
            return m_mainStageCameras.followTarget;
        return false;
    }

    public GameObj getLookTarget()
    {
        if (m_mainStageCameras != null)
            return m_mainStageCameras.lookTarget;
        return null;
    }

    /// <summary>
    /// 停止注视跟随目标
    /// </summary>
    public void CancelLookFollowTarget(bool bCancelGeneral = true)
    {
        // Control is handed back only if a follow was active; the bCancelGeneral part runs either
        // way and forgets the general to return to.
        if (m_mainStageCameras != null && isFollowTarget())
        {
            m_mainStageCameras.CancelLookFollowTarget();
            m_bMoveCamera = false;

            m_bCameraControl = true;
        }

        if (bCancelGeneral)
        {
            m_bRecoverFollowGeneralTime = 0f;
            m_bLookFollowGeneral = false;
            m_LookFollowGeneral = null;
        }
    }

    /// <summary>
    /// 恢复注视主将
    /// </summary>
    public void RecoverLookFollowGeneral(float waitTime = 0f)
    {
        // Does nothing unless a general was set, or while the cameras already follow something.
        if (m_bLookFollowGeneral == false) return;
        if (m_LookFollowGeneral == null) return;

        if (isFollowTarget()) return;

        // A positive wait only arms the countdown, which updateCameraControl runs down and then
        // calls back here with 0; with 0 the look starts at once over 0.3 s.
        m_bRecoverFollowGeneralTime = waitTime;
        if (waitTime == 0f)
        {
            LookAtTarget(m_LookFollowGeneral, 0.3f);
            SetCameraControl(true);
            CancelMouseTouchMove();
        }
    }

    /// <summary>
    /// 设置注视主将或敌方将
    /// </summary>
    public void SetLookFollowGeneral(GameObj target)
    {
        // Only the main or enemy player is accepted; any other target leaves the remembered
        // general unchanged.
        if (target == GOBManager.Instance.getMainPlayer() || target == GOBManager.Instance.getEnemyPlayer())
        {
            m_bLookFollowGeneral = true;
            m_LookFollowGeneral = target;
        }
    }

    /// <summary>
    /// 取得注视主将或敌方将
    /// </summary>
    public GameObj GetLookFollowGeneral()
    {
        return m_LookFollowGeneral;
    }

    /// <summary>
    /// 注视目标
    /// </summary>
    /// <param name="target"></param>
    /// <param name="moveTime"></param>
    public void LookAtTarget(GameObj target, float moveTime = 0f)
    {
        if (m_mainStageCameras != null)
            m_mainStageCameras.LookAtTarget(target, moveTime);
        // Marking a move lets UpdateMove wait for the stage cameras to drop their look target and
        // then call OnArrived; user panning stays off until then.
        m_bMoveCamera = true;
        SetCameraControl(false);

        CancelMouseTouchMove();
    }

    /// <summary>
    /// 移动相机
    /// </summary>
    /// <param name="pos"></param>
    public void TweenZMoveTo(Vector3 pos, float time)
    {
        if (m_mainStageCameras != null)
        {
            // Ends any follow first; both flags are cleared, so UpdateMove ignores this tween and
            // user panning stays off until control is turned back on.
            m_mainStageCameras.CancelLookFollowTarget();
            m_mainStageCameras.TweenZMoveTo(pos, time);
            m_bMoveCamera = false;
            m_bCameraControl = false;
        }
    }

    /// <summary>
    /// 移动相机
    /// </summary>
    /// <param name="pos"></param>
    public void MoveTo(Vector3 pos, float moveTime = 0f)
    {
        m_moveTargetPos = pos;
        m_moveStartPos = getPosition();

        // Without an explicit time, duration is distance over m_fMoveVelocity, e.g. 8 units at 16
        // units/s gives 0.5 s; a zero-length move gets 0, and UpdateMove then snaps to the target
        // and arrives.
        if (moveTime > 0)
        {
            m_fMoveTime = moveTime;
        }
        else
        {
            m_fMoveTime = (m_moveStartPos - pos).magnitude / m_fMoveVelocity;
        }

        m_fMovePassTime = 0f;
        m_bMoveCamera = true;
        m_bCameraControl = false;

        // Clears any drag or fling so leftover panning input does not fight the move.
        CancelMouseTouchMove();

        if (m_mainStageCameras != null)
            m_mainStageCameras.CancelLookFollowTarget();
    }

    /// <summary>
    /// 瞬间移动相机
    /// </summary>
    /// <param name="pos"></param>
    public void MoveToOnce(Vector3 pos)
    {
        m_moveTargetPos = pos;
        m_moveStartPos = getPosition();

        // Setting elapsed equal to the duration makes the next UpdateMove land on the target and
        // call OnArrived, so arrival is still reported once the follow is cancelled.
        m_fMoveTime = 1f;
        m_fMovePassTime = m_fMoveTime;
        m_bMoveCamera = true;

        if (m_mainStageCameras != null)
            m_mainStageCameras.CancelLookFollowTarget();

        Vector3 bornpos = getPosition();
        // Applies the whole offset now as one delta; y is left unchanged.
        updateCameraMove(pos.x - bornpos.x, pos.z - bornpos.z);

        CancelMouseTouchMove();
    }

    /// <summary>
    /// 注视完成
    /// </summary>
    public void OnArrived()
    {
        m_bMoveCamera = false;
        m_bCameraControl = true;

		// Tells BattleManager the camera has reached its destination; this runs both for scripted
		// moves and for looks whose target has cleared.
		BattleManager.Instance.CameraMoveArrived();
        if (m_mainStageCameras != null)
            m_mainStageCameras.CancelLookFollowTarget();
    }

    /// <summary>
    /// 获取相机快速移动时间
    /// </summary>
    /// <returns></returns>
    public float getQuickMoveTime()
    {
        if (m_mainStageCameras != null)
            return m_mainStageCameras.quickMoveTime;
        return 0f;
    }

    //  !!!! Update !!!!
    /// <summary>
    /// 相机移动及操作Update处理
    /// </summary>
    public void Update()
    {
        UpdateMove();
        // Scripted moves keep running even while BattleManager blocks operation; only input
        // reading is skipped.
        if (BattleManager.Instance.isCanOperator())
        {
            updateCameraControl();
        }
    }

    /// <summary>
    /// 移动相机Update处理
    /// </summary>
    public void UpdateMove()
    {
        if (m_bMoveCamera == false)
        {
            return;
        }

        Vector3 moveTo = new Vector3();
        // During a look the stage cameras move themselves; this only waits until their look target
        // becomes null.
        if (isFollowTarget())
        {
            if (getLookTarget() == null)
            {
                OnArrived();
            }
            return;
        }
        else
        {
            // Interpolates x and z by elapsed over duration and sends the difference from the
            // current position; Mathf.Lerp clamps the fraction, so overshooting time lands on the
            // target. E.g. start x 0, target 10, 0.25 s of 0.5 s gives x 5.
            m_fMovePassTime += Time.deltaTime;
            moveTo.x = Mathf.Lerp(m_moveStartPos.x, m_moveTargetPos.x, m_fMovePassTime / m_fMoveTime);
            moveTo.z = Mathf.Lerp(m_moveStartPos.z, m_moveTargetPos.z, m_fMovePassTime / m_fMoveTime);

            Vector3 bornpos = getPosition();
            updateCameraMove(moveTo.x - bornpos.x, moveTo.z - bornpos.z);

            if (m_fMovePassTime >= m_fMoveTime)
            {
                OnArrived();
            }
        }
    }

    /// <summary>
    /// 相机Update处理
    /// </summary>
    protected void updateCameraControl()
    {
        // User panning and the recovery countdown both stop while a scripted move or look holds
        // control.
        if (m_bCameraControl == false)
        {
            return;
        }

        // Counts down a delayed RecoverLookFollowGeneral; time only passes here while control is
        // on and BattleManager allows operation.
        if (m_bRecoverFollowGeneralTime > 0f)
        {
            m_bRecoverFollowGeneralTime -= Time.deltaTime;
            if (m_bRecoverFollowGeneralTime <= 0f)
            {
                m_bRecoverFollowGeneralTime = 0f;
                RecoverLookFollowGeneral();
            }
        }

        if (m_mainStageCameras != null)
        {
			if (m_eCemeraControl == CemeraControlType.Cemera_MouseControl)
			{
				updateMouseCameraControl();
			}
			else if (m_eCemeraControl == CemeraControlType.Cemera_TouchControl)
			{
				updateTouchCameraControl();
			}
        }
    }

    protected void updateMouseCameraControl()
    {
        if (m_bMouseImitateTouch == false)
        {
            // Edge scrolling: a pointer within 40 px of a screen edge moves 4.5 units/s in x or 3
            // units/s in z, scaled by frame time; corners move on both axes.
            const int scrSize = 40;
            const float distX = 4.5f;
            const float distZ = 3f;

            float setpX = 0f;
            float setpZ = 0f;

            if (Input.mousePosition.x <= scrSize)
            {
                setpX = -distX;
            }
            else if (Input.mousePosition.x >= Screen.width - scrSize)
            {
                setpX = distX;
            }

            if (Input.mousePosition.y <= scrSize)
            {
                setpZ = -distZ;
            }
            else if (Input.mousePosition.y >= Screen.height - scrSize)
            {
                setpZ = distZ;
            }

            updateCameraMove(setpX * Time.deltaTime, setpZ * Time.deltaTime);
        }
        else
        {
            // Only a press that starts off the GUI begins a drag.
            if (Input.GetMouseButtonDown(0))
            {
                if (!Util.IsOverGUI())
                {
                    m_bMouseMove = true;
                } 
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // On release, a last-frame delta of at least 10 px on an axis becomes a fling
                // speed of twice that delta over frame time, e.g. 12 px at 0.016 s gives 1500
                // px/s; smaller deltas leave the speed zeroed at drag start.
                if (m_bMouseMove)
                {
                    m_bMouseMove = false;
                    m_lastMousePos.x = 0f;
                    m_lastMousePos.y = 0f;
                    if (Mathf.Abs(m_lastDeltaPos.x) >= 10.0f)
                    {
                        m_scrollVelocityX = (int)(m_lastDeltaPos.x * 2 / Time.deltaTime);
                    }

                    if (Mathf.Abs(m_lastDeltaPos.y) >= 10.0f)
                    {
                        m_scrollVelocityY = (int)(m_lastDeltaPos.y * 2 / Time.deltaTime);
                    }

                    m_timeTouchPhaseEnded = Time.time;
                }
            }

            float deltaX = 0;
            float deltaY = 0;
            if (m_bMouseMove)
            {
                // First sample of a drag: stops any running fling and records the position, so
                // this frame's delta is 0.
                if (m_lastMousePos.x == 0f && m_lastMousePos.y == 0f)
                {
                    m_scrollVelocityX = 0;
                    m_scrollVelocityY = 0;
                    m_lastMousePos = Input.mousePosition;
                }
                // Delta is previous minus current, so the view moves opposite to the pointer and
                // the scene follows the drag.
                deltaX = m_lastMousePos.x - Input.mousePosition.x;
                deltaY = m_lastMousePos.y - Input.mousePosition.y;
                m_lastMousePos = Input.mousePosition;

                m_lastDeltaPos.x = (int)deltaX;
                m_lastDeltaPos.y = (int)deltaY;
            }
            else if (m_scrollVelocityX != 0f || m_scrollVelocityY != 0f)
            {
                // Fling: speed eases linearly from the release value to 0 over m_inertiaDuration,
                // since Mathf.Lerp clamps past 1; e.g. 1500 px/s becomes 750 px/s 0.4 s after
                // release. It starts on the release frame itself, as m_bMouseMove was just
                // cleared.
                float passTime = Time.time - m_timeTouchPhaseEnded;
                float lerpX = passTime / m_inertiaDuration;
                float lerpY = passTime / m_inertiaDuration;
                float currVelocityX = Mathf.Lerp(m_scrollVelocityX, 0f, lerpX);
                float currVelocityY = Mathf.Lerp(m_scrollVelocityY, 0f, lerpY);
                deltaX = currVelocityX * Time.deltaTime;
                deltaY = currVelocityY * Time.deltaTime;

                if (lerpX >= m_inertiaDuration)
                {
                    m_scrollVelocityX = 0;
                    m_scrollVelocityY = 0;
                }
            }

            // Pixels become world units at 320 px per unit; 750 px/s over a 0.016 s frame is 12
            // px, or 0.0375 units.
            updateCameraMove(deltaX / 320, deltaY / 320);

            // A delta of at least 3 pixels in any direction cancels following here.
            if (Mathf.Abs(deltaX) >= 3f || Mathf.Abs(deltaY) >= 3f)
                CancelLookFollowTarget();
        }
    }

    /// <summary>
    /// Follows the mouse drag rules using only the first touch; a fling runs only once no finger is
    /// down.
    /// </summary>
    protected void updateTouchCameraControl()
    {
        float deltaX = 0;
        float deltaY = 0;

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (!Util.IsOverGUI())
                {
                    m_bMouseMove = true;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (m_bMouseMove)
                {
                    m_bMouseMove = false;
                    m_lastMousePos.x = 0f;
                    m_lastMousePos.y = 0f;
                    if (Mathf.Abs(m_lastDeltaPos.x) >= 10.0f)
                    {
                        m_scrollVelocityX = (int)(m_lastDeltaPos.x * 2 / Time.deltaTime);
                    }

                    if (Mathf.Abs(m_lastDeltaPos.y) >= 10.0f)
                    {
                        m_scrollVelocityY = (int)(m_lastDeltaPos.y * 2 / Time.deltaTime);
                    }

                    m_timeTouchPhaseEnded = Time.time;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                // Holding still resets the sample, so the block below records the position with a
                // zero delta and zeroes m_lastDeltaPos; lifting after a pause therefore gives no
                // fling.
                if (m_bMouseMove)
                {
                    m_lastMousePos.x = 0f;
                    m_lastMousePos.y = 0f;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                // A cancelled touch ends the drag with no fling.
                if (m_bMouseMove)
                {
                    m_bMouseMove = false;
                    m_lastMousePos.x = 0f;
                    m_lastMousePos.y = 0f;
                    m_scrollVelocityX = 0;
                    m_scrollVelocityY = 0;
                }
            }

            if (m_bMouseMove)
            {
                if (m_lastMousePos.x == 0f && m_lastMousePos.y == 0f)
                {
                    m_scrollVelocityX = 0;
                    m_scrollVelocityY = 0;
                    m_lastMousePos = Input.GetTouch(0).position;
                }
                deltaX = m_lastMousePos.x - Input.GetTouch(0).position.x;
                deltaY = m_lastMousePos.y - Input.GetTouch(0).position.y;
                m_lastMousePos = Input.GetTouch(0).position;

                m_lastDeltaPos.x = (int)deltaX;
                m_lastDeltaPos.y = (int)deltaY;
            }
        }
        else if (m_scrollVelocityX != 0f || m_scrollVelocityY != 0f)
        {
            float passTime = Time.time - m_timeTouchPhaseEnded;
            float lerpX = passTime / m_inertiaDuration;
            float lerpY = passTime / m_inertiaDuration;
            float currVelocityX = Mathf.Lerp(m_scrollVelocityX, 0f, lerpX);
            float currVelocityY = Mathf.Lerp(m_scrollVelocityY, 0f, lerpY);
            deltaX = currVelocityX * Time.deltaTime;
            deltaY = currVelocityY * Time.deltaTime;

            if (lerpX >= m_inertiaDuration)
            {
                m_scrollVelocityX = 0;
                m_scrollVelocityY = 0;
            }
        }

        updateCameraMove(deltaX / 320, deltaY / 320);

        // This default call also forgets the remembered general, unlike a cancel made with false.
        if (Mathf.Abs(deltaX) >= 3f || Mathf.Abs(deltaY) >= 3f)
            CancelLookFollowTarget();
    }

    /// <summary>
    /// Stops any drag and fling and marks the pointer sample empty; called when a scripted move or
    /// look takes over.
    /// </summary>
    protected void CancelMouseTouchMove()
    {
        m_bMouseMove = false;
        m_lastMousePos.x = 0f;
        m_lastMousePos.y = 0f;
        m_scrollVelocityX = 0f;
        m_scrollVelocityY = 0f;
    }

    /// <summary>
    /// Sends an x/z delta to the stage cameras, then copies their position onto the main camera so
    /// the two match.
    /// </summary>
    protected void updateCameraMove(float fSetpX, float fSetpZ)
    {
        if (m_mainStageCameras == null)
            return;
        m_mainStageCameras.updateCameraMove(fSetpX, fSetpZ);

        if (Camera.mainCamera != null)
            Camera.mainCamera.transform.position = getPosition();
    }

    /// <summary>
    /// Passes straight through; without stage cameras the shake is dropped.
    /// </summary>
    public void CameraShake(Vector3 shakePos, float time, float delay)
    {
        if (m_mainStageCameras == null) return;

        m_mainStageCameras.CameraShake(shakePos, time, delay);
    }
}
