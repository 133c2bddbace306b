/*
 * Trigger volumes along the track push camera framing into the shared CameraFollow when the player
 * enters. Each entry does one of three things: it copies this component's values and damping, it
 * asks LevelModelManager to restore the level's automatic framing, or it runs a scripted spline
 * path. For the spline path, the nodes are loaded into a SplineObstacleInterpolator and
 * UpdateSpline is handed to CameraFollow as its per-frame callback. CameraParam is a serializable
 * bundle of the same settings that copies itself from another bundle. Spline node times come from
 * the duration array, so that array needs an entry for every node.
 */
using UnityEngine;
using TrackMaterialType;


/// <summary>
/// 摄像机参数，为障碍物服务，或者配置路数服务
/// </summary>
[System.Serializable]
public class CameraParam
{
    
    public string configName = "相机参数";
    public bool isFollowTarget = true;
    public bool isAutoRotate = true;
    public float distance;
    public float distanceDamping;
    public float height;
    public float heightDamping;
    public float shiftAngle;
    public float shiftDamping;
    public Vector3 targetPos;
    public float targetPosDamping;
    public Vector3 targetRot;
    public float targetRotDamping;
    public float fieldOfView;
    public float fieldOfViewDamping;
    public float farClipPlane;
    public float farDamping;


    /// <summary>
    /// Copies every setting except configName from param into this instance; it creates no new
    /// object.
    /// </summary>
    public void Clone(CameraParam param)
    {
        this.isFollowTarget = param.isFollowTarget;
        this.isAutoRotate = param.isAutoRotate;
        this.distance = param.distance;
        this.height = param.height;
        this.shiftAngle = param.shiftAngle;
        this.distanceDamping = param.distanceDamping;
        this.shiftDamping = param.shiftDamping;
        this.heightDamping = param.heightDamping;
        this.fieldOfView = param.fieldOfView;
        this.farClipPlane = param.farClipPlane;
        this.targetPos = param.targetPos;
        this.targetRot = param.targetRot;
        this.targetPosDamping = param.targetPosDamping;
        this.targetRotDamping = param.targetRotDamping;
        this.fieldOfViewDamping = param.fieldOfViewDamping;
        this.farDamping = param.farDamping;
    }

}

public class CameraParameterRecorder : MonoBehaviour
{
    public float distance = 8.99f;
    public float height = 3.45f;
    public float shiftAngle = 0f;
    public float distanceDamping = 10.0f;
    public float heightDamping = 1.0f;
    public float shiftDamping = 3.0f;
    public bool isFollowTarget = true;
    public float targetPosDamping = 10f;
    public float targetRotDamping = 3;
    public float fieldOfViewDamping = 10f;
    public float farDamping = 10f;
    public bool isAutoRotate = true;

    public CameraRecorderType type;
    public bool useSpline;
    public MoveType moveType;
    public MoveType rotType;

    public float fieldOfView;
    public float farClipPlane;
    public Vector3 targetPos;
    public Vector3 targetRot;

    /// <summary>
    /// restorePreParam hands framing back to LevelModelManager, and restoreDemping then also
    /// applies this component's damping.
    /// </summary>
    public bool restorePreParam;
    public bool restoreDemping;

    public bool AutoClose;
    public Transform[] mTransforms;
    /// <summary>
    /// Seconds between consecutive spline nodes: entry i is the time from node i to node i+1.
    /// </summary>
    public float[] duration;
    /// <summary>
    /// Seconds to blend from the camera's current pose to the first node, and from the final spline
    /// pose back out.
    /// </summary>
    public float startTime, endTime;
    public bool isSkillPush;//技能障碍推飞相机需要
    public bool isTimeTrigger;//2.0治理时间触发器的摄像机设置
    public float appearTime;

