/*
 * Places a keyframe point on a track and works back along the track to find where the player must
 * be for a preset animation to line up with the player's arrival. In the editor, KeyFrameAnimLogic
 * flattens a SegmentSequence track into waypoints and snaps position onto one segment, keeping
 * wayPointIndex, deltaDistance and a sideways and vertical offset. It then stores targetPos and
 * respondPos, which DrawGizmosSelected shows. At run time, InitTargetPos reuses wayPointIndex and
 * deltaDistance on the live ground's nodes to recompute targetPos in world space, possibly on the
 * previous ground. Update then reports each frame whether the running player has passed that
 * point. Both searches walk backwards from the keyframe point by a speed times a total lead time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 可通过关键帧机制, 关卡编辑器中确定玩家某段路程在关卡内位置, 实现预置动画与玩家动画过度
/// 分段采用数据结构存储, 便于添加其他类型动画
/// </summary>
[Serializable]
public class KeyframeAnimAttribute
{
    //动画类型
    public KeyframeAnimType keyframeAnimType;

    /// <summary>
    /// Frame of the keyframe clip at which the keyframe point is hit. keyframe / totalFrame is the
    /// share of the clip's length added to the lead time: for example, frame 15 of 30 in a 2 s clip
    /// adds 1 s.
    /// </summary>
    public int keyframe;

    public int totalFrame;

    /// <summary>
    /// 动画总播放时间
    /// </summary>
    public float time;

    /// <summary>
    /// 预置动画目标播放位置
    /// </summary>
    public Vector3 position;

    /// <summary>
    /// Point the player must reach. In the editor KeyFrameAnimLogic stores it in the obstacle
    /// parent's space, and at run time InitTargetPos stores it in world space.
    /// </summary>
    public Vector3 targetPos;

    /// <summary>
    /// Point playerSpeed * respondTime behind the keyframe point, in the parent's space; it is
    /// drawn only in edit mode.
    /// </summary>
    public Vector3 respondPos;

    /// <summary>
    /// 预置行走动画名称
    /// </summary>
    public string runAnimName;

    /// <summary>
    /// 关键帧动画名称
    /// </summary>
    public string keyframeAnimName;

    /// <summary>
    /// 搭配预设动画，会使用该参数自动计算生成指定目标点
    /// </summary>
    public float playerSpeed;

    /// <summary>
    /// First waypoint of the segment that holds the keyframe point, or -1 when no segment matched;
    /// -1 makes InitTargetPos and KeyFrameAnimLogic stop early.
    /// </summary>
    public int wayPointIndex;

    /// <summary>
    /// Distance along that segment from its first waypoint to the keyframe point.
    /// </summary>
    public float deltaDistance;

    /// <summary>
    /// index and isCurGound record the node segment of targetPos and whether it lies on ground
    /// (true) or on ground.preGround (false); Update reads both.
    /// </summary>
    private int index;

    private bool isCurGound;

    private Ground ground;

    /// <summary>
    /// 编辑器绘制路线
    /// </summary>
    public void DrawGizmosSelected(ObstacleComponent obstacleComp)
    {
        Transform trans = obstacleComp.transform;
        // position is an offset in the obstacle's own space, so it turns and moves with the
        // obstacle.
        Vector3 forwardPoint = trans.rotation * position + trans.position;
        Gizmos.color = Color.green;
        Gizmos.DrawSphere(forwardPoint, 0.5F);

        Vector3 targetPoint;
        // At run time InitTargetPos has already stored a world position, so only the edit-time
        // value needs the parent's transform.
        if (Application.isPlaying)
            targetPoint = targetPos;
        else
            targetPoint = trans.parent.rotation * targetPos + trans.parent.position;
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(targetPoint, 0.5F);

        if (!Application.isPlaying)
        {
            Vector3 respondPoint = trans.parent.rotation * respondPos + trans.parent.position;
            Gizmos.color = Color.blue;
            Gizmos.DrawSphere(respondPoint, 0.5F);
        }
    }

    public void InitTargetPos(Ground ground, Animation anim)
    {
        this.ground = ground;
        // The run clip starts even when no keyframe point is known, because the -1 check comes
        // after it.
        if (!string.IsNullOrEmpty(runAnimName))
        {
            anim.Play(runAnimName);
        }
        Transform[] nodes = ground.trackNodes[0].nodes;
        if (wayPointIndex == -1)
            return;

        float animTime = 0;
        if (keyframeAnimType == KeyframeAnimType.行走循环加关键帧动画 && !string.IsNullOrEmpty(keyframeAnimName))
        {
            animTime = anim[keyframeAnimName].length * keyframe / totalFrame;
        }
        // Lead time is the preset time, plus the part of the keyframe clip before the keyframe,
        // plus the player's respondTime; ground.moveSpeed turns it into the distance to walk back.
        float totalTime = time + animTime + PlayerControl.Instance.respondTime;
        float moveDistance = ground.moveSpeed * totalTime;

        // A short distance stays on the keyframe segment: for example, deltaDistance 3 and
        // moveDistance 1 put targetPos 2 units past nodes[wayPointIndex].
        if (moveDistance <= deltaDistance)
        {
            Vector3 dir = (nodes[wayPointIndex + 1].position - nodes[wayPointIndex].position).normalized;
            targetPos = nodes[wayPointIndex].position + dir * (deltaDistance - moveDistance);
            index = wayPointIndex;
            isCurGound = true;
            return;
        }

        // Walks back one segment at a time; once the summed length covers the remainder, targetPos
        // sits sum - moveDistance past that segment's start node.
        moveDistance -= deltaDistance;
        float sum = 0;
        for (int i = wayPointIndex; i >= 1; i--)
        {
            sum += Vector3.Distance(nodes[i].position, nodes[i - 1].position);
            if (sum >= moveDistance)
            {
                Vector3 dir = (nodes[i].position - nodes[i - 1].position).normalized;
                targetPos = nodes[i - 1].position + dir * (sum - moveDistance);
                index = i - 1;
                isCurGound = true;
                break;
            }
        }

        if (sum >= moveDistance)
            return;

        //当前地块长度不足, 继续在上一地块查找
        if (ground.preGround != null && ground.preGround.trackNodes.Length > 0)
        {
            // sum carries over, so the search continues from the last node of the previous ground
            // as if the two node lists were joined.
            nodes = ground.preGround.trackNodes[0].nodes;
            for (int i = nodes.Length - 1; i >= 1; i--)
            {
                sum += Vector3.Distance(nodes[i].position, nodes[i - 1].position);
                if (sum >= moveDistance)
                {
                    Vector3 dir = (nodes[i].position - nodes[i - 1].position).normalized;
                    targetPos = nodes[i - 1].position + dir * (sum - moveDistance);
                    index = i - 1;
                    isCurGound = false;
                    break;
                }
            }
            // If both grounds together are too short, targetPos is clamped to the previous
            // ground's first node.
            if (sum < moveDistance)
            {
                targetPos = nodes[0].position;
                index = 0;
                isCurGound = false;
            }
        }
        else
        {
            // Without a usable previous ground, targetPos is clamped to the first node of this
            // ground.
            targetPos = nodes[0].position;
            index = 0;
            isCurGound = true;
        }
    }

    /// <summary>
    /// 玩家是否已到达目标点
    /// </summary>
    public bool Update()
    {
        // Only the Running state counts; any other state reports that the target is not reached.
        if (!(PlayerControl.Instance.characterState is Running))
            return false;

        TrackInfo trackInfo = PlayerControl.Instance.running.groundTrackInfo;
        Ground curGround = GroundManager.instance.curGround;
        // While the player is on the stored ground, a target placed on the previous ground has
        // already been passed.
        if (curGround == ground)
        {
            if (!isCurGound)
                return true;
            // A track id above index means the player is on a later segment. On the same segment,
            // a non-positive dot product of the segment direction with the vector to targetPos
            // means the target is no longer ahead.
            if (trackInfo.id > index)
                return true;
            if (trackInfo.id == index)
            {
                Transform[] nodes = ground.trackNodes[0].nodes;
                Vector3 dir = (nodes[index + 1].position - nodes[index].position).normalized;
                return Vector3.Dot(dir, targetPos - PlayerControl.Instance.trans.position) <= 0;
            }
        }
        else if (curGround == ground.preGround)
        {
            if (!isCurGound)
            {
                if (trackInfo.id > index)
                    return true;
                if (trackInfo.id == index)
                {
                    Transform[] nodes = ground.preGround.trackNodes[0].nodes;
                    Vector3 dir = (nodes[index + 1].position - nodes[index].position).normalized;
                    return Vector3.Dot(dir, targetPos - PlayerControl.Instance.trans.position) <= 0;
                }
            }
        }
        // Any other ground, or an earlier segment, counts as not reached.
        return false;
    }

    public void KeyFrameAnimLogic(Transform trans, Animation anim, int trackId)
    {
        // Needs a SegmentGeneratorEditorBehavior parent whose generator is a SegmentSequence;
        // otherwise the stored values stay unchanged.
        SegmentGeneratorEditorBehavior editor = trans.GetComponentInParent<SegmentGeneratorEditorBehavior>();
        if (editor == null)
            return;
        SegmentSequence sequence = editor.segmentGenerator as SegmentSequence;
        if (sequence == null)
            return;

        TrackChunk[] chunks = sequence.chunks[trackId];
        List<TrackWaypoint> waypointList = new List<TrackWaypoint>();
        for (int i = 0; i < chunks.Length; i++)
        {
            // Each chunk is interpolated at its track material's resolution, and its waypoints are
            // moved into model space with the chunk's rotation and position.
            chunks[i].Init(TrackMaterialFactory.Instance.GetMaterial(chunks[i].trackType).WAYPOINT_INTERPOLATION_RESOLUTION, sequence.isForceVerticalY);
            TrackWaypoint[] interpolated = chunks[i].interpolatedWaypoints;
            for (int j = 0; j < interpolated.Length; j++)
            {
                interpolated[j].ModelPosition = chunks[i].rotation * interpolated[j].position + chunks[i].position;
            }
            waypointList.AddRange(interpolated);
            //相邻分段首尾点重合
            if (i < chunks.Length - 1)
                waypointList.RemoveAt(waypointList.Count - 1);
        }

        TrackWaypoint[] wayPoints = waypointList.ToArray();
        // wayPointDistances[i] is the length of the segment that ends at waypoint i; entry 0 has
        // no segment and stays 0.
        float[] wayPointDistances = new float[wayPoints.Length];
        wayPointDistances[0] = 0;
        for (int i = 1; i < wayPointDistances.Length; i++)
        {
            wayPointDistances[i] = Vector3.Distance(wayPoints[i - 1].ModelPosition, wayPoints[i].ModelPosition);
        }

        // The keyframe point in the parent's space, which is the same space as ModelPosition.
        Vector3 localPos = trans.localRotation * position + trans.localPosition;
        wayPointIndex = -1;
        deltaDistance = 0;
        float right = 0;
        float height = 0;
        // The first segment whose length contains the projected point and whose sideways offset is
        // under 20 units wins. right and height keep the point's offset from that segment so that
        // targets are shifted the same way.
        for (int i = 1; i < wayPoints.Length; i++)
        {
            Vector3 dir = (wayPoints[i].ModelPosition - wayPoints[i - 1].ModelPosition).normalized;
            Vector3 offset = localPos - wayPoints[i - 1].ModelPosition;
            float forward = Vector3.Dot(dir, offset);
            if (forward >= 0 && forward <= wayPointDistances[i])
            {
                Quaternion rot = Quaternion.LookRotation(dir);
                right = Vector3.Dot(rot * Vector3.right, offset);
                height = Vector3.Dot(rot * Vector3.up, offset);
                if (Mathf.Abs(right) < 20)
                {
                    wayPointIndex = i - 1;
                    deltaDistance = forward;
                    break;
                }
            }
        }

        if (wayPointIndex == -1)
            return;

        float animTime = 0;
        if (keyframeAnimType == KeyframeAnimType.行走循环加关键帧动画 && !string.IsNullOrEmpty(keyframeAnimName))
        {
            animTime = anim[keyframeAnimName].length * keyframe / totalFrame;
        }
        float totalTime = time + animTime + PlayerControl.Instance.respondTime;
        // Here playerSpeed, not ground speed, sets the distance. respondPos uses respondTime
        // alone, so it lies nearer the keyframe point than targetPos whenever time or animTime add
        // to the lead.
        float playerDistance = playerSpeed * totalTime;
        targetPos = GetPoint(playerDistance, wayPoints, wayPointDistances, right, height);
        playerDistance = playerSpeed * PlayerControl.Instance.respondTime;
        respondPos = GetPoint(playerDistance, wayPoints, wayPointDistances, right, height);
    }

    /// <summary>
    /// Walks playerDistance back from the keyframe point, as InitTargetPos does, then adds the
    /// stored right and height offsets in the frame of the found segment's direction.
    /// </summary>
    private Vector3 GetPoint(float playerDistance, TrackWaypoint[] wayPoints, float[] wayPointDistances, float right, float height)
    {
        Vector3 dir = Vector3.zero;
        Vector3 point = Vector3.zero;
        if (playerDistance <= deltaDistance)
        {
            dir = (wayPoints[wayPointIndex + 1].ModelPosition - wayPoints[wayPointIndex].ModelPosition).normalized;
            point = wayPoints[wayPointIndex].ModelPosition + dir * (deltaDistance - playerDistance);
        }
        else
        {
            playerDistance -= deltaDistance;
            float sum = 0;
            for (int i = wayPointIndex; i >= 1; i--)
            {
                sum += wayPointDistances[i];
                if (sum >= playerDistance)
                {
                    dir = (wayPoints[i].ModelPosition - wayPoints[i - 1].ModelPosition).normalized;
                    point = wayPoints[i - 1].ModelPosition + dir * (sum - playerDistance);
                    break;
                }
            }
            // Past the first waypoint, the point is extrapolated backwards along the first
            // segment: 1.5 units short puts it 1.5 units before wayPoints[0].
            if (sum < playerDistance)
            {
                dir = (wayPoints[1].ModelPosition - wayPoints[0].ModelPosition).normalized;
                point = wayPoints[0].ModelPosition - dir * (playerDistance - sum);
            }
        }
        point += Quaternion.LookRotation(dir) * Vector3.right * right + Quaternion.LookRotation(dir) * Vector3.up * height;
        return point;
    }
}
