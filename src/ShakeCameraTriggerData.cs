/// <summary>
/// 震屏触发器的数据: the zone's name, pose and box, and the container it sits in.
/// </summary>
public class ShakeCameraTriggerData : ObstacleZoneData
{
    [DataSerializable]
    public int containerId;

    public override void Serialize(DataSerializer dataSerializer)
    {
        base.Serialize(dataSerializer);
        dataSerializer.Serialize("containerId", ref containerId);
    }
}
