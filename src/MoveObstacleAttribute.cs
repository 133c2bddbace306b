/*
 * Moves an obstacle's child transform between two points, either along the world points pointA and
 * pointB or along the local vector PointB from the parent's origin. The child turns smoothly
 * toward its direction of travel and either loops or stops once at the end. Init binds the
 * transforms, Deserialize loads saved settings, Reset restarts, and Update then advances the child
 * each frame, optionally waiting for a keyframe clip and carrying the player along.
 * KeyFrameAnimLogic turns the obstacle's motion into a keyframe position and hands it to
 * KeyframeAnimAttribute. A separate timer mode, Init(Transform, Transform) plus UpdateLocalPos,
 * returns an offset instead of moving the child, and it reads A_B the opposite way.
 */
using UnityEngine;
using System;

[Serializable]
public class MoveObstacleAttribute
{
    /// <summary>
    /// 自身的transform
    /// </summary>
    public Transform Self = null;

    /// <summary>
    /// 需要移动的对象的transform
    /// </summary>
    public Transform child = null;

    /// <summary>
    /// Chooses between UpdateMoveSpaceWorld and UpdateMoveSpaceSelf; in the local mode DrawGizmos
    /// also rebuilds pointA and pointB from Self.
    /// </summary>
    public MoveSpaceType spaceType;

    /// <summary>
    /// 开始的点
    /// </summary>
    public Vector3 pointA;

    /// <summary>
    /// 结束的点
    /// </summary>
    public Vector3 pointB;

    /// <summary>
    /// Offsets in Self's space. The moving paths and the keyframe direction use PointB only.
    /// </summary>
    public Vector3 PointA = new Vector3(0, 0, 2);

    /// <summary>
    /// World endpoints derive from this as Self.rotation * PointB + Self.position, so the default
    /// moves the child 2 units along Self's negative z.
    /// </summary>
    public Vector3 PointB = new Vector3(0, 0, -2);


    /// <summary>
    /// 是否在AB之间
    /// </summary>
    bool A_B = false;

    /// <summary>
    /// 速度
    /// </summary>
    public float Speed = 3;

    /// <summary>
    /// 目标计算临时变量
    /// </summary>
    private float dis;
    /// <summary>
    /// 最小距离
    /// </summary>
    public float MinDis = 0.2f;
    /// <summary>
    /// 是否是循环
    /// </summary>
    public bool isLoop = true;

    /// <summary>
    /// 转向平滑系数
    /// </summary>
    public float RoationSmooth = 5f;
    /// <summary>
    /// 临时用平滑后的角度
    /// </summary>
    private Vector3 TempPos;
    /// <summary>
    /// 构造四元数用
    /// </summary>
    private Quaternion QTemp;

    /// <summary>
    /// 是否激活距离模式: 由距离控制物体运动停止或开始
    /// </summary>
    public bool openDistanceMode = false;

    /// <summary>
    /// In Update only 关键帧激活 has an effect here: it holds movement back behind the keyframe clip.
    /// </summary>
    public ActiveType activeType = ActiveType.距离激活;

    /// <summary>
    /// 障碍激活触发器
    /// </summary>
    public Transform triggerTarget;

    /// <summary>
    /// 激活距离
    /// </summary>
    public float ActiveDistance = 50;

    /// <summary>
    /// 移动路线id
    /// </summary>
    public int pathId = 1;

    /// <summary>
    /// Deserialize assigns it from the saved info, so both refer to the same instance.
    /// </summary>
    public KeyframeAnimAttribute keyframeAttribute;

    /// <summary>
    /// Set only by Init(ObstacleComponent, Transform); the keyframe gate, the end-of-move calls and
    /// the player carry all go through it.
    /// </summary>
    private ObstacleComponent targetObs;
    private ObstacleContainer container;
    /// <summary>
    /// Seconds counted since Reset toward keyframeAttribute.time.
    /// </summary>
    private float time;

    private bool keyframeAnimPlayed;

    /// <summary>
    /// Cleared when a non-looping run reaches its end; only Reset sets it again.
    /// </summary>
    private bool enableMove = true;

