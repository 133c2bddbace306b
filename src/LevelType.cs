/// <summary>
/// 关卡类型: a level row's levelType.
/// </summary>
public enum LevelType
{
    Normal,
    Diana,
    SweepBarrier,
    平推距离,
    吃金币,
    获取指定物品,
}
