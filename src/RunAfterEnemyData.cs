using System;

/// <summary>
/// 追赶敌人: one kind of an EnemyControl's enemies.
/// </summary>
[Serializable]
public class RunAfterEnemyData
{

}
