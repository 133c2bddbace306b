/*
 * Call Offset before GenerateMesh to place the walls. GenerateMesh goes over the track points
 * twice, left side then right, adding one row of bottom and top per point. Each wall rises along
 * its point's normal.
 */
using UnityEngine;

/// <summary>
/// Builds a wall WALL_HEIGHT high on each side, standing where the shoulders end (the offsets),
/// facing the road. None and Empty build nothing.
/// </summary>
public class SidewallMeshGenerator : IDataSerializable
{
    public const float WALL_HEIGHT = 2f;

    public SidewallMeshGeneratorType type;

    Vector2 offsetLeft;
    Vector2 offsetRight;

    public SidewallMeshGenerator(SidewallMeshGeneratorType type)
    {
        this.type = type;
    }

    public void Offset(Vector2 left, Vector2 right)
    {
        offsetLeft = left;
        offsetRight = right;
    }

    public void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk, TrackChunk lastChunk)
    {
        // Both None and Empty return here without adding rows.
        if (type != SidewallMeshGeneratorType.Default)
            return;
        for (int side = 0; side < 2; side++)
        {
            for (int i = 0; i < trackPoints.Length; i++)
            {
                TrackPoint p = trackPoints[i];
                // Side 0 negates right-minus-left, so outward always points away from the road's
                // middle.
                Vector3 outward = (p.right - p.left).normalized * (side == 0 ? -1f : 1f);
                Vector2 offset = side == 0 ? offsetLeft : offsetRight;
                Vector3 bottom = (side == 0 ? p.left : p.right) + outward * offset.x + p.normal * offset.y;
                Vector3 top = bottom + p.normal * WALL_HEIGHT;
                // Row order flips between sides (top-bottom on the left, bottom-top on the right),
                // and i > 0 is false on each side's first point.
                builder.AddRow(side == 0 ? new[] { top, bottom } : new[] { bottom, top }, chunk.absoluteDistance + p.distance, i > 0);
            }
        }
    }

    public virtual void Serialize(DataSerializer dataSerializer)
    {
    }
}
