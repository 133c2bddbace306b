using System;

/// <summary>
/// 不相遇敌人: one kind of an EnemyControl's enemies.
/// </summary>
[Serializable]
public class DontMeetEnemyData
{

}
