/// <summary>
/// 障碍容器的运动方式; NONE: the container does not move its obstacles (MOTION_TYPE.NONE).
/// </summary>
public enum ObstacleContainerType
{
    两点移动,
    曲线移动,
    NONE,
}
