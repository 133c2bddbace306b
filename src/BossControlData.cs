/// <summary>
/// Boss控制的数据: its name and pose.
/// </summary>
public class BossControlData : ObstaclePoseData
{
}
