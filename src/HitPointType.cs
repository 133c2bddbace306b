/// <summary>
/// How the player met a music point: in reach (HIT), passed outside it (NEAR), not yet (FAR).
/// </summary>
public enum HitPointType
{
    FAR,
    HIT,
    NEAR,
}