    public void DrawGizmos()
    {
        if (child)
        {
            Gizmos.color = Color.yellow;
            // In the local mode this drawing also overwrites pointA and pointB, which
            // KeyFrameAnimLogic later measures.
            if (spaceType == MoveSpaceType.相对局部位置移动)
            {
                pointA = Self.position;
                pointB = Self.rotation * PointB + Self.position;
            }
            Gizmos.DrawLine(pointA, pointB);
        }
    }

    public void Init(ObstacleComponent obs, Transform child)
    {
        targetObs = obs;
        Self = obs.transform;
        this.child = child;
    }

    /// <summary>
    /// The container moves itself, and targetObs is left as it was.
    /// </summary>
    public void Init(ObstacleContainer container)
    {
        this.container = container;
        Self = container.transform;
        child = Self;
    }

    /// <summary>
    /// start makes the next Update re-anchor the path at Self's current pose and snap child back to
    /// it.
    /// </summary>
    public void Reset()
    {
        A_B = false;
        enableMove = true;
        start = true;
        time = 0;
        keyframeAnimPlayed = false;
    }

    public void KeyFrameAnimLogic(Transform trans, Animation anim)
    {
        // Time to cross from pointA to pointB; keyframeAttribute.time is clamped into [0,
        // moveTime] so that the keyframe falls inside the move.
        float moveTime = (Speed != 0) ? Vector3.Distance(pointA, pointB) / Speed : 0;
        if (keyframeAttribute.time < 0)
            keyframeAttribute.time = 0;
        else if (keyframeAttribute.time > moveTime)
            keyframeAttribute.time = moveTime;

        if (keyframeAttribute.playerSpeed < 0)
        {
            keyframeAttribute.playerSpeed = 0;
        }

        float delta;
        float deltaAnimTime = 0;
        // Extra lead is respondTime minus the part of the keyframe clip before the keyframe,
        // floored at 0.
        if (keyframeAttribute.keyframeAnimType == KeyframeAnimType.行走循环加关键帧动画)
        {
            if (!string.IsNullOrEmpty(keyframeAttribute.keyframeAnimName))
            {
                deltaAnimTime = PlayerControl.Instance.respondTime - anim[keyframeAttribute.keyframeAnimName].length *
                                keyframeAttribute.keyframe / keyframeAttribute.totalFrame;
            }
            else
                deltaAnimTime = PlayerControl.Instance.respondTime;

            if (deltaAnimTime < 0)
                deltaAnimTime = 0;
        }
        else
            deltaAnimTime = PlayerControl.Instance.respondTime;

        // delta is how long the obstacle has moved when the keyframe is hit, capped at moveTime.
        // For example, Speed 3, time 1, respondTime 0.5 and a 2 s clip keyed at frame 15 of 30
        // give deltaAnimTime 0 and delta 1, so position lies 3 units along PointB.
        if (keyframeAttribute.time + deltaAnimTime > moveTime)
        {
            delta = moveTime;
        }
        else
            delta = keyframeAttribute.time + deltaAnimTime;
        keyframeAttribute.position = PointB.normalized * Speed * delta;
        // pathId counts from 1, while the chunk arrays are indexed from 0.
        keyframeAttribute.KeyFrameAnimLogic(trans, anim, pathId - 1);
    }

    private bool start = false;
    public void Update()
    {
        // Runs once after Reset, so the world endpoints follow Self's current pose.
        if (start)
        {
            start = false;
            pointA = Self.position;

            pointB = Self.rotation * PointB + Self.position;
            if (child)
            {
                child.position = Self.position;
            }
        }

        if (!enableMove)
            return;

        if (child)
        {
            // Once time reaches keyframeAttribute.time, the keyframe clip plays with the run clip
            // queued after it. Movement pauses for as long as the keyframe clip is playing.
            if (activeType == ActiveType.关键帧激活 && keyframeAttribute.keyframeAnimType == KeyframeAnimType.行走循环加关键帧动画)
            {
                if (!keyframeAnimPlayed)
                {
                    time += Time.deltaTime;
                    if (time >= keyframeAttribute.time)
                    {
                        targetObs.anim.Play(keyframeAttribute.keyframeAnimName);
                        targetObs.anim.PlayQueued(keyframeAttribute.runAnimName);
                        keyframeAnimPlayed = true;
                    }
                }

                if (!string.IsNullOrEmpty(keyframeAttribute.keyframeAnimName) && targetObs.anim.IsPlaying(keyframeAttribute.keyframeAnimName))
                    return;
            }

            if (spaceType == MoveSpaceType.相对世界位置移动)
            {
                UpdateMoveSpaceWorld();
            }
            else
            {
                UpdateMoveSpaceSelf();
            }
            //处理跟随玩家问题
            if (targetObs != null && targetObs.isPointActive && targetObs.triggerResult == TriggerResult.MOVE)
            {
                // While the obstacle's point is active with a MOVE result, the player is set to
                // the child's pose each frame.
                PlayerControl.Instance.trans.position = child.position;
                PlayerControl.Instance.trans.rotation = child.rotation;
            }
        }
    }

