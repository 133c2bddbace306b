using System;
using UnityEngine;

/// <summary>
/// A level component's name and pose with the trigger collider it carries (a box's center and size, or a sphere's
/// center and radius).
/// </summary>
[Serializable]
public class ObstacleZoneData : ObstaclePoseData
{
    [DataSerializable] public Vector3 colliderCenter;
    [DataSerializable] public Vector3 colliderSize = Vector3.one;
    [DataSerializable] public float colliderRadius = 0.5f;

    public override void Serialize(DataSerializer dataSerializer)
    {
        base.Serialize(dataSerializer);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
        dataSerializer.Serialize("colliderRadius", ref colliderRadius);
    }
}
