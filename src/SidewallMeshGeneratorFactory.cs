/// <summary>
/// Maps sidewall generators to their type number for serialization; GetInstance casts the number
/// back and builds a generator of that type.
/// </summary>
public class SidewallMeshGeneratorFactory : IDataSerializableFactory
{
    public static readonly SidewallMeshGeneratorFactory Instance = new SidewallMeshGeneratorFactory();

    public int GetSerializableType(IDataSerializable data)
    {
        return (int)((SidewallMeshGenerator)data).type;
    }

    public IDataSerializable GetInstance(int type)
    {
        return new SidewallMeshGenerator((SidewallMeshGeneratorType)type);
    }
}
