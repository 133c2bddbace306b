/// <summary>
/// 拾取物类型; its number is the sub-key of the run's PickUp_Id counter.
/// </summary>
public enum PickUpType
{
    积分,
    金币,
}
