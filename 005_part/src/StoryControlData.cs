/// <summary>
/// 剧情控制的数据。
/// </summary>
public class StoryControlData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
