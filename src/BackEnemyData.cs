using System;

/// <summary>
/// 后方敌人: one kind of an EnemyControl's enemies.
/// </summary>
[Serializable]
public class BackEnemyData
{

}
