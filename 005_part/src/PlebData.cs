/// <summary>
/// 小兵的数据。
/// </summary>
public class PlebData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
