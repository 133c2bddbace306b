/// <summary>
/// Reshapes a chunk's interpolated waypoints before its meshes are built. The plain modifier
/// keeps them as interpolated.
/// </summary>
public class WaypointModifier : IDataSerializable
{
    public virtual void Modify(TrackChunk chunk)
    {
    }

    public virtual void Serialize(DataSerializer dataSerializer)
    {
    }
}
