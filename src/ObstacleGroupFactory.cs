/// <summary>
/// Factory for ObstacleGroupData, using the shared default creation behaviour. The proxy builds the live group for a
/// factory made with new or by reflection (the inherited Instance is the generic base's, as for BuildGroupFactory).
/// </summary>
public class ObstacleGroupFactory : DefaultDataSerializableFactory<ObstacleGroupData>
{

}
