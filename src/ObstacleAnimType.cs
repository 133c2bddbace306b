/// <summary>
/// 障碍动画类型: when an obstacle plays its idle and active clips.
/// </summary>
public enum ObstacleAnimType
{
    无,
    待机循环,
    待机循环加距离触发,
    待机循环加碰撞触发,
    播放一次加距离触发,
    距离触发加待机循环,
    随机动画,
    循环抵达目标点触发,
    距离触发加循环抵达目标点静止,
    距离触发加随机动画,
    距离触发一个动画,
    原点触发一个动画,
}
