/*
 * Tests the data layer against the row tables under Resources/Data: lookups by id and by
 * condition, counts and levels kept per id, ownership, the current choice per category, row types,
 * payment and the SDK bridge. xUnit makes a new instance for each fact, so the constructor's
 * TestEnv.Fresh runs before every test, and the assembly's serial setting keeps the shared static
 * state from being used by two tests at once. Payment and bridge tests first create a DataSuport,
 * which then becomes UDataSupport.Instance. UPay.AnswerPaid and Application.platform are set
 * inside single tests to choose how a payment is answered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Issue 2: the data layer's core jobs, on the tables in Resources/Data.
public class Part001CoreTests
{
    public Part001CoreTests()
    {
        TestEnv.Fresh();
    }

    [Fact]
    public void TablesLoadInOrderAndRowsAreFoundById()
    {
        List<UDataEquip> equips = UDataManager.Find<UDataEquip>();
        // Rows come back in table order, not sorted by any other key.
        Assert.Equal(new[] { 4001, 4002, 4003, 4004, 4005 }, equips.ConvertAll(e => e.id));
        Assert.Equal(new[] { 4002, 4005 }, UTools.UDataManager.Find<UDataEquip>("pinji", "B").ConvertAll(e => e.id));
        Assert.Equal(new[] { 2001, 2002 }, UDataManager.Find<UDataRole>()[0].skillBox);
        // Item 1 and fitness level 1 share an id: the item keeps it.
        Assert.Equal("钻石", UDataManager.GetValueById(1).name);
        // An unknown id gives null rather than an exception.
        Assert.Null(UDataManager.GetValueById(99999));
        // The lookup is typed as the base row, but the concrete row class is kept.
        Assert.IsType<UDataWingsConfig>(DataManager.getDataByID(9001));
        Assert.Equal("金币", DataManagerItem.getDataByID(2).name);
        Assert.Equal(1002, DataManagerRole.getDataByID(1002).id);
        Assert.Equal(4003, DataManagerEquip.getDataByID(4003).id);
        Assert.Equal(9002, DataManagerWing.getDataByID(9002).id);
        Assert.Equal(8002, DataManagerMount.getDataByID(8002).id);
        Assert.Equal(18005, DataManagerPetConfig.getDataByID(18005).id);
        Assert.Equal(18051, DataManagerPet.getDataByID(18051).id);
        Assert.Equal(12002, DataManagerBuild.getDataByID(12002).id);
        Assert.Equal(2002, DataManagerSkill.getDataByID(2002).id);
        Assert.Equal(3001, DataManagerBuff.getDataByID(3001).id);
        Assert.Equal(5002, DataManagerShop.getDataByID(5002).id);
        Assert.Single(DataManagerMount.getDataByCondition(m => m.Pinji == "S"));
        Assert.Equal(2, DataManagerItem.getDataByCondition(i => i.canBeUsed).Count);
        Assert.Single(DataManagerRole.getDatasByCondition(r => r.wings == 9002));
    }

    [Fact]
    public void CountsSpendAllOrNothingTellListenersAndSurviveARestart()
    {
        // Trace: setCount(2) tells 2, addCount(2) tells 2, addCount on row 1 tells 1, the refused
        // useCount(2, 100) tells nothing, useCount(2, 75) tells 2, and addCount(10) after removal
        // tells nothing, which gives {2, 2, 1, 2}. Adding the same listener twice still gives one
        // call per change.
        List<int> told = new List<int>();
        Action<int> listener = id => told.Add(id);
        DataManager.addListener(listener);
        DataManager.addListener(listener);
        DataManager.setCount(2, 50);
        DataManager.addCount(2, 25);
        DataManager.getDataByID(1).addCount(7);
        Assert.False(DataManager.useCount(2, 100));
        // Coins go 50, then 75; spending 100 fails and leaves 75, and spending 75 brings them to
        // 0.
        Assert.True(DataManager.useCount(2, 75));
        DataManager.removeListener(listener);
        DataManager.addCount(10, 1);
        Assert.Equal(new[] { 2, 2, 1, 2 }, told);
        Assert.Equal(0, DataManager.GetCoinCount());
        Assert.Equal(7, DataManager.GetDiamondCount());
        // Diamonds (row 1) and item 10 are read back after the restart.
        TestEnv.Restart();
        Assert.Equal(7, DataManager.GetDiamondCount());
        Assert.Equal(1, DataManager.getCount(10));
    }

    [Fact]
    public void LevelsStartAtOneAndEachTypeHasItsCap()
    {
        UDataBase role = DataManager.getDataByID(1001);
        Assert.Equal(1, role.getLevel());
        // 9 plus 1 reaches role 1001's cap of 10, so isMaxLevel turns true.
        role.setLevel(9);
        role.addLevel(1);
        Assert.Equal(10, DataManager.getLevel(1001));
        Assert.True(role.isMaxLevel());
        Assert.Equal(10, DataManager.getDataByID(4001).getLevelMax());
        Assert.Equal(5, DataManager.getDataByID(8001).getLevelMax());
        Assert.Equal(5, DataManager.getDataByID(18001).getLevelMax());
        Assert.Equal(5, DataManager.getDataByID(9001).getLevelMax());
        Assert.Equal(5, DataManager.getDataByID(12001).getLevelMax());
        Assert.Equal(5, DataManager.getDataByID(18050).getLevelMax());
        // Caps differ by row type: 10 for equips, 5 for mounts, pets, wings and builds, 6 for row
        // 201; row 10 has no cap and throws.
        Assert.Equal(6, DataManager.getDataByID(201).getLevelMax());
        Assert.False(DataManager.getDataByID(9001).isMaxLevel());
        Assert.ThrowsAny<Exception>(() => DataManager.getDataByID(10).getLevelMax());
    }

    [Fact]
    public void OwnershipIsACountAboveZeroOrAPackageRule()
    {
        UDataBase wing = DataManager.getDataByID(9001);
        Assert.False(wing.isGet());
        DataManager.setCount(9001, 1);
        Assert.True(wing.isGet());
        UDataBase starter = DataManager.getDataByID(10001);
        // Package 10001 has no item rule met here, so only its own count makes it owned.
        Assert.False(starter.isGet());
        DataManager.setCount(10001, 1);
        Assert.True(starter.isGet());
        // The equip package also counts as got once all its items are owned at their levels.
        UDataBase equipPack = DataManager.getDataByID(10002);
        DataManager.setCount(4001, 1);
        DataManager.setCount(4002, 1);
        // Both items are owned, but 4002 is still at level 1; raising it to 3 completes the
        // package.
        Assert.False(equipPack.isGet());
        DataManager.setLevel(4002, 3);
        Assert.True(equipPack.isGet());
    }

    [Fact]
    public void CurrentChoiceIsKeptPerCategory()
    {
        // The second argument is the fallback returned while no choice has been stored.
        Assert.Equal(1001, DataManager.getDataCurrent(UDataType.UDataRole, 1001));
        DataManager.setDataCurrent(UDataType.UDataRole, 1002);
        DataManager.setDataCurrent(UDataType.UDataMountConfig, 8002);
        Assert.Equal(1002, DataManager.getDataCurrent(UDataType.UDataRole, 1001));
        // The stored 8002 wins over the fallback 8001, and each category keeps its own choice.
        Assert.Equal(8002, DataManager.getDataCurrent(UDataType.UDataMountConfig, 8001));
    }

    [Fact]
    public void RowTypesComeFromTheRowClass()
    {
        Assert.Equal(UDataType.UDataMountConfig, DataManager.getTypeByID(8001));
        Assert.Equal(UDataType.UDataItem, DataManager.getDataByID(1).getType());
        Assert.Equal(UDataType.UDataRoleBuffConfig, UDataUtils.GetDataTypeById(19102));
        Assert.Equal(UDataType.未定义, UDataUtils.GetDataType(null));
        Assert.Equal(UDataType.未定义, DataManager.getTypeByID(99999));
        Assert.True(UDataUtils.IsTypeOf(18001, UDataType.UDataPetConfig));
        // A null row matches no type, not even UDataType.未定义, which is what GetDataType(null)
        // returns.
        Assert.False(UDataUtils.IsTypeOf((UDataBase)null, UDataType.未定义));
    }

    [Fact]
    public void BillingAnswersUnpaidSoNothingIsGranted()
    {
        // Payments go through this instance; without it there is no payment handling to answer.
        new DataSuport();
        UDataBase wing = DataManager.getDataByID(9001);
        UPayItem price = wing.getPayItem(UDealPayReason.Buy, 2);
        // Buying 2 wings costs 200 coins, so 100 each, as the later test spends.
        Assert.Equal(200, price.priceInCoin);
        List<bool> results = new List<bool>();
        wing.dealPay(UDealPayReason.Buy, results.Add, -1, 2);
        wing.dealPay(UDealPayReason.Upgrade, results.Add);
        wing.dealPay(UDealPayReason.QuickUpgrade, results.Add);
        // Billing answers unpaid for every reason, so each call reports false and count, level and
        // attack stay at their starting values.
        Assert.Equal(new[] { false, false, false }, results);
        Assert.Equal(0, wing.getCount());
        Assert.Equal(1, wing.getLevel());
        Assert.Equal(10, ((UDataWingsConfig)wing).getAttack());
    }

    [Fact]
    public void LocalCurrencySpendsAndGrantsOrAsksForMoreCurrency()
    {
        Application.platform = RuntimePlatform.WiiU;
        DataSuport support = new DataSuport();
        List<string> dialogs = new List<string>();
        // The dialog stub records item:count:chargeId and at once answers yes.
        support.callback = (itemId, count, chargeId, money, message, done) => { dialogs.Add(itemId + ":" + count + ":" + chargeId); done(true); };
        UDataWingsConfig wing = DataManagerWing.getDataByID(9001);
        List<bool> results = new List<bool>();
        wing.dealPay(UDealPayReason.Buy, results.Add);
        // Short of 100 coins: the dialog offers them, and its answer grants the coin pack.
        Assert.Equal(new[] { "2:100:102" }, dialogs);
        Assert.Empty(results);
        Assert.Equal(100, DataManager.GetCoinCount());
        wing.dealPay(UDealPayReason.Buy, results.Add);
        Assert.Equal(new[] { true }, results);
        // The second Buy spends the 100 coins and grants one wing.
        Assert.Equal(0, DataManager.GetCoinCount());
        Assert.Equal(1, wing.getCount());
        DataManager.setCount(2, 1000);
        wing.dealPay(UDealPayReason.Upgrade, results.Add);
        Assert.Equal(2, wing.getLevel());
        // The upgrade to level 2 costs 200 of the 1000 coins.
        Assert.Equal(800, DataManager.GetCoinCount());
        // The level gained raises one stat by its step.
        Assert.Equal(1, wing.getProperty(DataManagerWing.TypeProperty.AttackLevel) + wing.getProperty(DataManagerWing.TypeProperty.DefenseLevel) + wing.getProperty(DataManagerWing.TypeProperty.HPLevel));
        // QuickUpgrade still goes through billing, which answers unpaid: nothing is granted.
        wing.dealPay(UDealPayReason.QuickUpgrade, results.Add);
        // QuickUpgrade reports false even with local currency, and level and attack are left
        // unchanged.
        Assert.Equal(new[] { true, true, false }, results);
        Assert.Equal(2, wing.getLevel());
        Assert.NotEqual(wing.attackMax, wing.getAttack());
    }

    [Fact]
    public void QuickUpgradePaidRaisesAMountsProperties()
    {
        new DataSuport();
        UDataMountConfig mount = DataManagerMount.getDataByID(8001);
        UPay.AnswerPaid = true;
        bool paid = false;
        mount.dealPay(UDealPayReason.QuickUpgrade, ok => paid = ok);
        Assert.True(paid);
        // A paid QuickUpgrade takes the mount straight to its cap of 5.
        Assert.Equal(5, mount.getLevel());
        Assert.True(DataManagerMount.IsMaxLevelMountAll(mount));
    }

    [Fact]
    public void TheSdkBridgeReadsAndChangesTheInventory()
    {
        DataSuport support = new DataSuport();
        Assert.Same(support, UDataSupport.Instance);
        DataManager.setCount(4001, 2);
        DataManager.setLevel(4001, 3);
        DataManager.setCount(10, 1);
        // Entries are id_count_level joined by commas; item 10 comes before 4001 although 4001 was
        // set first, and 10 shows level 1 since its level was never set.
        Assert.Equal("10_1_1,4001_2_3", support.GetPakcageData());
        // What is got later is in the next answer.
        DataManager.setCount(4002, 1);
        Assert.Equal("10_1_1,4001_2_3,4002_1_1", support.GetPakcageData());
        support.AddItemCount(2, 30);
        Assert.True(support.UseItemCount(2, 10));
        Assert.False(support.UseItemCount(2, 100));
        // 30 added, 10 spent, and the refused 100 takes nothing: 20 remain.
        Assert.Equal(20, support.GetItemCount(2));
        support.UpgradeItemLevel(4001, 2);
        // A target of 2 below the current level 3 leaves it at 3; a target of 5 raises it.
        Assert.Equal(3, support.GetItemLevel(4001));
        support.UpgradeItemLevel(4001, 5);
        Assert.Equal(5, support.GetItemLevel(4001));
        Assert.Equal("金币", support.GetItemName(2));
        support.OpenLevel(4);
        // The opened level is stored under DataManagerLevel.c_keyLevelTo.
        Assert.Equal(4, UPlayerUtils.GetInt(DataManagerLevel.c_keyLevelTo, 0));
        bool answered = false;
        support.callback = (itemId, count, chargeId, money, message, done) => done(true);
        // The bridge hands the callback's answer through to the caller.
        support.ShowCurrencyConfirmDialog(2, 10, 102, 1f, "buy", ok => answered = ok);
        Assert.True(answered);
    }

    [Fact]
    public void AnOwnedItemRecordParsesAndFindsItsRow()
    {
        // The record reads the same id_count_level form that GetPakcageData writes.
        DataBase record = new DataBase("4001_2_3");
        Assert.Equal(new[] { 4001, 2, 3 }, new[] { record.id, record.count, record.level });
        Assert.Equal("木桨", record.data.name);
        // init points the record at another id, and its data becomes that id's row.
        record.init(9001, 1, 1);
        Assert.IsType<UDataWingsConfig>(record.data);
    }
}
