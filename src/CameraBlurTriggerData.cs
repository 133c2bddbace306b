/// <summary>
/// 镜头模糊触发器的数据: the zone's name, pose and box.
/// </summary>
public class CameraBlurTriggerData : ObstacleZoneData
{
}
