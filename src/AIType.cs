/// <summary>
/// NPC障碍的AI类型.
/// </summary>
public enum AIType
{
    直线,
}
