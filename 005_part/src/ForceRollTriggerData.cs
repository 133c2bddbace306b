/// <summary>
/// 强制翻滚触发器的数据。
/// </summary>
public class ForceRollTriggerData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
