/// <summary>
/// 拾取物的额外效果.
/// </summary>
public enum PickupResultType
{
    空,
    加血,
}
