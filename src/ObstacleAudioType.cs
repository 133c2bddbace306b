/// <summary>
/// 障碍音效类型: when an obstacle plays its sound.
/// </summary>
public enum ObstacleAudioType
{
    无,
    动画触发,
    距离触发,
    碰撞触发,
}
