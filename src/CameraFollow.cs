/*
 * Drives the player camera rig each frame. LateUpdate eases distance, height, sideways shift,
 * orbit angle, field of view and far plane toward public target values, then places the rig tr
 * behind the target and turns it toward the target. Other components change the framing only by
 * writing those public fields or by calling OnCameraAttriChange, so each change arrives smoothly
 * instead of as a cut. InitAdjust snaps all eased state to the targets, and it needs Awake to have
 * set tr and cam first. A callback in cameraSplineEvt runs last in LateUpdate each frame, so its
 * pose replaces the follow pose, until it returns true. Shake, blur, speed particles, water splash
 * and lens flare are thin switches on attached objects.
 */
using UnityEngine;
using System.Collections;
using TrackMaterialType;

/// <summary>
/// 主角摄像机类，被游戏共用
/// 实现摄像机跟随、旋转、横向偏移、垂直偏移
/// </summary>
public class CameraFollow : MonoBehaviour {
	/// <summary>
	/// Set in Awake; if there is more than one instance, the last one to wake wins.
	/// </summary>
	public static CameraFollow Instance;
	public Transform target;
	[HideInInspector]
	public Transform tr;
	public Transform animTrans;
	public bool isFollowTarget = true;
	public bool isAutoRotate = true;
	public float distance = 10.0f;
	/// <summary>
	/// Each damping value is multiplied by Time.deltaTime and used as a Lerp factor. A damping of 2
	/// at 50 frames per second closes 4% of the remaining gap each frame. A product of 1 or more
	/// snaps straight to the target, because Mathf.Lerp clamps the factor.
	/// </summary>
	public float distanceDamping = 10.0f;
	
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	
	/// <summary>
	/// Orbit angle in degrees around target.up; 0 keeps the camera straight behind the target's
	/// forward axis.
	/// </summary>
	public float shiftAngle = 0f;
	public float shiftDamping = 3.0f;
	
	private Vector3 lookPosition = Vector3.zero;
    /// <summary>
    /// When false, LateUpdate does nothing and the rig keeps its last pose. Disable and
    /// PlayAnimation clear it, and OnCameraAttriChange sets it again.
    /// </summary>
    private bool Enable = true;

    public static CameraFollow self;
    public CameraShakeEffects cameraShake;
    public Camera cam;
    //摄像机雾背景
    public Color fogColor;
    private PlayerControl player;
    // 摄像头避开与摄像机贴脸的障碍
    public Transform[] collidePoints;
    // 水花特效
    public GameObject waterEffect;

    private Vector3 pre_pos;
    public CameraUpDownEffect upDownEffect;

    /// <summary>
    /// Per-frame callback run at the end of LateUpdate; it is cleared once it returns true.
    /// </summary>
    public CallBack_Bool_V cameraSplineEvt;

    public CameraBlur BlurEffect;
    public GameObject lensFlareObj;

    public Vector3 targetPos;
    public float targetPosDamping;

    public Vector3 targetRot;
    public float targetRotDamping;

    /// <summary>
    /// 摄像机的视野
    /// </summary>
    public float fieldOfView;
    public float fieldOfViewDamping;

    public float farClipPlane;
    public float farDamping;

    private float currentShift;//水平偏移
    private float currentHeight;//垂直偏移
    private float currentDistance;//距离偏移

    /// <summary>
    /// Multipliers on distance and height. LateUpdate eases them toward the target multipliers at
    /// rate 3, and UpdateMultiper overwrites them in Fly and Acc modes.
    /// </summary>
    private float disMulti;//距离多倍
    private float heightMulti;//高度多倍
    private float targetHeightMulti;
    private float targetDisMulti;

    private float currentRotationAngle;



