/*
 * Call SetRoadShoulderAttribute before GenerateMesh to pick the side, the start offset and the
 * shoulder's index. GenerateMesh then adds one two-vertex row per track point. Each offset is an
 * (outward, along-normal) pair measured from the road's edge.
 */
using UnityEngine;

/// <summary>
/// Builds one of the material's road shoulders: a strip leaving the road's edge outwards at the
/// shoulder's angle, starting at the offset the shoulders before it reached.
/// </summary>
public class RoadShoulderMeshGeneratorDefult : RoadShoulderMeshGenerator
{
    public bool needMeshCollider;

    bool isLeft;
    Vector2 offset;
    int index;

    public void SetRoadShoulderAttribute(bool isLeft, Vector2 offset, int index)
    {
        this.isLeft = isLeft;
        this.offset = offset;
        this.index = index;
    }

    public override void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk, TrackChunk lastChunk)
    {
        RoadShoulderInfo shoulder = (isLeft ? trackMaterial.leftRoadShoulder : trackMaterial.rightRoadShoulder)[index];
        // The end offset is the start plus the width turned to the angle. For example, offset
        // (0,0), width 2 and angle 90 give about (0,2), a strip standing along the normal.
        Vector2 end = offset + shoulder.shoulderWidth * new Vector2(Mathf.Cos(shoulder.angle * Mathf.Deg2Rad), Mathf.Sin(shoulder.angle * Mathf.Deg2Rad));
        for (int i = 0; i < trackPoints.Length; i++)
        {
            TrackPoint p = trackPoints[i];
            Vector3 edge = isLeft ? p.left : p.right;
            Vector3 outward = (isLeft ? p.left - p.right : p.right - p.left).normalized;
            Vector3 inner = edge + outward * offset.x + p.normal * offset.y;
            Vector3 outer = edge + outward * end.x + p.normal * end.y;
            // Vertex order is mirrored: outer then inner on the left, inner then outer on the
            // right. Each row sits at the chunk's absolute distance plus the point's, and i > 0 is
            // false only for the first row.
            builder.AddRow(isLeft ? new[] { outer, inner } : new[] { inner, outer }, chunk.absoluteDistance + p.distance, i > 0);
        }
    }

    /// <summary>
    /// Only needMeshCollider is stored; side, offset and index come from SetRoadShoulderAttribute.
    /// </summary>
    public override void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("needMeshCollider", ref needMeshCollider);
    }
}
