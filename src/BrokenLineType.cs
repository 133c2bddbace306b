/// <summary>
/// 折线障碍动画事件的类型 (BrokenLineAnimEvent.type); the code names no member.
/// </summary>
public enum BrokenLineType
{
}
