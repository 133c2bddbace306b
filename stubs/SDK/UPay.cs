// Stand-in for the pay SDK's billing: prices come from prices.txt beside it; every purchase
// answers unpaid unless a test sets AnswerPaid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public enum UDealPayReason
{
    Buy,
    Upgrade,
    QuickUpgrade,
    UpgradeFree,
}

public enum UPayResultCode
{
    Success,
    Failed,
}

public class UPayResult
{
    public UPayResultCode code;
    public string message;
}

public static class UCommon
{
    public static int TopChargePageId = 1;
}

public static class UPay
{
    /// <summary>Only a test sets this: the billing service then answers paid.</summary>
    public static bool AnswerPaid;

    private static Dictionary<string, string[]> s_prices;

    /// <summary>
    /// Prices countOrLevel units of an item from prices.txt ("itemId coin diamond rmb chargeId"
    /// per unit, tab-separated; the "*" line prices any other item); priceInLess is how much coin
    /// and diamond the player lacks.
    /// </summary>
    public static UPayItem GetPayConfigItem(int itemId, int countOrLevel, UDealPayReason reason)
    {
        if (s_prices == null)
        {
            s_prices = new Dictionary<string, string[]>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "SDK", "prices.txt")))
            {
                string[] cells = line.Split('\t');
                if (cells.Length >= 5) s_prices[cells[0]] = cells;
            }
        }
        UPayItem item = new UPayItem { itemId = itemId, count = countOrLevel, reason = reason };
        string[] price;
        if (s_prices.TryGetValue(itemId.ToString(), out price) || s_prices.TryGetValue("*", out price))
        {
            item.priceInCoin = int.Parse(price[1]) * countOrLevel;
            item.priceInDiamond = int.Parse(price[2]) * countOrLevel;
            item.priceInRMB = float.Parse(price[3], CultureInfo.InvariantCulture) * countOrLevel;
            item.chargeId = int.Parse(price[4]);
        }
        UDataSupport support = UDataSupport.Instance;
        if (support != null)
        {
            item.priceInLess = Math.Max(0, item.priceInCoin - support.GetItemCount(2)) + Math.Max(0, item.priceInDiamond - support.GetItemCount(1));
        }
        return item;
    }

    public static void Buy(UPayItem item, int itemId, int count, int pageId, bool showStore, Action<UPayResult, int, int> callback)
    {
        answer(item, itemId, count, callback);
    }

    /// <summary>Charges a charge point's price and credits nothing: the caller grants when told true.</summary>
    public static void Charge(int chargeId, float money, Action<bool> callback)
    {
        callback(AnswerPaid);
    }

    public static void Upgrade(UPayItem item, int itemId, int level, int pageId, Action<UPayResult, int, int> callback)
    {
        answer(item, itemId, level, callback);
    }

    public static void QuickUpgrade(UPayItem item, int itemId, int level, int pageId, Action<UPayResult, int, int> callback)
    {
        answer(item, itemId, level, callback);
    }

    private static void answer(UPayItem item, int itemId, int countOrLevel, Action<UPayResult, int, int> callback)
    {
        UPayResult result = new UPayResult { code = UPayResultCode.Failed, message = "unpaid" };
        if (AnswerPaid)
        {
            item.GiveReward();
            result = new UPayResult { code = UPayResultCode.Success, message = "paid" };
        }
        if (callback != null) callback(result, itemId, countOrLevel);
    }
}
