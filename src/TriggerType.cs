/// <summary>
/// 障碍触发方式: which move passes the obstacle (a jump obstacle is passed by jumping, a slide one by rolling).
/// </summary>
public enum TriggerType
{
    普通,
    上跳,
    下滑,
}
