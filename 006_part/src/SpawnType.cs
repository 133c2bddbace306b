/// <summary>
/// A spawn point's kind (SpawnBase.type); the code names no member yet.
/// </summary>
public enum SpawnType
{
}
