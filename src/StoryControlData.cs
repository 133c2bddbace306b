/// <summary>
/// 剧情控制的数据: the zone's name, pose and box.
/// </summary>
public class StoryControlData : ObstacleZoneData
{
}
