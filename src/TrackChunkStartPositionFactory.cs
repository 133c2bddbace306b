/// <summary>
/// Creates a chunk start position given its type (normal, intersection) to GetType<T>()
/// </summary>
public class TrackChunkStartPositionFactory : DefaultDataSerializableFactory<TrackChunkStartPosition> {
}
