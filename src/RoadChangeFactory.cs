/// <summary>
/// Reuses the generic default factory unchanged to create RoadChangeData instances.
/// </summary>
public class RoadChangeFactory : DefaultDataSerializableFactory<RoadChangeData>
{

}