    /// <summary>
    /// Snaps the rig to the configured framing without easing. The rig goes distance units back
    /// along world -Z, not along the target's forward, and height above the target: a target at
    /// (0,0,0) with distance 10 and height 5 gives (0,5,-10). Orbit and shift start at zero and
    /// multipliers at 1.
    /// </summary>
    public void InitAdjust()
    {
        currentDistance = this.distance;
        currentHeight = this.height;
        currentRotationAngle = 0;
        currentShift = 0;
        disMulti = 1f;
        heightMulti = 1f;
        targetHeightMulti = 1f;
        targetDisMulti = 1f;

        isResetPos = false;
        target.localPosition = targetPos;
        target.localEulerAngles = targetRot;

        cam.fieldOfView = fieldOfView;
        cam.farClipPlane = farClipPlane;

        Vector3 pos = target.position;
        pos -= Vector3.forward * currentDistance;
        pos = new Vector3(pos.x, target.position.y + currentHeight, pos.z);
        tr.position = pos;

        pre_pos = pos;
    }

    //显示或隐藏镜头光晕
    public void ShowLensFlare(bool isShow)
    {
        if (lensFlareObj == null)
            return;
        if (lensFlareObj.activeSelf == isShow)
        {
            return;
        }
        lensFlareObj.SetActive(isShow);
    }

    /// <summary>
    /// The speed particles are stopped first because StopHighJumpEffect also disables the blur;
    /// doing that after Init would switch the fresh blur off again.
    /// </summary>
    public void OpenCameraBlur(float dis, float range, Color color, float lerpTime) //开启加速镜头效果
    {
        if (BlurEffect != null)
        {
            StopHighJumpEffect();
            BlurEffect.enabled = true;
            BlurEffect.Reset();
            BlurEffect.Init(dis, range, color, lerpTime);
        }
    }

    /// <summary>
    /// Turns the blur off only when the speed particle object was active, so a blur started on its
    /// own keeps running.
    /// </summary>
    public void StopHighJumpEffect()
    {
        if (AccParticle!=null && AccParticle.activeSelf)
        {
            AccParticle.SetActive(false);
            CloseCameraBlur();
        }
    }

    public void CloseCameraBlur() //关闭镜头效果
    {
        if (BlurEffect != null)
            BlurEffect.enabled = false;
    }


    void Awake()
    {
        Instance = this;
        cam = Camera.main;
        cameraShake = GetComponent<CameraShakeEffects>();
        tr = transform;
        if (target == null)
            target = GameObject.Find("Player/cameraTarget").transform;
        InitWaterEffect();
    }

    private void InitWaterEffect()
    {
        if (waterEffect)
            waterEffect.SetActive(false);
    }

