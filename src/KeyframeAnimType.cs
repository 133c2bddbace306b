/// <summary>
/// 关键帧动画类型: whether an obstacle's clip is timed to meet the running player.
/// </summary>
public enum KeyframeAnimType
{
    无,
    行走循环加关键帧动画,
}
