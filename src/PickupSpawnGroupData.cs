/*
 * Holds the saved form of a PickupSpawnGroup: its name, container, pose, trigger settings, pool
 * key, pickup places, appearance settings and a trigger box. Serialize passes each field by ref to
 * the DataSerializer under a key spelled like the field, and both enum settings are kept as their
 * numbers.
 */
using UnityEngine;

/// <summary>
/// 拾取物生成组的数据。
/// </summary>
public class PickupSpawnGroupData : IDataSerializable
{
    [DataSerializable]
    public string name;

    [DataSerializable]
    public int containerId;

    [DataSerializable]
    public Vector3 localPosition;

    [DataSerializable]
    public Quaternion localRotation = Quaternion.identity;

    [DataSerializable]
    public bool isTriggerCreate;

    /// <summary>
    /// The SpawnGroupTriggerType, kept as its number.
    /// </summary>
    [DataSerializable]
    public int spawnGroupTriggerType;

    [DataSerializable]
    public float distance;

    [DataSerializable]
    public int spawnID;

    /// <summary>
    /// The pickups' local places under the group; the first one is what StartPickupPosition returns
    /// as the group's start.
    /// </summary>
    [DataSerializable]
    public Vector3[] pickupPositions;

    /// <summary>
    /// The SpawnGroupEffectType, kept as its number.
    /// </summary>
    [DataSerializable]
    public int effectType;

    [DataSerializable]
    public float startSpeed;

    [DataSerializable]
    public float height;

    /// <summary>
    /// The attribute's default matches both the initializer and PickupSpawnGroup's own 0.5 seconds.
    /// </summary>
    [DataSerializable(defaultValueFloat = 0.5f)]
    public float time = 0.5f;

    [DataSerializable]
    public float shift;

    [DataSerializable]
    public float forward;

    /// <summary>
    /// Below 0 the pickups never fly to the player, so -1 in both places keeps that as the default.
    /// </summary>
    [DataSerializable(defaultValueFloat = -1f)]
    public float autoToPlayerTime = -1f;

    [DataSerializable]
    public Vector3 colliderCenter;

    [DataSerializable]
    public Vector3 colliderSize;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("containerId", ref containerId);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("isTriggerCreate", ref isTriggerCreate);
        dataSerializer.Serialize("spawnGroupTriggerType", ref spawnGroupTriggerType);
        dataSerializer.Serialize("distance", ref distance);
        dataSerializer.Serialize("spawnID", ref spawnID);
        dataSerializer.Serialize("pickupPositions", ref pickupPositions);
        dataSerializer.Serialize("effectType", ref effectType);
        dataSerializer.Serialize("startSpeed", ref startSpeed);
        dataSerializer.Serialize("height", ref height);
        dataSerializer.Serialize("time", ref time);
        dataSerializer.Serialize("shift", ref shift);
        dataSerializer.Serialize("forward", ref forward);
        dataSerializer.Serialize("autoToPlayerTime", ref autoToPlayerTime);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
    }
}
