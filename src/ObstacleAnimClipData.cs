using System;
using UnityEngine;

/// <summary>
/// 动画数据。
/// </summary>
[Serializable]
public class ObstacleAnimClipData : IDataSerializable
{
    /// <summary>
    /// 名称。
    /// </summary>
    [DataSerializable]
    public string name = null;

    /// <summary>
    /// 速度。
    /// </summary>
    [DataSerializable]
    public float speed = 1;

    /// <summary>
    /// 样式。
    /// </summary>
    [DataSerializable]
    public int wrapMode = 0;

    /// <summary>
    /// 序列化。
    /// </summary>
    /// <param name="dataSerializer">数据序列化对象。</param>
    public void Serialize(DataSerializer dataSerializer)
    {
        // Each call both writes and reads its field through ref. The string key, not the field
        // name, identifies the value in saved data, so keep the key unchanged if the field is
        // renamed.
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("speed", ref speed);
        dataSerializer.Serialize("wrapMode", ref wrapMode);
    }
}
