/// <summary>
/// Kinds of extra sidewall mesh; the factory stores and reads these values as integers.
/// </summary>
public enum ExtraSidewallMeshGeneratorType
{
    None = 0,
    Cave = 1
}