    private void UpdateMoveSpaceWorld()
    {
        if (!A_B)
        {
            // Example: with pointA at the origin, pointB 10 units ahead, Speed 3 and 0.02 s
            // frames, the child moves 0.06 units per frame, about 167 frames per leg.
            child.Translate((pointB - pointA).normalized * Speed * Time.deltaTime, Space.World);
            // A non-positive dot product means the child has reached or passed pointB, so it is
            // snapped there and overshoot never builds up.
            if (Vector3.Dot(pointB - pointA, pointB - child.position) <= 0)
            {
                child.position = pointB;
                // A looping path turns back. Otherwise movement stops for good, targetObs is told
                // the move ended, and the early return skips the rotation step.
                if (isLoop)
                {
                    A_B = true;
                }
                else
                {
                    enableMove = false;
                    //移动结束
                    if (targetObs != null)
                    {
                        targetObs.EndAutoMove();
                        targetObs.onGetTargetPos();
                    }
                    return;
                }
            }
        }
        else
        {
            child.Translate((pointA - pointB).normalized * Speed * Time.deltaTime, Space.World);
            if (Vector3.Dot(pointA - pointB, pointA - child.position) <= 0)
            {
                child.position = pointA;
                A_B = false;
            }
        }
        // The child faces the current leg's direction. QTemp keeps its previous value when the
        // endpoints coincide, and a RoationSmooth of 0 or less leaves the rotation untouched.
        TempPos = A_B ? (pointA - pointB) : (pointB - pointA);
        if (TempPos != Vector3.zero)
            QTemp = Quaternion.LookRotation(TempPos.normalized);
        if (RoationSmooth > 0)
            child.rotation = Quaternion.Lerp(child.rotation, QTemp, Time.deltaTime * RoationSmooth);
    }

    /// <summary>
    /// The local path runs from the parent's origin to PointB in localPosition, along the parent's
    /// axes, whichever way child turns.
    /// </summary>
    private void UpdateMoveSpaceSelf()
    {
        if (!A_B)
        {
            child.localPosition += PointB.normalized * Speed * Time.deltaTime;
            // The child has arrived once its local position is no longer short of PointB along
            // PointB's direction.
            if (Vector3.Dot(PointB, PointB - child.localPosition) <= 0)
            {
                child.localPosition = PointB;
                if (isLoop)
                {
                    A_B = true;
                }
                else
                {
                    enableMove = false;
                    //移动结束
                    if (targetObs != null)
                    {
                        targetObs.EndAutoMove();
                        targetObs.onGetTargetPos();
                    }
                    return;
                }
            }
        }
        else
        {
            child.localPosition -= PointB.normalized * Speed * Time.deltaTime;
            // The return leg ends at the parent's origin, where the dot product with PointB stops
            // being positive.
            if (Vector3.Dot(PointB, child.localPosition) <= 0)
            {
                child.localPosition = Vector3.zero;
                A_B = false;
            }
        }
        TempPos = A_B ? (-PointB) : PointB;
        if (TempPos != Vector3.zero)
            QTemp = Quaternion.LookRotation(TempPos.normalized);
        if (RoationSmooth > 0)
            child.localRotation = Quaternion.Lerp(child.localRotation, QTemp, Time.deltaTime * RoationSmooth);
    }

    public void OnBecameVisible()
    {
        // Only moves child back to Self; the direction flag and timers are kept.
        child.position = Self.position;
    }

