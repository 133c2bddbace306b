/*
 * The collider builder gets the flat road rows first, and then every shown lane adds one ring of
 * points for each track point to the visible builder, one lane after another. The constructor sets
 * the type number, so the factory both reports and rebuilds this class. GetPipeMesh scales a
 * unit-radius head mesh to the same radius that the rings use.
 */
using UnityEngine;

/// <summary>
/// Three-lane pipe road: each shown lane is a pipe of trisCount sides, each side trackWidth wide,
/// trackDis off the centre, a corner on the road surface. The collider is the flat road.
/// </summary>
public class TrackMeshGeneratorDefault3D : TrackMeshGenerator
{
    public float trackWidth = 2f;
    public int trisCount = 6;
    public float trackDis = 5f;
    public bool showLeftTrack = true;
    public bool showCenterTrack = true;
    public bool showRightTrack = true;
    public bool showLeftTrackStartPipeHead;
    public bool showLeftTrackEndPipeHead;
    public bool showCenterTrackStartPipeHead;
    public bool showCenterTrackEndPipeHead;
    public bool showRightTrackStartPipeHead;
    public bool showRightTrackEndPipeHead;

    public TrackMeshGeneratorDefault3D()
    {
        // Without this, the factory would record the inherited Default type and rebuild the flat
        // generator on load.
        type = TrackMeshGeneratorType.Default3D;
    }

    /// <summary>Distance from a pipe's axis to its corners.</summary>
    float Radius()
    {
        // A regular polygon's side is 2·r·sin(π/n), so r = side / (2·sin(π/n)); for example, width
        // 2 and 6 sides give 1 / 0.5 = 2. With trisCount 1, sin(π) is about zero.
        return trackWidth / 2f / Mathf.Sin(Mathf.PI / trisCount);
    }

    public override void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk, TrackChunk lastChunk)
    {
        // Inside the base method, builder and colliderMeshBuilder are the same object, so its
        // duplicate check keeps the collider from getting each row twice.
        if (colliderMeshBuilder != null)
            base.GenerateMesh(colliderMeshBuilder, trackPoints, trackMaterial, chunk, lastChunk);
        float radius = Radius();
        bool[] lanes = { showLeftTrack, showCenterTrack, showRightTrack };
        for (int lane = 0; lane < 3; lane++)
        {
            if (!lanes[lane])
                continue;
            for (int i = 0; i < trackPoints.Length; i++)
            {
                TrackPoint p = trackPoints[i];
                Vector3 tangent = (p.right - p.left).normalized;
                // lane − 1 gives offsets of −trackDis, 0 and +trackDis (−5, 0, 5 by default), and
                // sinking the axis by radius along the normal puts the ring's angle-0 corner on
                // the road surface.
                Vector3 axis = (p.left + p.right) * 0.5f + tangent * (trackDis * (lane - 1)) - p.normal * radius;
                // The extra point at angle 2π repeats the first one, which closes the ring.
                Vector3[] ring = new Vector3[trisCount + 1];
                for (int k = 0; k <= trisCount; k++)
                {
                    float a = 2f * Mathf.PI * k / trisCount;
                    // At k = 0 the point is axis + normal·radius, the surface corner; as the angle
                    // grows, the points swing toward −tangent, the left side.
                    ring[k] = axis + (p.normal * Mathf.Cos(a) - tangent * Mathf.Sin(a)) * radius;
                }
                builder.AddRow(ring, chunk.absoluteDistance + p.distance, i > 0);
            }
        }
    }

    /// <summary>The material's pipe head, sized to this road's pipes (it is made for a radius of 1).</summary>
    public Mesh GetPipeMesh(Mesh pipeHeadMesh)
    {
        if (pipeHeadMesh == null)
            return null;
        Mesh mesh = new Mesh();
        // Unity's vertices property returns a copy, so scaling it leaves the source mesh
        // unchanged.
        Vector3[] vertices = pipeHeadMesh.vertices;
        for (int i = 0; i < vertices.Length; i++)
            vertices[i] *= Radius();
        mesh.vertices = vertices;
        mesh.uv = pipeHeadMesh.uv;
        mesh.triangles = pipeHeadMesh.triangles;
        mesh.RecalculateNormals();
        return mesh;
    }

    public override void Serialize(DataSerializer dataSerializer)
    {
        // Each setting passes by ref under its field name; type is not among them, since it comes
        // from the constructor.
        dataSerializer.Serialize("trackWidth", ref trackWidth);
        dataSerializer.Serialize("trisCount", ref trisCount);
        dataSerializer.Serialize("trackDis", ref trackDis);
        dataSerializer.Serialize("showLeftTrack", ref showLeftTrack);
        dataSerializer.Serialize("showCenterTrack", ref showCenterTrack);
        dataSerializer.Serialize("showRightTrack", ref showRightTrack);
        dataSerializer.Serialize("showLeftTrackStartPipeHead", ref showLeftTrackStartPipeHead);
        dataSerializer.Serialize("showLeftTrackEndPipeHead", ref showLeftTrackEndPipeHead);
        dataSerializer.Serialize("showCenterTrackStartPipeHead", ref showCenterTrackStartPipeHead);
        dataSerializer.Serialize("showCenterTrackEndPipeHead", ref showCenterTrackEndPipeHead);
        dataSerializer.Serialize("showRightTrackStartPipeHead", ref showRightTrackStartPipeHead);
        dataSerializer.Serialize("showRightTrackEndPipeHead", ref showRightTrackEndPipeHead);
    }
}
