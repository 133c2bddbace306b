/// <summary>
/// 障碍物触发器的数据。
/// </summary>
public class ObstacleTriggerData : IDataSerializable
{
    [DataSerializable]
    public int containerId;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("containerId", ref containerId);
    }
}
