/*
 * Describes a named trigger's local transform and box collider center and size, plus a
 * resurrectPosition. Each field is serialized by string key in a fixed order.
 */
using UnityEngine;

public class DeadTriggerData:IDataSerializable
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
    public Vector3 colliderSize;

    [DataSerializable]
    public Vector3 resurrectPosition;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
        // resurrectPosition is the last key, written after the same six keys that BoxColliderData
        // uses.
        dataSerializer.Serialize("resurrectPosition",ref resurrectPosition);
    }
}
