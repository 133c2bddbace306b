/// <summary>
/// Maps shoulder generators to their type number for serialization; GetInstance returns a
/// RoadShoulderMeshGeneratorDefult whatever number it gets.
/// </summary>
public class RoadShoulderMeshGeneratorFactory : IDataSerializableFactory
{
    public static readonly RoadShoulderMeshGeneratorFactory Instance = new RoadShoulderMeshGeneratorFactory();

    public int GetSerializableType(IDataSerializable data)
    {
        return (int)((RoadShoulderMeshGenerator)data).type;
    }

    public IDataSerializable GetInstance(int type)
    {
        return new RoadShoulderMeshGeneratorDefult();
    }
}
