/// <summary>
/// Base for road-shoulder mesh builders, which add rows to a MeshBuilder along the track points;
/// type is the number the factory records.
/// </summary>
public abstract class RoadShoulderMeshGenerator : IDataSerializable
{
    public RoadShoulderMeshGeneratorType type = RoadShoulderMeshGeneratorType.Default;

    public abstract void GenerateMesh(MeshBuilder builder, TrackPoint[] trackPoints, TrackMaterial trackMaterial, TrackChunk chunk, TrackChunk lastChunk);

    public virtual void Serialize(DataSerializer dataSerializer)
    {
    }
}
