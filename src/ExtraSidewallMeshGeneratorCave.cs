/// <summary>
/// Roofs the road over: a ceiling from edge to edge at each waypoint's cave height, facing down.
/// </summary>
public class ExtraSidewallMeshGeneratorCave : ExtraSidewallMeshGenerator
{
    public ExtraSidewallMeshGeneratorCave()
        : base(ExtraSidewallMeshGeneratorType.Cave)
    {
    }

    protected override void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk)
    {
        for (int i = 0; i < trackPoints.Length; i++)
        {
            TrackPoint p = trackPoints[i];
            builder.AddRow(new[] { p.right + p.normal * p.height, p.left + p.normal * p.height }, chunk.absoluteDistance + p.distance, i > 0);
        }
    }
}
