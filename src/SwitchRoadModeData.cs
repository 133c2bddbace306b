/// <summary>
/// 切换道路模式的数据: its name, pose and box, and its road type.
/// </summary>
public class SwitchRoadModeData : ObstacleZoneData
{
    [DataSerializable]
    public int roadType;

    public override void Serialize(DataSerializer dataSerializer)
    {
        base.Serialize(dataSerializer);
        dataSerializer.Serialize("roadType", ref roadType);
    }
}
