using System;
using UnityEngine;

/// <summary>
/// Moves an obstacle or a container along its guide points (mTransforms) at speed: a smooth curve through the points,
/// turning from one point's rotation to the next. AutoClose joins the last point to the first; isLoop goes round
/// again, otherwise the mover stops at the end.
/// </summary>
[Serializable]
public class SplineObstacleAttribute
{
    public float ActiveDistance = 50;
    public float speed = 3;
    public ActiveType activeType = ActiveType.距离激活;
    public bool openDistanceMode;
    public bool isLoop;
    public bool AutoClose;
    public KeyframeAnimAttribute keyframeAttribute;
    public Transform[] mTransforms;
    public Transform triggerTarget;

    private Transform child;
    private int segment;
    private float t;
    private bool isEnd;

    public void DrawGizmos(Transform tr)
    {
        if (mTransforms == null)
            return;
        Gizmos.color = Color.yellow;
        for (int i = 0; i + 1 < mTransforms.Length; i++)
            Gizmos.DrawLine(mTransforms[i].position, mTransforms[i + 1].position);
    }

    public void Init(Transform tr, Transform child)
    {
        this.child = child;
    }

    /// <summary>Puts the mover back on the first point.</summary>
    public void Reset()
    {
        segment = 0;
        t = 0;
        isEnd = false;
        Place();
    }

    public void Update()
    {
        if (isEnd || child == null || SegmentCount() < 1)
            return;
        float length = Vector3.Distance(Node(segment).position, Node(segment + 1).position);
        t += length > 0 ? speed * Time.deltaTime / length : 1;
        while (t >= 1 && !isEnd)
        {
            t -= 1;
            segment++;
            if (segment >= SegmentCount())
            {
                if (isLoop)
                    segment = 0;
                else
                {
                    segment = SegmentCount() - 1;
                    t = 1;
                    isEnd = true;
                }
            }
        }
        Place();
    }

    /// <summary>
    /// The editor's preview point: where the mover is after the keyframe time and the player's respond time, along the
    /// first leg.
    /// </summary>
    public void KeyFrameAnimLogic(Transform tr, Animation anim)
    {
        if (mTransforms == null || mTransforms.Length < 2)
            return;
        Vector3 dir = (mTransforms[1].localPosition - mTransforms[0].localPosition).normalized;
        keyframeAttribute.position = dir * speed * (keyframeAttribute.time + PlayerControl.Instance.respondTime);
        keyframeAttribute.KeyFrameAnimLogic(tr, anim, 0);
    }

    public void Deserialize(ObstacleComponentFieldInfo obsInfo, Transform parent)
    {
        Restore(obsInfo.isLoop, obsInfo.AutoClose, obsInfo.moveSpeed, obsInfo.activeType, obsInfo.activeDistance, obsInfo.openDistanceMode,
            obsInfo.splineNodePos, obsInfo.splineNodeRot, parent);
        keyframeAttribute = obsInfo.keyframeAttribute;
        if (activeType == ActiveType.触发器激活)
            triggerTarget = ActiveTrigger.Place(triggerTarget, parent, obsInfo.triggerTargetInfo);
    }

    public void Deserialize(ObstacleContainerFieldInfo obsInfo, Transform parent)
    {
        Restore(obsInfo.isLoop, obsInfo.AutoClose, obsInfo.moveSpeed, obsInfo.activeType, obsInfo.activeDistance, obsInfo.openDistanceMode,
            obsInfo.splineNodePos, obsInfo.splineNodeRot, parent);
    }

    private void Restore(bool isLoop, bool autoClose, float speed, ActiveType activeType, float activeDistance, bool openDistanceMode,
        Vector3[] nodePos, Quaternion[] nodeRot, Transform parent)
    {
        this.isLoop = isLoop;
        AutoClose = autoClose;
        this.speed = speed;
        this.activeType = activeType;
        ActiveDistance = activeDistance;
        this.openDistanceMode = openDistanceMode;
        mTransforms = PlaceNodes(mTransforms, parent, nodePos, nodeRot, "SplineNode");
    }

    public Vector3[] NodePositions()
    {
        return mTransforms == null ? null : Array.ConvertAll(mTransforms, n => n.localPosition);
    }

    public Quaternion[] NodeRotations()
    {
        return mTransforms == null ? null : Array.ConvertAll(mTransforms, n => n.localRotation);
    }

    /// <summary>
    /// Guide points under parent at the saved local poses: the nodes given are reused, those past the count destroyed, and
    /// missing ones named name0, name1 … are made. Without saved positions the nodes stay as they are.
    /// </summary>
    public static Transform[] PlaceNodes(Transform[] nodes, Transform parent, Vector3[] pos, Quaternion[] rot, string name)
    {
        if (pos == null)
            return nodes;
        for (int i = pos.Length; nodes != null && i < nodes.Length; i++)
            if (nodes[i] != null) UnityEngine.Object.Destroy(nodes[i].gameObject);
        Array.Resize(ref nodes, pos.Length);
        for (int i = 0; i < pos.Length; i++)
        {
            if (nodes[i] == null)
            {
                nodes[i] = new GameObject(name + i).transform;
                nodes[i].parent = parent;
            }
            nodes[i].localPosition = pos[i];
            nodes[i].localRotation = rot != null && i < rot.Length ? rot[i] : Quaternion.identity;
        }
        return nodes;
    }

    private int SegmentCount()
    {
        if (mTransforms == null || mTransforms.Length < 2)
            return 0;
        return AutoClose ? mTransforms.Length : mTransforms.Length - 1;
    }

    /// <summary>The guide point of an index: round the ring when closed, held at the ends when open.</summary>
    private Transform Node(int i)
    {
        int n = mTransforms.Length;
        return AutoClose ? mTransforms[(i % n + n) % n] : mTransforms[Mathf.Clamp(i, 0, n - 1)];
    }

    /// <summary>The mover at t of the current leg, on a Catmull-Rom curve through the points around it.</summary>
    private void Place()
    {
        if (child == null || mTransforms == null || mTransforms.Length == 0)
            return;
        Vector3 p0 = Node(segment - 1).position, p1 = Node(segment).position, p2 = Node(segment + 1).position, p3 = Node(segment + 2).position;
        float t2 = t * t, t3 = t2 * t;
        child.position = 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t2 + (3 * p1 - p0 - 3 * p2 + p3) * t3);
        child.rotation = Quaternion.Lerp(Node(segment).rotation, Node(segment + 1).rotation, t);
    }
}
