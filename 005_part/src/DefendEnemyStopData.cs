/// <summary>
/// 防守敌人停止点的数据。
/// </summary>
public class DefendEnemyStopData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
