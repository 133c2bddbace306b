using UnityEngine;

/// <summary>
/// 镜头参数记录点的数据。
/// </summary>
public class CameraParameterRecorderData : IDataSerializable
{
    [DataSerializable]
    public string name;

    [DataSerializable]
    public Vector3 localPosition;

    [DataSerializable]
    public Quaternion localRotation;

    [DataSerializable]
    public Vector3 localScale;

    [DataSerializable]
    public Vector3 colliderCenter;

    [DataSerializable]
    public float colliderRadius;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderRadius", ref colliderRadius);
    }
}
