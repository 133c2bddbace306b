/// <summary>
/// Creates a chunk given its type (normal, intersection) to GetType<T>()
/// </summary>
public class TrackChunkFactory : DefaultDataSerializableFactory<TrackChunk> {
}
