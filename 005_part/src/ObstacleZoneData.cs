using System;
using UnityEngine;

/// <summary>
/// The saved part every level component of an obstacle group shares: its name, its local pose and
/// the trigger collider it carries (a box's center and size, or a sphere's center and radius).
/// </summary>
[Serializable]
public class ObstacleZoneData : IDataSerializable
{
    [DataSerializable] public string name;
    [DataSerializable] public Vector3 localPosition;
    [DataSerializable] public Quaternion localRotation = Quaternion.identity;
    [DataSerializable] public Vector3 localScale = Vector3.one;
    [DataSerializable] public Vector3 colliderCenter;
    [DataSerializable] public Vector3 colliderSize = Vector3.one;
    [DataSerializable] public float colliderRadius = 0.5f;

    public virtual void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
        dataSerializer.Serialize("colliderRadius", ref colliderRadius);
    }
}
