/// <summary>
/// A group component that turns its proxy's record into live objects.
/// </summary>
public interface IGroup
{
    void TransObstacleGroup();

    void TransBuildGroup();
}
