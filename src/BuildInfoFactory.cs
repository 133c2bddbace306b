/// <summary>
/// Reuses the generic default factory unchanged to create BuildInfoData instances.
/// </summary>
public class BuildInfoFactory : DefaultDataSerializableFactory<BuildInfoData>
{

}
