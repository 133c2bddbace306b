/// <summary>
/// A spawn point's kind (SpawnBase.type); the code names no member.
/// </summary>
public enum SpawnType
{
}
