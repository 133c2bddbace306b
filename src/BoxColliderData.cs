/*
 * Holds a named box collider's local position, rotation and scale, plus the collider's center and
 * size, and passes each field to DataSerializer under a fixed string key.
 */
using UnityEngine;

public class BoxColliderData:IDataSerializable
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

    /// <summary>
    /// Each field is passed by ref, so the serializer can write values back into it. The key
    /// strings must stay the same for stored data to match its fields.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
    }
}
