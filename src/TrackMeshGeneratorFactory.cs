/// <summary>
/// Maps a track mesh generator to its type number and back: 2 builds the pipe generator, and any
/// other number builds the flat one.
/// </summary>
public class TrackMeshGeneratorFactory : IDataSerializableFactory
{
    public static readonly TrackMeshGeneratorFactory Instance = new TrackMeshGeneratorFactory();

    public int GetSerializableType(IDataSerializable data)
    {
        return (int)((TrackMeshGenerator)data).type;
    }

    public IDataSerializable GetInstance(int type)
    {
        return type == (int)TrackMeshGeneratorType.Default3D ? new TrackMeshGeneratorDefault3D() : new TrackMeshGenerator();
    }
}
