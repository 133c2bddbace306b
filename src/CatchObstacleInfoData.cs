using UnityEngine;

/// <summary>
/// 捕获障碍物的信息。
/// </summary>
public class CatchObstacleInfoData : IDataSerializable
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
    public Vector3 localRotation = new Vector3();

    /// <summary>
    /// 本地缩放。
    /// </summary>
    [DataSerializable]
    public Vector3 localScale = new Vector3();

    /// <summary>
    /// 序列化。
    /// </summary>
    /// <param name="dataSerializer">数据序列化对象。</param>
    public void Serialize(DataSerializer dataSerializer)
    {
        // localRotation is a Vector3 here but a Quaternion in TriggerTargetData under the same
        // key. Data saved by one record therefore cannot be read by the other, even though the key
        // names are identical.
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
    }
}
