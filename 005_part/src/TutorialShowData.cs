/// <summary>
/// 教学展示的数据。
/// </summary>
public class TutorialShowData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
