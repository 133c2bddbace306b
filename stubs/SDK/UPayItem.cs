// Stand-in for the pay SDK: the price of an item, count or level, and the grant once it is paid.
public class UPayItem
{
    public int itemId;
    public int count;
    public UDealPayReason reason;
    public int priceInCoin;
    public int priceInDiamond;
    public float priceInRMB;
    public int priceInLess;
    public int chargeId;

    /// <summary>Credits the game inventory: a bought count, or the level reached.</summary>
    public void GiveReward()
    {
        if (reason == UDealPayReason.Buy)
            UDataSupport.Instance.AddItemCount(itemId, count);
        else
            UDataSupport.Instance.UpgradeItemLevel(itemId, count);
    }
}
