using System;

/// <summary>
/// 静止敌人: one kind of an EnemyControl's enemies.
/// </summary>
[Serializable]
public class StaticEnemyData
{

}
