using UnityEngine;

/// <summary>
/// Builds the road surface: per track point a row left edge, left segment, right segment, right
/// edge. The collider builder, when set, gets the same rows.
/// </summary>
public class TrackMeshGenerator : IDataSerializable
{
    public TrackMeshGeneratorType type = TrackMeshGeneratorType.Default;

    protected MeshBuilder colliderMeshBuilder;

    public void SetColliderMeshCollider(MeshBuilder builder)
    {
        colliderMeshBuilder = builder;
    }

    public virtual void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk, TrackChunk lastChunk)
    {
        for (int i = 0; i < trackPoints.Length; i++)
        {
            TrackPoint p = trackPoints[i];
            Vector3[] row = { p.left, p.leftSegment, p.rightSegment, p.right };
            builder.AddRow(row, chunk.absoluteDistance + p.distance, i > 0);
            if (colliderMeshBuilder != null && colliderMeshBuilder != builder)
                colliderMeshBuilder.AddRow(row, chunk.absoluteDistance + p.distance, i > 0);
        }
    }

    public virtual void Serialize(DataSerializer dataSerializer)
    {
    }
}
