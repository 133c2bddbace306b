using System;
using UnityEngine;

/// <summary>
/// The saved form of one obstacle container: its pose, trigger box and movement.
/// </summary>
[Serializable]
public class ObstacleContainerFieldInfo
{
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale;
    public Vector3 center;
    public Vector3 size;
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

    public static ObstacleContainerFieldInfo CreateObstacleContainerInfo(ObstacleContainer container)
    {
        return new ObstacleContainerFieldInfo();
    }
}
