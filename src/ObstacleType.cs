/// <summary>
/// 障碍类型: how an obstacle moves. SPLINE, MOVE and BROKENLINE are the save side's spellings of Spline, Move and
/// Folt (the broken-line obstacle), so they are the same values.
/// </summary>
public enum ObstacleType
{
    Stop,
    Move,
    Wave,
    Spline,
    Folt,
    MoreData,

    SPLINE = Spline,
    MOVE = Move,
    BROKENLINE = Folt,
}
