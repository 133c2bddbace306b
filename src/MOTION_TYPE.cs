/// <summary>
/// The container motion names ObstacleGroup compares a container's type with.
/// </summary>
public static class MOTION_TYPE
{
    public const ObstacleContainerType NONE = ObstacleContainerType.NONE;
}