    public void ShowWaterEffect()
    {
        if (waterEffect)
        {
            waterEffect.SetActive(true);
            // Playing systems are stopped and cleared so a repeat splash restarts from the
            // beginning. The effect hides itself one second after the last splash.
            ParticleSystem[] particles = waterEffect.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particles.Length; i++)
            {
                if (particles[i].isPlaying)
                {
                    particles[i].Stop();
                    particles[i].Clear();
                }
                particles[i].Play();
            }
            CancelInvoke("HideWaterEffect");
            Invoke("HideWaterEffect", 1f);
        }
    }

    private void HideWaterEffect()
    {
        if (waterEffect)
            waterEffect.SetActive(false);
    }

    /// <summary>
    /// Copies this camera's clear flags, culling mask, far plane and field of view onto another
    /// camera so both render the same way.
    /// </summary>
    public void SetCameraParam(Camera camera)
    {
        camera.clearFlags = this.cam.clearFlags;
        camera.cullingMask = this.cam.cullingMask;
        camera.farClipPlane = this.cam.farClipPlane;
        camera.fieldOfView = this.cam.fieldOfView;
    }
    
    /// <summary>
    /// Only records targets: LateUpdate eases the multipliers at rate 3 and the orbit angle at
    /// shiftDamping. It also re-enables the camera after Disable.
    /// </summary>
    public void OnCameraAttriChange(float shiftAngle, float heightMulti, float distanceMulti, float lookHeight=0f)
    {
        this.shiftAngle = shiftAngle;
        this.targetDisMulti = distanceMulti;
        this.targetHeightMulti = heightMulti;
        Enable = true;
    }

    public GameObject AccParticle;
    public void StartSpeedEffect(float duration = 1.0f)
    {
        // Stopping by name only affects coroutines started by name, which this one is. A second
        // call therefore restarts the timer instead of letting an earlier run hide the particles
        // early.
        StopCoroutine("SpeedEffect");
        StartCoroutine("SpeedEffect", duration);
    }

    private IEnumerator SpeedEffect(float duration)
    {
        AccParticle.SetActive(true);
        yield return new WaitForSeconds(duration);
        AccParticle.SetActive(false);
    }

    void Update()
    {
        upDownEffect.Update();
    }

    bool isResetPos = false;
    Vector3 camAngle;
    Quaternion templookRot;
    Vector3 temppos;
    Vector3 temptargetPos;

    void LateUpdate()
    {
        if (!Enable)
            return;
        if (!target)
            return;

        if (player == null)
            player = PlayerControl.Instance;

        //坡道小跳跃摄像机参数变换修改
        heightMulti = Mathf.Lerp(heightMulti, targetHeightMulti, Time.deltaTime * 3f);
        disMulti = Mathf.Lerp(disMulti, targetDisMulti, Time.deltaTime * 3f);

        // The target's local pose eases toward targetPos and targetRot only when closeTarget is
        // off and the character is not climbing; otherwise it stays where other code put it.
        if (!closeTarget && !PlayerControl.Instance.character.isClimp)
        {
            target.localPosition = Vector3.Lerp(target.localPosition, targetPos, targetPosDamping * Time.deltaTime);
            target.localRotation = Quaternion.Lerp(target.localRotation, Quaternion.Euler(targetRot), targetRotDamping * Time.deltaTime);
        }

        // LerpAngle takes the short way round, so easing from 350 to 10 degrees passes through 0
        // rather than back through 180.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, shiftAngle, shiftDamping * Time.deltaTime);

        //重置位置时，根据当前摄像机位置重新计算偏移
        if (isResetPos)
        {
            // Projects the current target-minus-camera offset onto the orbit-turned forward, down
            // and left axes. The eased distance, height and shift then start from where the camera
            // is now, with no jump. For example, a camera 5 above the target gives -5 along up, so
            // currentHeight becomes 5.
            isResetPos = false;

            currentDistance = Vector3.Dot(Quaternion.AngleAxis(currentRotationAngle, target.up) * target.forward,
                target.position - tr.position);

            currentHeight = Vector3.Dot(-target.up, target.position - tr.position);
            currentShift = Vector3.Dot(-target.right, target.position - tr.position);
        }

        // Shift always decays toward zero; only a reset gives it a non-zero start. Height and
        // distance ease toward the base values times the multipliers.
        currentShift = Mathf.Lerp(currentShift, 0f, heightDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, height * heightMulti, heightDamping * Time.deltaTime);
        currentDistance = Mathf.Lerp(currentDistance, distance * disMulti, distanceDamping * Time.deltaTime);

        cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, fieldOfView, fieldOfViewDamping * Time.deltaTime);

        cam.farClipPlane = Mathf.Lerp(cam.farClipPlane, farClipPlane, farDamping * Time.deltaTime);

        temppos = target.position;
        temptargetPos = temppos;

        // The offset goes back along the target's forward turned by the orbit angle, then up and
        // right. All axes are the target's, so the rig follows the target's pitch and roll.
        temptargetPos -= (Quaternion.AngleAxis(currentRotationAngle, target.up) * target.forward * currentDistance);
        temptargetPos += target.up * currentHeight;
        temptargetPos += target.right * currentShift;

        if (isFollowTarget)
        {
            tr.position = temptargetPos;

            // The shake offset is added after placement, so it never feeds into the eased values.
            tr.position += shakeOffset; //摄像机抖动
        }

        if (isAutoRotate)
        {
            // Turns toward the target at rate 10. The up vector is the target's only while
            // following, and world up otherwise.
            tr.rotation = Quaternion.Lerp(tr.rotation, Quaternion.LookRotation(temppos - tr.position,
                isFollowTarget ? target.up : Vector3.up), Time.deltaTime * 10f);
        }
        else
        {
            // Without auto-rotation the camera keeps its orientation. It only slides along its own
            // right axis by the target's sideways offset in camera space, and the depth and height
            // parts are dropped.
            tr.position = tr.TransformPoint(new Vector3(tr.InverseTransformPoint(temppos).x, 0f, 0f));
        }

        //摄像机距离缩放
        UpdateMultiper();

        //摄像机跟随目标倾斜
        camAngle = animTrans.localRotation.eulerAngles;
        camAngle.z = target.localRotation.eulerAngles.z;
        animTrans.localRotation = Quaternion.Lerp(animTrans.localRotation, Quaternion.Euler(camAngle), Time.deltaTime * 3f);

        //样条回调结束后清除
        if (cameraSplineEvt != null && cameraSplineEvt())
        {
            // The callback has already moved the rig this frame, after the follow placement, so
            // its pose is the one kept for this frame.
            cameraSplineEvt = null;
        }
    }

    /// <summary>
    /// 设置坡道情况下摄像机调整
    /// </summary>
    public void SetSlopeCamera()
    {
        slope_start_height = PlayerControl.Instance.trans.position.y - 0.08f;
        slope_target_height = 0f;
    }

    /// <summary>
    /// In Fly mode uptime grows by 0.1 per second and stops at 0.5 after 5 seconds, so disMulti
    /// climbs along a sine from 0.7 to 1.1. At 2.5 seconds uptime is 0.25 and disMulti is about
    /// 0.98. Acc mode pins both multipliers to 1. This runs after the rig is placed, so the values
    /// apply from the next frame and replace the eased multipliers.
    /// </summary>
    private void UpdateMultiper()
    {
        if (Master.gameMode == GameMode.Fly)
        {//飞行模式下摄像机变化
            uptime += Time.deltaTime * 0.1f;
            uptime = Mathf.Min(uptime, 0.5f);
            disMulti = 0.7f + Mathf.Sin(uptime * Mathf.PI) * 0.4f;
            heightMulti = 0.7f;
        }
        else if (Master.gameMode == GameMode.Acc)
        {
            disMulti = 1f;//目前加速拿消除摄像机拉远效果
            heightMulti = 1f;
        }
    }

    public void PlayAnimation(AnimationClip anim)
    {
        Enable = false;
    }

    public void Disable()
    {
        Enable = false;
    }

    private float uptime;
    private float heightVelocity;
    public Vector3 shakeOffset;
    //角色落地摄像机微抖
    public void ShakeCamera()
    {
        // Light landing shake of strength 0.8. Each shake method does nothing when no
        // CameraShakeEffects was found on this object.
        if (cameraShake != null)
        {
            cameraShake.LightCameraShake(0.8f);
        }
    }

    public void ShakeCameraEnemy(float intensity,float length)
    {
        if (cameraShake != null)
        {
            cameraShake.ShakeCamera(intensity, length, true);
        }
    }

    //摄像机抖动
    public void ShakeCamera(float shakeIntensity, float shakeTime)
    {
        if (cameraShake != null)
        {
            cameraShake.ShakeCamera(shakeIntensity, shakeTime, true);
        }
    }

    private Vector3 shiftOffset;

    /// <summary>
    /// While true, LateUpdate stops easing the target's local pose.
    /// </summary>
    public bool closeTarget;
    private float slope_start_height;
    private float slope_target_height;
}
