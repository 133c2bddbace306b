/// <summary>
/// 障碍激活方式: how a moving obstacle or container starts.
/// </summary>
public enum ActiveType
{
    距离激活,
    触发器激活,
    关键帧激活,
    原点激活,
}
