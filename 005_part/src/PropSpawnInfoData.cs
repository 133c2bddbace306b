/// <summary>
/// 道具生成点的数据。
/// </summary>
public class PropSpawnInfoData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
