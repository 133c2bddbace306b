using System;

/// <summary>
/// 护送敌人: one kind of an EnemyControl's enemies.
/// </summary>
[Serializable]
public class DefendEnemyData
{

}
