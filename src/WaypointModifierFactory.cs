/// <summary>
/// Serializes waypoint modifiers as a single kind: every modifier gets type 0, and every type
/// rebuilds a plain WaypointModifier.
/// </summary>
public class WaypointModifierFactory : IDataSerializableFactory
{
    public static readonly WaypointModifierFactory Instance = new WaypointModifierFactory();

    public int GetSerializableType(IDataSerializable data)
    {
        return 0;
    }

    public IDataSerializable GetInstance(int type)
    {
        return new WaypointModifier();
    }
}
