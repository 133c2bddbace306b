/// <summary>
/// 游戏推送物品的数据: its name, pose and sphere.
/// </summary>
public class GamePushItemData : ObstacleZoneData
{
}
