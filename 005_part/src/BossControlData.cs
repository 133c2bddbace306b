/// <summary>
/// Boss控制的数据。
/// </summary>
public class BossControlData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
