/// <summary>
/// 障碍粒子类型: when an obstacle plays its particles (无: never).
/// </summary>
public enum ParticleType
{
    无,
    距离触发,
    碰撞触发,
}
