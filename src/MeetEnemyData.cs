using System;

/// <summary>
/// 迎面敌人: one kind of an EnemyControl's enemies.
/// </summary>
[Serializable]
public class MeetEnemyData
{

}
