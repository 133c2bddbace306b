/// <summary>
/// 强制下滑触发器的数据: the zone's name, pose and box.
/// </summary>
public class ForceRollTriggerData : ObstacleZoneData
{
}
