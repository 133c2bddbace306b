/// <summary>
/// Reuses the generic default factory unchanged to create BuildGroupData instances.
/// </summary>
public class BuildGroupFactory : DefaultDataSerializableFactory<BuildGroupData>
{

}
