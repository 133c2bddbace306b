/// <summary>
/// Reuses the generic default factory unchanged to create DeadTriggerData instances.
/// </summary>
public class DeadTriggerFactory : DefaultDataSerializableFactory<DeadTriggerData>
{

}
