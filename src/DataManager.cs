/*
 * Stores each item's level and count in player prefs through UPlayerUtils, under a key made of a
 * fixed prefix plus the item id. It exposes these values both as int-id methods and as UDataBase
 * extension methods. Each level or count write notifies one shared static listener delegate with
 * the changed id. Payments start in dealPay or dealPayCustom, which keep the item, reason, target
 * and caller callback in static fields; the WiiU path can settle Buy and Upgrade locally by
 * spending coin and diamond counts, while other reasons and platforms go to UPay. Every path that
 * completes reports to callback_dealPay, which runs dealSuccess and fires the stored callback
 * once. A new payment call replaces whatever is still pending.
 */
using UnityEngine;
using UTools;
using USDKUtils;
using System.Collections.Generic;
/// <summary>
/// 公共模块,相当于武器是根据正向键的中转站
/// 应用场景:
///         1.UI模块一般不会直接读取UDataMgr.cs里面的数据,而是通过wDataMgr来得到数据
///
/// </summary>
public static class DataManager
{
    // count 表示数量(货币是数量,碎片是数量)
    public const string c_keyLevel = "DataManagerL";
    /// <summary>
    /// Keys are the prefix followed by the id, so count id 5 is stored under "DataManagerC5" and
    /// its level under "DataManagerL5".
    /// </summary>
    public const string c_keyCount = "DataManagerC";
    /// <summary>
    /// One multicast delegate is shared by every listener, and each one receives the id whose level
    /// or count was written.
    /// </summary>
    private static System.Action<int> s_callback;
    public static int GetCoinCount()
    {
        return getCount((int)ItemIDCustom.Coin);
    }
    public static int GetDiamondCount()
    {
        return getCount((int)ItemIDCustom.Diamond);
    }
    /// <summary>
    ///     注册数据管理改变的监听 通过id
    /// </summary>
    public static void addListener(System.Action<int> callback)
    {
        // Removing first means a delegate that is registered twice ends up subscribed only once;
        // removing one that was never added does nothing.
        s_callback -= callback;
        s_callback += callback;
    }

    /// <summary>
    ///     移除数据管理改变的监听 通过id
    /// </summary>
    public static void removeListener(System.Action<int> callback)
    {
        s_callback -= callback;
    }

    /// <summary>
    ///     发送数据管理改变的监听 通过id
    /// </summary>
    public static void sendListener(int id)
    {
        // The delegate is null once every listener has been removed, so this check avoids invoking
        // nothing.
        if (s_callback != null)
        {
            s_callback.Invoke(id);
        }
    }
    #region 等级
    public static int getLevel(this UDataBase data)
    {
        return getLevel(data.id);
    }

    public static int getLevel(int id)
    {
        // An item whose level was never saved reports level 1, not 0.
        return UPlayerUtils.GetInt(c_keyLevel + id, 1);
    }

    public static void setLevel(this UDataBase data, int level)
    {
        setLevel(data.id, level);
    }

    public static void setLevel(int id, int level)
    {
        // The value is saved before listeners are notified, so a listener that reads getLevel(id)
        // sees the new value.
        UPlayerUtils.Save(c_keyLevel + id, level);
        sendListener(id);
    }

    /// <summary>
    ///     加等级
    /// </summary>
    public static void addLevel(this UDataBase data, int level)
    {
        addLevel(data.id, level);
    }

    public static void addLevel(int id, int level)
    {
        // This is a read-then-write with no clamp to getLevelMax: level 3 plus 2 saves 5, and a
        // negative amount lowers the level.
        setLevel(id, getLevel(id) + level);
    }
    #endregion

    #region 数量
    // 这里的数量是对所有的货币类用的
    public static int getCount(this UDataBase data)
    {
        return getCount(data.id);
    }

    public static int getCount(int id)
    {
        // An item that was never saved counts as 0, which isGet treats as not owned.
        return UPlayerUtils.GetInt(c_keyCount + id, 0);
    }

    public static void setCount(this UDataBase data, int count)
    {
        setCount(data.id, count);
    }

    public static void setCount(int id, int count)
    {
        UPlayerUtils.Save(c_keyCount + id, count);
        sendListener(id);
    }

    public static void addCount(this UDataBase data, int count)
    {
        addCount(data.id, count);
    }

