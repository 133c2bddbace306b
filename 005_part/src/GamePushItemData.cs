/// <summary>
/// 游戏推送物品的数据。
/// </summary>
public class GamePushItemData : IDataSerializable
{
    public void Serialize(DataSerializer dataSerializer)
    {
    }
}
