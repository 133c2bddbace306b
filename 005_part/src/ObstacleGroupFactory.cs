/// <summary>
/// Factory for ObstacleGroupData, using the shared default creation behaviour.
/// </summary>
public class ObstacleGroupFactory : DefaultDataSerializableFactory<ObstacleGroupData>
{

}
