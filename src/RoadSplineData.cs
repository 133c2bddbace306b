/*
 * Stores a spline's local transform, box collider center and size, node positions and node
 * rotations as two arrays, a speed and an integer trackId. All of them are passed to
 * DataSerializer by key.
 */
using UnityEngine;
public class RoadSplineData : IDataSerializable
{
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
    public Vector3[] splineNodesPos;

    [DataSerializable]
    public Quaternion[] splineNodesRot;

    [DataSerializable]
    public float speed;

    [DataSerializable]
    public int trackId;
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderSize", ref colliderSize);
        // Positions and rotations go under separate keys, and no code here keeps the two array
        // lengths equal.
        dataSerializer.Serialize("splineNodesPos", ref splineNodesPos);
        dataSerializer.Serialize("splineNodesRot", ref splineNodesRot);
        dataSerializer.Serialize("speed", ref speed);
        dataSerializer.Serialize("trackId", ref trackId);

    }
}
