/// <summary>
/// 镜头模糊触发器的数据。
/// </summary>
public class CameraBlurTriggerData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
