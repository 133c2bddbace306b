/// <summary>
/// 障碍物容器的数据。
/// </summary>
public class ObstacleContainerFieldInfoData : IDataSerializable
{
    [DataSerializable]
    public int containerId;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("containerId", ref containerId);
    }
}
