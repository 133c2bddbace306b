/// <summary>
/// 移动障碍的空间类型: whether the two points are world or local positions.
/// </summary>
public enum MoveSpaceType
{
    相对世界位置移动,
    相对局部位置移动,
}
