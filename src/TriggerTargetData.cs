using UnityEngine;

/// <summary>
/// 触发检测数据。
/// </summary>
public class TriggerTargetData : IDataSerializable
{
    /// <summary>
    /// 本地坐标。
    /// </summary>
    [DataSerializable]
    public Vector3 localPosition = new Vector3();

    /// <summary>
    /// 本地旋转。
    /// </summary>
    [DataSerializable]
    public Quaternion localRotation = new Quaternion();

    /// <summary>
    /// 本地缩放。
    /// </summary>
    [DataSerializable]
    public Vector3 localScale = new Vector3();

    /// <summary>
    /// 中心。
    /// </summary>
    [DataSerializable]
    public Vector3 center = new Vector3();

    /// <summary>
    /// 大小。
    /// </summary>
    [DataSerializable]
    public Vector3 size = new Vector3();

    /// <summary>
    /// 序列化。
    /// </summary>
    /// <param name="dataSerializer">数据序列化对象。</param>
    public void Serialize(DataSerializer dataSerializer)
    {
        // localRotation is stored as a Quaternion, unlike the Vector3 in CatchObstacleInfoData.
        // center and size sit alongside the transform fields, so each key must remain unique
        // within this record to avoid two fields reading the same value.
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("center", ref center);
        dataSerializer.Serialize("size", ref size);
    }
}
