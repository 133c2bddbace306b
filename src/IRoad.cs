/// <summary>
/// A road piece of the level (ObstacleGroup).
/// </summary>
public interface IRoad
{

}
