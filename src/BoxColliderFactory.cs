/// <summary>
/// Reuses the generic default factory unchanged to create BoxColliderData instances.
/// </summary>
public class BoxColliderFactory : DefaultDataSerializableFactory<BoxColliderData>
{

}
