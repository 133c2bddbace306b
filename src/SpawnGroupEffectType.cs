/// <summary>
/// 拾取物组的生成效果.
/// </summary>
public enum SpawnGroupEffectType
{
    原地生成,
    匀速下落,
    抛物线,
}
