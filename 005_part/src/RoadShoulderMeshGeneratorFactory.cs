using System.Collections.Generic;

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

    public Dictionary<int, string> GetTypes()
    {
        return new Dictionary<int, string> { { 1, "默认" } };
    }
}
