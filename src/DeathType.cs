/// <summary>
/// 死亡类型; 普通陆地死亡 (0) is the default death of OnDead and of a character's deathType.
/// </summary>
public enum DeathType
{
    普通陆地死亡,
    掉落死亡,
}
