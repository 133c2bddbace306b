/*
 * Data form of a prop spawn point with the same fields as PropSpawnInfo. Serialize passes each
 * field by reference to the DataSerializer under its own name.
 */
using UnityEngine;

/// <summary>
/// 道具生成点的数据。
/// </summary>
public class PropSpawnInfoData : IDataSerializable
{
    [DataSerializable]
    public int spawnID;

    [DataSerializable]
    public float showRate = 1f;

    [DataSerializable]
    public Vector3 localPosition;

    [DataSerializable]
    public Quaternion localRotation = Quaternion.identity;

    public void Serialize(DataSerializer dataSerializer)
    {
        // Each key string is spelled like its field, so renaming a field leaves its stored key
        // unchanged.
        dataSerializer.Serialize("spawnID", ref spawnID);
        dataSerializer.Serialize("showRate", ref showRate);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
    }
}
