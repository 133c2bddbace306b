/// <summary>
/// Record of a group of buildings.
/// </summary>
public class BuildGroupData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
