/// <summary>
/// 教学展示的数据: the zone's name, pose and sphere.
/// </summary>
public class TutorialShowData : ObstacleZoneData
{
}
