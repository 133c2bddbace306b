/// <summary>
/// 敌人控制的数据。
/// </summary>
public class EnemyControlData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
