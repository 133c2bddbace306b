/// <summary>
/// Creates a waypoint given its type (normal, intersection) to GetType<T>()
/// </summary>
public class TrackWaypointFactory : DefaultDataSerializableFactory<TrackWaypoint> {
}
