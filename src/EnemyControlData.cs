/*
 * Holds an enemy control's own pose and the poses of its start and end points, and writes or reads
 * all six of them through a DataSerializer, each under its own string key.
 */
using UnityEngine;

/// <summary>
/// 敌人控制的数据。
/// </summary>
public class EnemyControlData : IDataSerializable
{
    [DataSerializable]
    public Vector3 localPosition;

    /// <summary>
    /// The rotations start at identity rather than the all-zero default quaternion, so a fresh
    /// instance already holds a usable rotation.
    /// </summary>
    [DataSerializable]
    public Quaternion localRotation = Quaternion.identity;

    [DataSerializable]
    public Vector3 startPosition;

    [DataSerializable]
    public Quaternion startRotation = Quaternion.identity;

    [DataSerializable]
    public Vector3 endPosition;

    [DataSerializable]
    public Quaternion endRotation = Quaternion.identity;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("startPosition", ref startPosition);
        dataSerializer.Serialize("startRotation", ref startRotation);
        dataSerializer.Serialize("endPosition", ref endPosition);
        dataSerializer.Serialize("endRotation", ref endRotation);
    }
}
