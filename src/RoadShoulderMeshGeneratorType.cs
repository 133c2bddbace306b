/// <summary>
/// Stored numbers of shoulder generator kinds; Default is 1.
/// </summary>
public enum RoadShoulderMeshGeneratorType
{
    Default = 1
}
