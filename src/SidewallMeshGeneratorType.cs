/// <summary>
/// Sidewall kinds by stored number; only Default builds a wall.
/// </summary>
public enum SidewallMeshGeneratorType
{
    None = 0,
    Default = 1,
    Empty = 2
}
