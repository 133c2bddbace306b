/// <summary>
/// The player's VIP: the level of the VIP item while it is held, else 0.
/// </summary>
public static class VIPManager
{
    public static int getVipLevel()
    {
        int vip = (int)ItemIDCustom.VIP;
        return DataManager.getCount(vip) > 0 ? DataManager.getLevel(vip) : 0;
    }
}