    public static void addCount(int id, int count)
    {
        // No bound is checked here, so a negative count subtracts and the stored total can drop
        // below zero; useCount is the guarded way to spend.
        UPlayerUtils.Save(c_keyCount + id, getCount(id) + count);
        sendListener(id);
    }

    public static bool useCount(int id,int count)
    {
        var currentCount = getCount(id);
        // With 10 held, spending 10 leaves 0 and returns true, while spending 11 returns false and
        // leaves the count unchanged. Listeners are notified only when the spend goes through.
        if (currentCount >= count)
        {
            setCount(id, currentCount - count);
            return true;
        }
        return false;
    }

    public static bool useCount(this UDataBase data,int count)
    {
        return useCount(data.id, count);
    }
    #endregion
        
    #region 类型

    public static UDataType getType(this UDataBase data)
    {
        return UDataUtils.GetDataType(data);
    }

    public static UDataType getTypeByID(int id)
    {
        return UDataUtils.GetDataTypeById(id);
    }

    #endregion

    #region 获得支付项目
    public static UPayItem getPayItem(this UDataBase data, UDealPayReason reason, int buyCount = 1)
    {
        // The reason sets the target that is priced: the next level, the buy count, or the max
        // level (see getPayParam).
        return getPayItemCustom(data, reason, getPayParam(data, reason, buyCount));
    }
        
    #endregion

    #region 最大等级
    public static int getLevelMax(this UDataBase data)
    {
        // Only the listed types have a max level; Fitness is fixed at 6, and any other type
        // reaches the throw below.
        switch (getType(data))
        {
            case UDataType.UDataRole:
                return ((UDataRole)data).levelMax;
            case UDataType.UDataEquip:
                return ((UDataEquip)data).levelMax;
            case UDataType.UDataMountConfig:
                return ((UDataMountConfig)data).levelMax;
            case UDataType.UDataPetConfig:
                return ((UDataPetConfig)data).levelMax;
            case UDataType.UDataWingsConfig:
                return ((UDataWingsConfig)data).levelMax;
            case UDataType.UDatabuildConfig:
                return ((UDatabuildConfig)data).MaxLevel;
            case UDataType.UDatasimulatePetConfig:
                return ((UDatasimulatePetConfig)data).maxLevel;
            case UDataType.UDataFitnessConfig:
                return 6;
        }
        // 重要该方法必须实现
        throw new System.Exception("该方法忘记实现!通知 张明 增加接口");
    }

    public static bool isMaxLevel(this UDataBase data)
    {
        // Compares the saved level with the type's max, so a Fitness item at level 6 or above
        // counts as maxed.
        return getLevel(data) >= getLevelMax(data);
    }
    #endregion  

    public static UDataBase getDataByID(int id)
    {
        // Looks up any kind of data by id in the global UTools.UDataManager table, unlike the
        // per-type managers in the other files.
        return UTools.UDataManager.GetValueById(id);
    }

    #region 货币支付相关
    /// <summary>
    /// 获取计费项目根据升到目标数量/级数
    /// 已经处理货币不足的问题
    /// </summary>
    /// <param name="data"></param>
    /// <param name="reason"></param>
    /// <param name="countOrLevel">升到的目标数量/级数</param>
    /// <returns></returns>
    public static UPayItem getPayItemCustom(this UDataBase data, UDealPayReason reason, int countOrLevel)
    {
        // countOrLevel is an absolute target, not a delta: upgrading from level 3 asks the config
        // for 4.
        return UPay.GetPayConfigItem(data.id, countOrLevel, reason);
    }

    private static int getPayParam(UDataBase data, UDealPayReason reason, int buyCount)
    {
        // Upgrade targets the current level plus one (3 gives 4), Buy targets buyCount, and both
        // QuickUpgrade and UpgradeFree target the max level. Any other reason throws.
        switch (reason)
        {
            case UDealPayReason.Upgrade:
                return getLevel(data) + 1;
            case UDealPayReason.Buy:
                return buyCount;
            case UDealPayReason.QuickUpgrade:
            case UDealPayReason.UpgradeFree:
                return getLevelMax(data);
        }
        throw new System.Exception("该方法忘记实现!通知 张明 增加接口");
    }

    public static void dealPay(this UDataBase data, UDealPayReason reason, System.Action<bool> action = null, int pageID = -1
        , int buyCount = 1)
    {
        // dealPay computes the target from the reason, then shares the whole flow with
        // dealPayCustom.
        dealPayCustom(data, reason, getPayParam(data, reason, buyCount), action, pageID);
    }

