/// <summary>
/// Turns extra sidewall generators into integer codes taken from their type, and back: code 1
/// builds the Cave generator, and any other code, such as 0, builds a base generator of that type.
/// </summary>
public class ExtraSidewallMeshGeneratorFactory : IDataSerializableFactory
{
    public static readonly ExtraSidewallMeshGeneratorFactory Instance = new ExtraSidewallMeshGeneratorFactory();

    public int GetSerializableType(IDataSerializable data)
    {
        return (int)((ExtraSidewallMeshGenerator)data).type;
    }

    public IDataSerializable GetInstance(int type)
    {
        if (type == (int)ExtraSidewallMeshGeneratorType.Cave)
            return new ExtraSidewallMeshGeneratorCave();
        return new ExtraSidewallMeshGenerator((ExtraSidewallMeshGeneratorType)type);
    }
}
