using System;

/// <summary>
/// 防守敌人障碍物的数据: the pooled obstacle's id, name and pose.
/// </summary>
[Serializable]
public class DefendEnemyObstacleData : ObstaclePoseData
{
    [DataSerializable]
    public int obstacleID;

    public override void Serialize(DataSerializer dataSerializer)
    {
        base.Serialize(dataSerializer);
        dataSerializer.Serialize("obstacleID", ref obstacleID);
    }
}
