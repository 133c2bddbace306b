/// <summary>
/// 小兵的数据: the NPC's name and pose.
/// </summary>
public class PlebData : ObstaclePoseData
{
}