    /// <summary>
    /// Draws the path in the editor by sampling the spline every 0.01 seconds up to the total
    /// duration. It gives up if there are fewer than two nodes, any null node or no interpolator,
    /// and it never adds an interpolator. In 跟随主角移动 mode the nodes are local positions, so this
    /// object's world position is added to place them.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (!useSpline || mTransforms == null || mTransforms.Length < 2)
            return;
        for (int i = 0; i < mTransforms.Length; i++)
        {
            if (mTransforms[i] == null)
            {
                return;
            }
        }
        SplineObstacleInterpolator interp = GetComponent<SplineObstacleInterpolator>();
        if (interp == null)
            return;
        SetupSplineInterpolator(interp, mTransforms);
        interp.StartInterpolation(false, ObstacleWrapMode.ONCE);

        Vector3 dirPos = mTransforms[0].position;

        for (float t = 0f; t < Duration; )
        {
            t += 0.01f;
            Vector3 pos = interp.GetHermiteAtTime(t);
            if (moveType == CameraParameterRecorder.MoveType.跟随主角移动)
            {
                pos += transform.position;
            }
            Gizmos.color = Color.green;
            Gizmos.DrawLine(dirPos, pos);
            dirPos = pos;
        }
    }

    /// <summary>
    /// Rearms the trigger so it can fire again after the object is re-enabled; it fires at most
    /// once per enable.
    /// </summary>
    public void OnEnable()
    {
        isActived = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Objects that carry ObstacleComponent or BuildComponent never react to the trigger
        // themselves.
        if (GetComponent<ObstacleComponent>() || GetComponent<BuildComponent>())
            return;
        if (other.CompareTag("Player"))
        {
            // The collider needs both the Player tag and the exact name Player, so tagged
            // colliders with other names are ignored.
            if (other.gameObject.name.Equals("Player") && !isActived)
            {
                isActived = true;
                this.TriggerResult();
            }
        }
    }

    public void TriggerResult()
    {
        if (isTimeTrigger)
            return; //2.0时间触发器会处理摄像信息
        UpdateCameraParameter();
    }

    /// <summary>
    /// Public, so other code can apply the settings without a trigger. Nothing happens without
    /// GameControl.instance. Once the level model reports completion, the non-spline branches are
    /// skipped, but a spline still runs.
    /// </summary>
    public void UpdateCameraParameter()
    {
        if (GameControl.instance == null)
            return;
        if (useSpline)
        {
            InitSpline();
            // CameraFollow calls this every LateUpdate until it returns true. Assigning it
            // replaces any spline callback already set.
            CameraFollow.Instance.cameraSplineEvt = UpdateSpline;
        }
        else
        {
            if (LevelModelManager.Instance != null && LevelModelManager.Instance.isComplete)
            {
                return;
            }
            if (restorePreParam)
            {
                if (LevelModelManager.Instance != null)
                    LevelModelManager.Instance.AdjustCameraAuto();
                if (restoreDemping)
                {
                    SetCameraDamping();
                }
            }
            else
            {
                SetCameraValue();
                SetCameraDamping();
            }
        }
    }

    /// <summary>
    /// Sets targets only; CameraFollow eases toward them with whatever damping is current, which is
    /// why SetCameraDamping is called right after.
    /// </summary>
    private void SetCameraValue()
    {
        CameraFollow cameraFollow = CameraFollow.Instance;
        cameraFollow.isFollowTarget = isFollowTarget;
        cameraFollow.isAutoRotate = isAutoRotate;
        cameraFollow.distance = distance;
        cameraFollow.height = height;
        cameraFollow.targetPos = targetPos;
        cameraFollow.targetRot = targetRot;
        cameraFollow.shiftAngle = shiftAngle;
        cameraFollow.fieldOfView = fieldOfView;
        cameraFollow.farClipPlane = farClipPlane;
    }

    private void SetCameraDamping()
    {
        CameraFollow cameraFollow = CameraFollow.Instance;
        cameraFollow.heightDamping = heightDamping;
        cameraFollow.distanceDamping = distanceDamping;
        cameraFollow.targetPosDamping = targetPosDamping;
        cameraFollow.targetRotDamping = targetRotDamping;
        cameraFollow.shiftDamping = shiftDamping;
        cameraFollow.fieldOfViewDamping = fieldOfViewDamping;
        cameraFollow.farDamping = farDamping;
    }

    private SplineObstacleInterpolator mSplineInterp = null;
    private float curTime = 0;
    private float totalTime = 0;
    private int splineState = 0;

    private float fieldOfViewBak;
    private float farClipPlaneBak;
    private float fieldOfViewDampingBak;
    private float farDampingBak;

    private Quaternion rotPre;
    private Vector3 posPre;
    private bool isActived = false;

    /// <summary>
    /// Rebuilds the spline, adding an interpolator if none exists, and records the starting pose.
    /// For 不跟随主角移动 that is the rig's world pose; for 跟随主角移动 it is the camera's local pose. Position
    /// and rotation choose independently through moveType and rotType. The current field of view,
    /// far plane and their damping are also saved.
    /// </summary>
    private void InitSpline()
    {
        CameraFollow cameraFollow = CameraFollow.Instance;
        mSplineInterp = GetComponent<SplineObstacleInterpolator>();
        if (mSplineInterp == null)
            mSplineInterp = gameObject.AddComponent<SplineObstacleInterpolator>();
        SetupSplineInterpolator(mSplineInterp, mTransforms);
        mSplineInterp.StartInterpolation(true, ObstacleWrapMode.ONCE);
        totalTime = Duration;
        curTime = 0;
        splineState = 0;

        fieldOfViewBak = cameraFollow.fieldOfView;
        farClipPlaneBak = cameraFollow.farClipPlane;
        fieldOfViewDampingBak = cameraFollow.fieldOfViewDamping;
        farDampingBak = cameraFollow.farDamping;
        if (moveType == MoveType.不跟随主角移动)
            posPre = cameraFollow.tr.position;
        else
            posPre = cameraFollow.cam.transform.localPosition;
        if (rotType == MoveType.不跟随主角移动)
            rotPre = cameraFollow.tr.rotation;
        else
            rotPre = cameraFollow.cam.transform.localRotation;
    }

    /// <summary>
    /// Node i gets time GetSplineNodeTime(i). With durations {1, 2, 1.5} and three nodes, the times
    /// are 0, 1 and 3. AutoClose adds a closing segment that ends at
    /// GetSplineNodeTime(trans.Length), 4.5 here, so it needs one duration entry per node.
    /// </summary>
    private void SetupSplineInterpolator(SplineObstacleInterpolator interp, Transform[] trans)
    {
        interp.Reset();
        for (int i = 0; i < trans.Length; i++)
        {
            interp.AddPoint(moveType == MoveType.跟随主角移动 ? trans[i].localPosition : trans[i].position, 
                rotType == MoveType.跟随主角移动 ? trans[i].localRotation : trans[i].rotation, GetSplineNodeTime(i),new Vector2(0,1f));
        }
        if (AutoClose)
            interp.SetAutoCloseMode(GetSplineNodeTime(trans.Length));
    }

    /// <summary>
    /// Runs three phases tracked by splineState. Phase 0 blends from the saved pose to the first
    /// node over startTime. Phase 1 follows the spline until totalTime. Phase 2 blends out over
    /// endTime and then returns true. Position and rotation each use world or local space according
    /// to moveType and rotType.
    /// </summary>
    public bool UpdateSpline()
    {
        CameraFollow cameraFollow = CameraFollow.Instance;
        Transform tr = cameraFollow.tr;
        Transform camTr = cameraFollow.cam.transform;
        if (splineState == 0)
        {
            curTime += Time.deltaTime;
            bool overTime = curTime >= startTime;
            // A startTime of 0 or less ends the phase on the first frame, because curTime is
            // already at least startTime, so the division is never reached. With startTime 0.5,
            // after 0.2 seconds the blend is 0.4.
            float pro = overTime ? 1 : curTime / startTime;
            Transform aim = mTransforms[0];
            if (moveType == CameraParameterRecorder.MoveType.不跟随主角移动)
                tr.position = Vector3.Lerp(posPre, aim.position, pro);
            else
                camTr.localPosition = Vector3.Lerp(posPre, aim.localPosition, pro);
            if (rotType == CameraParameterRecorder.MoveType.不跟随主角移动)
                tr.rotation = Quaternion.Lerp(rotPre, aim.rotation, pro);
            else
                camTr.localRotation = Quaternion.Lerp(rotPre, aim.localRotation, pro);

            if (overTime)
            {
                curTime = 0;
                splineState = 1;
            }
        }
        else if (splineState == 1)
        {
            curTime += Time.deltaTime;
            bool isOver = curTime >= totalTime;
            // The last frame is clamped to totalTime so the pose lands exactly on the end of the
            // spline.
            if (isOver)
                curTime = totalTime;

            if (moveType == CameraParameterRecorder.MoveType.不跟随主角移动)
                tr.position = mSplineInterp.GetHermiteAtTime(curTime);
            else
                camTr.localPosition = mSplineInterp.GetHermiteAtTime(curTime);
            if (rotType == CameraParameterRecorder.MoveType.不跟随主角移动)
                tr.rotation = mSplineInterp.GetQuaternionAtTime(curTime);
            else
                camTr.localRotation = mSplineInterp.GetQuaternionAtTime(curTime);
            if (isOver)
            {
                curTime = 0;
                splineState = 2;
                // The pose at the end of the spline becomes the start of the outgoing blend.
                if (moveType == CameraParameterRecorder.MoveType.不跟随主角移动)
                    posPre = cameraFollow.tr.position;
                else
                    posPre = camTr.localPosition;
                if (rotType == CameraParameterRecorder.MoveType.不跟随主角移动)
                    rotPre = cameraFollow.tr.rotation;
                else
                    rotPre = camTr.localRotation;
            }
        }
        else if (splineState == 2)
        {
            curTime += Time.deltaTime;
            bool overTime = curTime >= endTime;
            float pro = overTime ? 1 : curTime / endTime;
            Transform aim = mTransforms[0];
            if (moveType == CameraParameterRecorder.MoveType.不跟随主角移动)
                tr.position = Vector3.Lerp(posPre, tr.position, pro);
            else
                camTr.localPosition = Vector3.Lerp(posPre, aim.localPosition, pro);
            if (rotType == CameraParameterRecorder.MoveType.不跟随主角移动)
                tr.rotation = Quaternion.Lerp(rotPre, tr.rotation, pro);
            else
                camTr.localRotation = Quaternion.Lerp(rotPre, aim.localRotation, pro);

            if (overTime)
            {
                curTime = 0;
                // State 3 is terminal: later calls fall through and return false without moving
                // anything.
                splineState = 3;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Total path time, the sum of every duration entry.
    /// </summary>
    private float Duration
    {
        get
        {
            float dura = 0f;
            for (int i = 0; i < duration.Length; i++)
            {
                dura += duration[i];
            }
            return dura;
        }
    }

    /// <summary>
    /// Start time of node index, the sum of the durations before it; index 0 gives 0.
    /// </summary>
    private float GetSplineNodeTime(int index)
    {
        float dura = 0f;
        for (int i = 0; i < index; i++)
        {
            dura += duration[i];
        }
        return dura;
    }

    public enum CameraRecorderType
    {
        仅适用当前障碍方案,
        适用于所有障碍方案
    }

    /// <summary>
    /// 跟随主角移动 reads and writes local transforms, and 不跟随主角移动 reads and writes world transforms.
    /// </summary>
    public enum MoveType
    {
        跟随主角移动 = 0,
        不跟随主角移动 = 1
    }

}
