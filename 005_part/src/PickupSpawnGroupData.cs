/// <summary>
/// 拾取物生成组的数据。
/// </summary>
public class PickupSpawnGroupData : IDataSerializable
{
    [DataSerializable]
    public string name;

    [DataSerializable]
    public int containerId;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("containerId", ref containerId);
    }
}
