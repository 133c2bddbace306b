/// <summary>
/// 一个障碍物组件的数据。
/// </summary>
public class ObstacleComponentFieldInfoData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