    public void Deserialize(ObstacleComponentFieldInfo obsInfo, Transform parent)
    {
        // Copies the saved settings. For trigger activation it also places a trigger box under
        // parent, on the Obstacle layer, with an ActiveTrigger on it.
        spaceType = obsInfo.spaceType;

        pointA = obsInfo.moveStart;
        pointB = obsInfo.moveEnd;
        PointB = obsInfo.PointB;
        Speed = obsInfo.moveSpeed;

        RoationSmooth = obsInfo.rotationSmooth;
        ActiveDistance = obsInfo.activeDistance;
        openDistanceMode = obsInfo.openDistanceMode;
        isLoop = obsInfo.isLoop;

        keyframeAttribute = obsInfo.keyframeAttribute;

        activeType = obsInfo.activeType;

        if (activeType == ActiveType.触发器激活)
        {
            if (triggerTarget == null)
            {
                // The box is created only once, and so are its collider and trigger script. Its
                // transform and collider are reapplied from the saved info on every call.
                triggerTarget = new GameObject("Trigger_Box").transform;
            }
            triggerTarget.parent = parent;
            triggerTarget.localPosition = obsInfo.triggerTargetInfo.localPosition;
            triggerTarget.localRotation = obsInfo.triggerTargetInfo.localRotation;
            triggerTarget.localScale = obsInfo.triggerTargetInfo.localScale;

            var collider = triggerTarget.GetComponent<BoxCollider>();
            if (collider == null)
                collider = triggerTarget.gameObject.AddComponent<BoxCollider>();
            collider.center = obsInfo.triggerTargetInfo.center;
            collider.size = obsInfo.triggerTargetInfo.size;
            collider.isTrigger = true;
            collider.gameObject.layer = LayerMask.NameToLayer("Obstacle");
            if (collider.GetComponent<ActiveTrigger>() == null)
                collider.gameObject.AddComponent<ActiveTrigger>();
        }
    }

    public void Deserialize(ObstacleContainerFieldInfo obsInfo)
    {
        // The container form loads no spaceType, keyframe settings or trigger.
        pointA = obsInfo.moveStart;
        pointB = obsInfo.moveEnd;
        PointB = obsInfo.PointB;
        Speed = obsInfo.moveSpeed;

        RoationSmooth = obsInfo.rotationSmooth;
        ActiveDistance = obsInfo.activeDistance;
        openDistanceMode = obsInfo.openDistanceMode;
        isLoop = obsInfo.isLoop;

        activeType = obsInfo.activeType;
    }
    private float moveTimer;
    private float Duration;

    /// <summary>
    /// In timer mode the distance from pointA to pointB equals PointB's length, so Duration is that
    /// length over Speed, or 0 when Speed is 0.
    /// </summary>
    public void Init(Transform tr, Transform child)
    {
        Self = tr;
        this.child = child;
        pointA = Self.position;
        pointB = Self.rotation * PointB + Self.position;

        if (child)
        {
            child.position = Self.position;
        }

        moveTimer = 0;
        if (Speed != 0)
            Duration = Vector3.Distance(pointB, pointA) / Speed;
        else
            Duration = 0;

        // Here A_B true means the forward leg.
        A_B = true;
    }

    /// <summary>
    /// Writes the current offset into localOffsetPos and returns true only when a non-looping run
    /// has ended. After that it keeps returning true, because moveTimer stays at or past Duration.
    /// </summary>
    public bool UpdateLocalPos(ref Vector3 localOffsetPos)
    {
        if (A_B)
        {
            moveTimer += Time.deltaTime;

            localOffsetPos = GetLocalPos(moveTimer);
            if (moveTimer >= Duration)
            {
                localOffsetPos = GetLocalPos(Duration);
                if (isLoop)
                {
                    A_B = false;
                    moveTimer = Duration;
                }
                else
                {
                    return true;
                }
            }
        }
        else
        {
            moveTimer -= Time.deltaTime;

            localOffsetPos = GetLocalPos(moveTimer);
            // Back at the start the offset is zero and the forward leg begins again.
            if (moveTimer <= 0)
            {
                moveTimer = 0;
                localOffsetPos = Vector3.zero;
                A_B = true;
            }
        }
        return false;
    }

    private Vector3 GetLocalPos(float moveTimer)
    {
        // The offset is linear along PointB turned by child's current world rotation: PointB
        // (0,0,-2) with Speed 3 gives Duration 2/3 s, and at moveTimer 1/3 the offset is half of
        // PointB.
        return Duration > 0 ? child.rotation * PointB * moveTimer / Duration : Vector3.zero;
    }
}
