using System;
using UnityEngine;

/// <summary>
/// The saved part every level component of an obstacle group shares: its name and its local pose.
/// </summary>
[Serializable]
public class ObstaclePoseData : IDataSerializable
{
    [DataSerializable] public string name;
    [DataSerializable] public Vector3 localPosition;
    [DataSerializable] public Quaternion localRotation = Quaternion.identity;
    [DataSerializable] public Vector3 localScale = Vector3.one;

    public virtual void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
    }
}
