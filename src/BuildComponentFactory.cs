/// <summary>
/// Reuses the generic default factory unchanged to create BuildComponentInfoData instances.
/// </summary>
public class BuildComponentFactory : DefaultDataSerializableFactory<BuildComponentInfoData>
{

}
