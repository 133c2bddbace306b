/// <summary>
/// 多段障碍每一步做的事.
/// </summary>
public enum ObstacleMoreItemType
{
    激活,
    释放,
    设置位置,
    设置方向,
    动画,
}
