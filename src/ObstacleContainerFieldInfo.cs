/*
 * Captures one ObstacleContainer as a serializable snapshot. CreateObstacleContainerInfo reads the
 * transform's local pose and the BoxCollider's center and size. It then reads only the movement
 * attribute that matches the container's type, so fields belonging to the other movement kind keep
 * their defaults. ObstacleGroupTransition copies this snapshot field by field into
 * ObstacleContainerFieldInfoData, turning the enums into numbers.
 */
using System;
using UnityEngine;

/// <summary>
/// The saved form of one obstacle container: its id, pose, trigger box and movement (two-point, or
/// along its spline's guide points).
/// </summary>
[Serializable]
public class ObstacleContainerFieldInfo
{
    public int containerId;
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale;
    public Vector3 center;
    public Vector3 size;
    /// <summary>
    /// type decides which fields below carry meaning. 两点移动 fills moveStart, moveEnd, PointB and
    /// rotationSmooth. 曲线移动 fills AutoClose and the two spline arrays. Both fill moveSpeed,
    /// activeDistance, openDistanceMode, isLoop and activeType, and NONE fills none of them.
    /// </summary>
    public ObstacleContainerType type;

    public Vector3 moveStart;
    public Vector3 moveEnd;
    public Vector3 PointB;
    public float moveSpeed;
    public float rotationSmooth;
    public float activeDistance;
    public bool openDistanceMode;
    public bool isLoop;
    public ActiveType activeType;
    public bool AutoClose;
    public Vector3[] splineNodePos;
    public Quaternion[] splineNodeRot;

    /// <summary>
    /// The container's box gives center and size; the movement comes from the attribute its type
    /// uses.
    /// </summary>
    public static ObstacleContainerFieldInfo CreateObstacleContainerInfo(ObstacleContainer container)
    {
        ObstacleContainerFieldInfo info = new ObstacleContainerFieldInfo();
        Transform tr = container.transform;
        info.containerId = container.containerId;
        info.localPosition = tr.localPosition;
        info.localRotation = tr.localRotation;
        info.localScale = tr.localScale;
        // The container must carry a BoxCollider, since its center and size are read straight from
        // the result.
        BoxCollider box = container.GetComponent<BoxCollider>();
        info.center = box.center;
        info.size = box.size;
        info.type = container.type;
        if (container.type == ObstacleContainerType.两点移动)
        {
            MoveObstacleAttribute move = container.moveObstacleAttribute;
            info.moveStart = move.pointA;
            info.moveEnd = move.pointB;
            info.PointB = move.PointB;
            info.moveSpeed = move.Speed;
            info.rotationSmooth = move.RoationSmooth;
            info.activeDistance = move.ActiveDistance;
            info.openDistanceMode = move.openDistanceMode;
            info.isLoop = move.isLoop;
            info.activeType = move.activeType;
        }
        else if (container.type == ObstacleContainerType.曲线移动)
        {
            SplineObstacleAttribute spline = container.splineObstacleAttribute;
            info.moveSpeed = spline.speed;
            info.activeDistance = spline.ActiveDistance;
            info.openDistanceMode = spline.openDistanceMode;
            info.isLoop = spline.isLoop;
            info.AutoClose = spline.AutoClose;
            info.activeType = spline.activeType;
            info.splineNodePos = spline.NodePositions();
            info.splineNodeRot = spline.NodeRotations();
        }
        return info;
    }
}
