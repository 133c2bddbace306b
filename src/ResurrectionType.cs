/// <summary>
/// 复活类型: where the player comes back after dying on an obstacle (the default point, or the obstacle's own).
/// </summary>
public enum ResurrectionType
{
    默认复活,
    自定义点复活,
}
