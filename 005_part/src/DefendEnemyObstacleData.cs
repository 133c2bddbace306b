using System;

/// <summary>
/// 防守敌人障碍物的数据。
/// </summary>
[Serializable]
public class DefendEnemyObstacleData : IDataSerializable
{
    [DataSerializable]
    public int obstacleID;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("obstacleID", ref obstacleID);
    }
}