    public static void setDataCurrent(UDataType type,int id)
    {
        // The key is "DataManager" plus the enum name of the type, so one selected id is kept per
        // type.
        UPlayerUtils.Save("DataManager" + type, id);
    }


    public static int getDataCurrent(UDataType type, int defaultId = -1)
    {
        // The defaultId argument is the default returned when nothing has been saved for this type.
        return UPlayerUtils.GetInt("DataManager" + type,defaultId);
    }

    private static System.Action<bool> s_callbackDealPay;
    /// <summary>
    /// 通用dealpay
    /// </summary>
    public static void dealPayCustom(this UDataBase data, UDealPayReason reason, int countOrLevel, System.Action<bool> action = null, int pageID = -1)
    {
        // A callback still pending from an earlier call is dropped here and never invoked.
        s_callbackDealPay = action;
        // UpgradeFree is the one-key max level offered as free (TypeButtonPay.GetFree): paid as a
        // QuickUpgrade.
        if (reason == UDealPayReason.UpgradeFree) reason = UDealPayReason.QuickUpgrade;
        // These fields are how callback_dealPay learns which item and reason succeeded, since UPay
        // calls back with only a result, an item id and a count.
        s_data = data;
        s_reason = reason;
        s_countOrLevel = countOrLevel;
        // The number of levels gained, used by dealSuccess for wings. For example, a target of 5
        // from level 3 gives 2.
        s_levelUp = s_countOrLevel - getLevel(data);
        // -1 means the caller gave no page, so the default top charge page is used.
        if (pageID == -1) pageID = UCommon.TopChargePageId;

        UPayItem payItem;
        // On WiiU, Buy and Upgrade are paid from the in-game coin and diamond counts, while
        // QuickUpgrade still goes through UPay. On other platforms every reason goes through UPay.
        if (Application.platform == RuntimePlatform.WiiU)
        {
            switch (reason)
            {   
                case UDealPayReason.Buy:
                    // The two currency pay items below price buying payItem.priceInLess of coin or
                    // diamond, and they are offered only when that currency falls short.
                    payItem = UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.Buy);
                    // 看看金币能不能支付
                    var diamondPayItem = UPay.GetPayConfigItem((int)ItemIDCustom.Diamond, payItem.priceInLess, reason);
                    var coinPayItem = UPay.GetPayConfigItem((int)ItemIDCustom.Coin, payItem.priceInLess, reason);

                    // When coins are short, a dialog offers to buy coins, and confirming grants
                    // them. The method then returns without calling callback_dealPay, so the
                    // stored action is not invoked and the item is not bought on this call.
                    if (GetCoinCount() < payItem.priceInCoin)
                    {
                        var msg = string.Format("Do you wanna spend ${0} to buy {1} {2}"
                            , coinPayItem.priceInRMB, coinPayItem.count, getDataByID((int)ItemIDCustom.Coin).name);
                        UDataSupport.Instance.ShowCurrencyConfirmDialog((int)ItemIDCustom.Coin, payItem.priceInLess, coinPayItem.chargeId, coinPayItem.priceInRMB,
                        msg, (result) =>
                        {
                            if (result) coinPayItem.GiveReward();
                        });
                        return;
                    }

                    // Coins are checked first, so a diamond shortfall is only offered once the
                    // coin price is covered.
                    if (GetDiamondCount() < payItem.priceInDiamond)
                    {
                        var msg = string.Format("Do you wanna spend ${0} to buy {1} {2}"
                            , diamondPayItem.priceInRMB, diamondPayItem.count, getDataByID((int)ItemIDCustom.Diamond).name);
                        UDataSupport.Instance.ShowCurrencyConfirmDialog((int)ItemIDCustom.Diamond, payItem.priceInLess, diamondPayItem.chargeId, diamondPayItem.priceInRMB,
                        msg, (result) =>
                        {
                            if (result) diamondPayItem.GiveReward();
                        });
                        return;
                    }


                    // Buy spends both the coin and the diamond price; a price of 0 leaves that
                    // count unchanged but still notifies listeners.
                    useCount((int)ItemIDCustom.Coin, payItem.priceInCoin);
                    useCount((int)ItemIDCustom.Diamond, payItem.priceInDiamond);
                    payItem.GiveReward();
                    // Local settlement reports through the same callback_dealPay used by UPay,
                    // with -1 for the item id and count.
                    callback_dealPay(new UPayResult(),-1,-1);
                    break;
                case UDealPayReason.Upgrade:
                    payItem = UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.Upgrade);
                    // 看看金币能不能支付
                    diamondPayItem = UPay.GetPayConfigItem((int)ItemIDCustom.Diamond, payItem.priceInLess, UDealPayReason.Buy);
                    coinPayItem = UPay.GetPayConfigItem((int)ItemIDCustom.Coin, payItem.priceInLess, UDealPayReason.Buy);

                    if (GetCoinCount() < payItem.priceInCoin)
                    {
                        var msg = string.Format("Do you wanna spend ${0} to buy {1} {2}"
                            , coinPayItem.priceInRMB, coinPayItem.count, getDataByID((int)ItemIDCustom.Coin).name);
                        UDataSupport.Instance.ShowCurrencyConfirmDialog((int)ItemIDCustom.Coin, payItem.priceInLess, coinPayItem.chargeId, coinPayItem.priceInRMB,
                        msg, (result) =>
                        {
                            if (result) coinPayItem.GiveReward();
                        });
                        return;
                    }

                    if (GetDiamondCount() < payItem.priceInDiamond)
                    {
                        var msg = string.Format("Do you wanna spend ${0} to buy {1} {2}"
                            , diamondPayItem.priceInRMB, diamondPayItem.count, getDataByID((int)ItemIDCustom.Diamond).name);
                        UDataSupport.Instance.ShowCurrencyConfirmDialog((int)ItemIDCustom.Diamond, payItem.priceInLess, diamondPayItem.chargeId, diamondPayItem.priceInRMB,
                        msg, (result) =>
                        {
                            if (result) diamondPayItem.GiveReward();
                        });
                        return;
                    }
                    // Upgrade spends only one currency: coins when the coin price is positive,
                    // otherwise diamonds. For example, priceInCoin 100 with priceInDiamond 5 takes
                    // only the 100 coins.
                    if (payItem.priceInCoin > 0)
                    {
                        useCount((int)ItemIDCustom.Coin, payItem.priceInCoin);
                    }
                    else if(payItem.priceInDiamond > 0)
                    {
                        useCount((int)ItemIDCustom.Diamond, payItem.priceInDiamond);
                    }
                    payItem.GiveReward();
                    callback_dealPay(new UPayResult(), -1, -1);
                    break;
                case UDealPayReason.QuickUpgrade:
                    payItem = UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.QuickUpgrade);
                    // Even on WiiU, a max-level upgrade is handed to UPay and finishes in
                    // callback_dealPay.
                    UPay.QuickUpgrade(payItem, data.id, countOrLevel, pageID, callback_dealPay);
                    break;
            }
        }
        else
        {
            switch (reason)
            {   
                case UDealPayReason.Buy:
                    payItem = UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.Buy);
                    UPay.Buy(payItem, data.id, countOrLevel, pageID, true, callback_dealPay);
                    break;
                case UDealPayReason.Upgrade:
                    payItem = UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.Upgrade);
                    UPay.Upgrade(payItem, data.id, countOrLevel, pageID, callback_dealPay);
                    break;
                case UDealPayReason.QuickUpgrade:
                    payItem = UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.QuickUpgrade);
                    UPay.QuickUpgrade(payItem, data.id, countOrLevel, pageID, callback_dealPay);
                    break;
            }
        }
    }
    /// <summary>
    /// A snapshot of the last dealPayCustom call, written before payment starts and read when
    /// callback_dealPay runs.
    /// </summary>
    private static UDataBase s_data;
    private static UDealPayReason s_reason;
    private static int s_countOrLevel;
    private static int s_levelUp;

    /// <summary>
    /// Applies type-specific extras after a successful payment. Only wings and mounts have extras,
    /// and every other type passes through with no change here.
    /// </summary>
    private static void dealSuccess(UDataBase data, UDealPayReason reason, int levelUp)
    {
        Debug.Log(getType(data));
        switch (getType(data))
        {
            case UDataType.UDataWingsConfig:
                {
                    UDataWingsConfig wc = data as UDataWingsConfig;
                    switch (reason)
                    {
                        case UDealPayReason.Buy:
                            break;
                        case UDealPayReason.Upgrade:
                             // For each level gained, one stat that is still below its max is
                             // chosen at random and raised by its increment. For example, with
                             // levelUp 2 and attack already at max, two random picks are made
                             // between defense and HP. Once all three stats are maxed, the
                             // remaining levels add nothing.
                             var actions = new System.Collections.Generic.List<System.Action>();
                                for (int index = 0; index < levelUp; index++)
                                {
                                    actions.Clear();
                                    if(DataManagerWing.getAttack(wc) < wc.attackMax) actions.Add(() => { DataManagerWing.addAttack(wc, wc.attackInc); });
                                    if(DataManagerWing.getDefense(wc) < wc.deftendMax) actions.Add(() => { DataManagerWing.addDefense(wc, wc.deftendInc); });
                                    if(DataManagerWing.getHP(wc) < wc.HpMax) actions.Add(() => { DataManagerWing.addHP(wc, wc.hpInc); });
                                    if (actions.Count > 0)
                                    {
                                        // Random.Range with int arguments excludes the upper
                                        // bound, so the index falls in 0..Count-1.
                                        actions[UnityEngine.Random.Range(0, actions.Count)]();
                                    }
                                }
                            break;
                        case UDealPayReason.QuickUpgrade:
                            // A max-level upgrade sets all three wing stats straight to their
                            // maxima instead of rolling per level.
                            DataManagerWing.setAttack(wc, wc.attackMax);
                            DataManagerWing.setDefense(wc, wc.deftendMax);
                            DataManagerWing.setHP(wc, wc.HpMax);
                            break;
                    }
                }
                break;
            case UDataType.UDataMountConfig:
                {
                    UDataMountConfig mount = data as UDataMountConfig;
                    switch (reason)
                    {
                        case UDealPayReason.Buy:
                        case UDealPayReason.Upgrade:
                            break;
                        case UDealPayReason.QuickUpgrade:
                            // Each mount property is passed its max value through addProperty, and
                            // listeners are then told once, with the mount id.
                            DataManagerMount.addProperty(mount, DataManagerMount.TypeProperty.MountAttackLevel, DataManagerMount.GetPropertyMaxValue(mount, DataManagerMount.TypeProperty.MountAttackLevel));
                            DataManagerMount.addProperty(mount, DataManagerMount.TypeProperty.MountDefenseLevel, DataManagerMount.GetPropertyMaxValue(mount, DataManagerMount.TypeProperty.MountDefenseLevel));
                            DataManagerMount.addProperty(mount, DataManagerMount.TypeProperty.MountHPLevel, DataManagerMount.GetPropertyMaxValue(mount, DataManagerMount.TypeProperty.MountHPLevel));
                            sendListener(mount.id);
                            break;
                    }
                }
                break;
        }

    }

    private static void callback_dealPay(UPayResult result, int itemID, int itemCount)
    {
        // Local Buy and Upgrade come back paid here; an unpaid QuickUpgrade takes the failure branch.
        if (Application.platform == RuntimePlatform.WiiU && result.code == UPayResultCode.Success)
        {
            dealSuccess(s_data, s_reason, s_levelUp);
            if (s_callbackDealPay != null)
            {
                Debug.Log("执行回调");
                s_callbackDealPay(true);
                // Clearing the callback makes it one-shot, so a later result cannot invoke it a
                // second time.
                s_callbackDealPay = null;
            }
            
        }
        else
        {
            // 成功
            if (result.code == UPayResultCode.Success)
            {
                dealSuccess(s_data, s_reason, s_levelUp);
            }
            // 失败
            else
            {
                Debug.LogError(string.Format("计费失败代码:{0} 信息:{1} id:{2} param:{3}"
                    , result.code, result.message, itemID, itemCount));
            }

            if (s_callbackDealPay != null)
            {
                Debug.Log("执行回调");
                // The caller's action receives false on any non-success code, after the error has
                // been logged.
                s_callbackDealPay(result.code == UPayResultCode.Success);
                s_callbackDealPay = null;
            }
        }
    }

    #endregion

    public static bool isGet(this UDataBase data)
    {
        // Packages decide ownership through their own config; every other type is owned once its
        // saved count is above 0.
        switch (getType(data))
        {
            case UDataType.UDataPackageConfig:
                return (data as UDataPackageConfig).isGetPackage();
            default:
                return getCount(data) > 0;
        }
    }
}
