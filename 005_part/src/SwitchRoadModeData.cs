using UnityEngine;

/// <summary>
/// 切换道路模式的数据。
/// </summary>
public class SwitchRoadModeData : IDataSerializable
{
    [DataSerializable]
    public int roadType;

    [DataSerializable]
    public Vector3 localPosition;

    [DataSerializable]
    public Quaternion localRotation;

    [DataSerializable]
    public Vector3 localScale;

    [DataSerializable]
    public Vector3 colliderCenter;

    [DataSerializable]
    public Vector3 colliderSize;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("roadType", ref roadType);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
    }
}
