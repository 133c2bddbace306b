/// <summary>
/// 震屏触发器的数据。
/// </summary>
public class ShakeCameraTriggerData : IDataSerializable
{
    [DataSerializable]
    public int containerId;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("containerId", ref containerId);
    }
}
