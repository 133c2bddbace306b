/// <summary>
/// 切换道路模式的数据。
/// </summary>
public class SwitchRoadModeData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
