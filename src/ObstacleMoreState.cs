/// <summary>
/// 多段障碍的激活时机.
/// </summary>
public enum ObstacleMoreState
{
    初始时激活,
    触发激活,
}
