using System.Collections.Generic;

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

    public Dictionary<int, string> GetTypes()
    {
        return new Dictionary<int, string> { { 0, "无" }, { 1, "默认" }, { 2, "空" } };
    }
}
