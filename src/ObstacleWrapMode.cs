/// <summary>
/// How a camera path plays.
/// </summary>
public enum ObstacleWrapMode
{
    ONCE,
}
