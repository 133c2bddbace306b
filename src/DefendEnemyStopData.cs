/// <summary>
/// 防守敌人停止点的数据: its name and pose.
/// </summary>
public class DefendEnemyStopData : ObstaclePoseData
{
}
