/// <summary>
/// Type numbers that a serialized track mesh generator is stored under.
/// </summary>
public enum TrackMeshGeneratorType
{
    Default = 1,
    Default3D = 2
}
