/*
 * Holds the serialized form of ObstacleContainerFieldInfo, with type and activeType stored as
 * ints. ObstacleGroupTransition converts between the two, and ObstacleGroupData keeps an array of
 * these records. Serialize passes each field by ref under a string key, so one method serves
 * whichever direction the DataSerializer runs.
 */
using UnityEngine;

/// <summary>
/// 障碍物容器的数据。
/// The saved twin of ObstacleContainerFieldInfo, field by field (the enums as their numbers).
/// </summary>
public class ObstacleContainerFieldInfoData : IDataSerializable
{
    [DataSerializable]
    public int containerId;

    [DataSerializable] public Vector3 localPosition;
    /// <summary>
    /// Rotation, scale and size start at identity and one rather than zero, so an unfilled record
    /// still gives a usable transform and box instead of one collapsed to nothing.
    /// </summary>
    [DataSerializable] public Quaternion localRotation = Quaternion.identity;
    [DataSerializable] public Vector3 localScale = Vector3.one;
    [DataSerializable] public Vector3 center;
    [DataSerializable] public Vector3 size = Vector3.one;
    /// <summary>
    /// type holds the ObstacleContainerType number: 0 is 两点移动, 1 is 曲线移动 and 2 is NONE. Reordering
    /// that enum therefore changes what saved numbers mean.
    /// </summary>
    [DataSerializable] public int type;
    [DataSerializable] public Vector3 moveStart;
    [DataSerializable] public Vector3 moveEnd;
    [DataSerializable] public Vector3 PointB;
    [DataSerializable] public float moveSpeed;
    [DataSerializable] public float rotationSmooth;
    [DataSerializable] public float activeDistance;
    [DataSerializable] public bool openDistanceMode;
    [DataSerializable] public bool isLoop;
    [DataSerializable] public int activeType;
    [DataSerializable] public bool AutoClose;
    [DataSerializable] public Vector3[] splineNodePos;
    [DataSerializable] public Quaternion[] splineNodeRot;

    /// <summary>
    /// Each key string equals its field's name; keep a key unchanged when renaming a field, since
    /// the key is what pairs a stored value with its field.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("containerId", ref containerId);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("center", ref center);
        dataSerializer.Serialize("size", ref size);
        dataSerializer.Serialize("type", ref type);
        dataSerializer.Serialize("moveStart", ref moveStart);
        dataSerializer.Serialize("moveEnd", ref moveEnd);
        dataSerializer.Serialize("PointB", ref PointB);
        dataSerializer.Serialize("moveSpeed", ref moveSpeed);
        dataSerializer.Serialize("rotationSmooth", ref rotationSmooth);
        dataSerializer.Serialize("activeDistance", ref activeDistance);
        dataSerializer.Serialize("openDistanceMode", ref openDistanceMode);
        dataSerializer.Serialize("isLoop", ref isLoop);
        dataSerializer.Serialize("activeType", ref activeType);
        dataSerializer.Serialize("AutoClose", ref AutoClose);
        dataSerializer.Serialize("splineNodePos", ref splineNodePos);
        dataSerializer.Serialize("splineNodeRot", ref splineNodeRot);
    }
}
