/// <summary>
/// Reuses the generic default factory unchanged to create RoadSplineData instances.
/// </summary>
public class RoadSplineFactory : DefaultDataSerializableFactory<RoadSplineData>
{

}
