/// <summary>
/// Factory for ObstacleGroupData, using the shared default creation behaviour. Its own Instance
/// hides the base one, so the factory it hands out passes the proxy's `is ObstacleGroupFactory`
/// test and the proxy builds the live group.
/// </summary>
public class ObstacleGroupFactory : DefaultDataSerializableFactory<ObstacleGroupData>
{
    static ObstacleGroupFactory factory = new ObstacleGroupFactory();

    public static new ObstacleGroupFactory Instance
    {
        get
        {
            return factory;
        }
    }
}
