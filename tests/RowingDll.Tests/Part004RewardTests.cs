/*
 * Checks the reward systems on the tables and views loaded from Resources: task cards and their
 * progress, the weighted card draw, privilege parsing and grants, lucky steps, the online chest,
 * level gifts and claims, and the grid and string helpers. Each test calls TestEnv.Fresh first,
 * and TestEnv.Restart stands for a new run, so persisted state can be told apart from in-memory
 * state. Errors captures Console.Error around one call so parsing warnings can be searched.
 * Progress edits the stored goal list in place and saves it back, the same path the task card
 * screen then reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// 004: task cards, card draw, privileges, lucky steps, online chest, level gifts and rewards, the
// reward and grid UI helpers and VipHelp, on the tables and views in Resources/.
public class Part004RewardTests
{
    static GameObject Spawn(string view) => (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>(view));
    /// <summary>
    /// A task counts as done on screen when its Spritestamp child under TaskN is active.
    /// </summary>
    static bool Stamp(GameObject ui, int task) => ui.transform.Find("Task" + task + "/Spritestamp").gameObject.activeSelf;
    static TaskCardsManager T => TaskCardsManager.intance;

    /// <summary>
    /// Finds the goal for the item in the stored list and sets its count before saving. An item
    /// with no goal gives -1, and indexing the list with it throws.
    /// </summary>
    static void Progress(int itemID, int number)
    {
        List<TaskCardsData> list = T.getCompleteTaskCardsProgressList();
        list[T.getCompleteTaskCardsWithItemID(itemID, list)].itemNumber = number;
        T.saveCopmleteTaskCardsProgressList(list);
    }

    static string Errors(Action action)
    {
        // Console.Error is restored in finally, so a throwing action cannot keep other tests'
        // errors in this writer.
        TextWriter old = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try { action(); } finally { Console.SetError(old); }
        return log.ToString();
    }

    [Fact]
    public void TaskCardStampsDoneGoalsAndClaimGrantsAndMovesOn()
    {
        TestEnv.Fresh();
        T.Initialize();
        GameObject ui = Spawn("TaskCardsUI");
        TaskCardsUI.Show();
        Assert.Equal("收集金币", ui.transform.Find("Task1/Info").GetComponent<Text>().text);
        Assert.Equal("X200", ui.transform.Find("Reward2/Num").GetComponent<Text>().text);
        Assert.False(Stamp(ui, 1) || Stamp(ui, 2) || Stamp(ui, 3));
        Assert.False(ui.transform.Find("GetReward").gameObject.activeSelf);

        // Coin and item-1 goals are met but the item-20 goal is not, so the claim button stays
        // hidden until 342.
        Progress(2, 600);
        Progress(1, 5);
        TaskCardsUI.Show();
        Assert.True(Stamp(ui, 1) && Stamp(ui, 2));
        Assert.False(Stamp(ui, 3));
        Assert.False(ui.transform.Find("GetReward").gameObject.activeSelf);
        Progress(20, 3);
        TaskCardsUI.Show();
        Assert.True(Stamp(ui, 3));
        Assert.True(ui.transform.Find("GetReward").gameObject.activeSelf);

        // Claiming grants the card's rewards, hides the view after a step and moves on to task 2.
        ui.GetComponent<TaskCardsUI>().onClickGotReward();
        Host.Step(0.02f);
        Assert.False(ui.activeSelf);
        Assert.Equal(10, DataManager.getCount(1));
        Assert.Equal(200, DataManager.getCount(2));
        Assert.Equal(2, T.m_curTask);
        // The new card starts from nothing, also on the coin goal the last card had.
        Assert.All(T.getCompleteTaskCardsProgressList(), p => Assert.Equal(0, p.itemNumber));

        TaskCardsUI.Show();
        Assert.True(ui.activeSelf);
        Assert.Equal("收集血包", ui.transform.Find("Task2/Info").GetComponent<Text>().text);
        // The second card has fewer rewards, so its Reward2 slot is hidden.
        Assert.False(ui.transform.Find("Reward2").gameObject.activeSelf);
        Assert.False(Stamp(ui, 1));
    }

    [Fact]
    public void TaskCardsWrapToTheFirstCardAndFindGoalsByItem()
    {
        TestEnv.Fresh();
        T.Initialize();
        // Two advances from card 1 reach card 3, and a third wraps back to card 1.
        T.AddTaskID();
        T.AddTaskID();
        Assert.Equal(3, T.m_curTask);
        // This overload answers whether the current card has a goal for the item.
        Assert.True(T.getCompleteTaskCardsWithItemID(10));
        Assert.False(T.getCompleteTaskCardsWithItemID(20));
        T.AddTaskID();
        Assert.Equal(1, T.m_curTask);
        Assert.NotNull(T.getTaskCards(T.m_curTask));
        // Item 240 has no goal, so the index form returns -1.
        Assert.Equal(-1, T.getCompleteTaskCardsWithItemID(240, T.getCompleteTaskCardsProgressList()));
    }

    [Fact]
    public void CardDrawIsWeightedAndDistinctSkippingExcluded()
    {
        TestEnv.Fresh();
        CardManager.Initilize();
        // A fixed seed keeps the 2000 draws repeatable; the expected counts are 200, 800, 600 and
        // 400.
        UnityEngine.Random.InitState(6);
        Dictionary<int, int> drawn = new Dictionary<int, int> { { 1, 0 }, { 2, 0 }, { 3, 0 }, { 4, 0 } };
        for (int i = 0; i < 2000; i++)
        {
            CardItem card = CardManager.GetRandomCard();
            Assert.Equal(card.itemId, card.item.id);
            Assert.Equal(card.count, card.item.Count);
            drawn[card.id]++;
        }
        // Rates 10, 40, 30, 20 of 100.
        Assert.InRange(drawn[1], 140, 260);
        Assert.InRange(drawn[2], 700, 900);
        Assert.InRange(drawn[3], 500, 700);
        Assert.InRange(drawn[4], 300, 500);

        for (int i = 0; i < 20; i++)
        {
            // Each draw of two cards gives distinct ids and never the excluded id 2.
            List<int> ids = CardManager.GetRandomCard(2, new List<int> { 2 }).Select(c => c.id).ToList();
            Assert.Equal(2, ids.Distinct().Count());
            Assert.DoesNotContain(2, ids);
        }
        // Asking for 9 cards with id 2 excluded returns only the three left in the pool.
        Assert.Equal(new[] { 1, 3, 4 }, CardManager.GetRandomCard(9, new List<int> { 2 }).Select(c => c.id).OrderBy(x => x));
    }

    [Fact]
    public void PrivilegeItemsParsedAwardSetAndUsed()
    {
        TestEnv.Fresh();
        // Initialize writes its chance-sum warning to Console.Error; no table row may trigger it.
        string log = Errors(() => PrivilegeManage.instance.Initialize());
        Assert.DoesNotContain("概率和", log);
        PrivilegeItem item = PrivilegeManage.instance.getPrivilegeItem(1);
        // Each entry of item 1 is split into parallel arrays: kind, amount, free chance and
        // diamond chance.
        Assert.Equal(new[] { 2, 1, 20 }, item.m_itemSpecies);
        Assert.Equal(new[] { 500, 10, 2 }, item.m_itemNumbers);
        Assert.Equal(new[] { 60f, 30f, 10f }, item.m_itemProbabilityForFree);
        Assert.Equal(new[] { 40f, 30f, 30f }, item.m_itemProbabilityForDiamond);

        Privilege award;
        PrivilegeManage.instance.initPrivilegeAward(out award);
        award.coinNumber = 300;
        award.diamondNumber = 4;
        award.magnetNum = 2;
        PrivilegeManage.instance.setPrivilegeAward(award);
        // Two uses still leave the counts at the award's values.
        PrivilegeManage.instance.UsePrivilege();
        PrivilegeManage.instance.UsePrivilege();
        Assert.Equal(300, DataManager.getCount(2));
        Assert.Equal(4, DataManager.getCount(1));
        Assert.Equal(2, DataManager.getCount(20));
    }

    [Fact]
    public void PrivilegeChancesNotAddingUpTo100AreLoggedPerKind()
    {
        TestEnv.Fresh();
        PrivilegeItem item = new PrivilegeItem { ID = 7, infostring = "2_500_50_60#1_10_40_40" };
        // The free chances are 50 and 40, which add up to 90, so the message names ID 7 and that
        // sum.
        string log = Errors(item.init);
        Assert.Contains("ID==7_免费奖励物品概率和为 == 90", log);
        Assert.DoesNotContain("金币奖励", log);
        Assert.Contains("钻石奖励物品概率和为 == 0", log);
        Assert.Equal(new[] { 2, 1 }, item.m_itemSpecies);
    }

    [Fact]
    public void LuckyRewardsAdvanceStepByStep()
    {
        TestEnv.Fresh();
        LuckyMananger lucky = LuckyMananger.instance;
        Assert.Equal(3, lucky.getCount());
        LuckyReward step = lucky.getCurLuckyReward();
        Assert.Equal(1, step.ID);
        Assert.Equal((2, 100), (step.listItem[0].id, step.listItem[0].Count));
        // The advance is persisted: after Restart the current step is the second one.
        lucky.setNextLuckReward();
        TestEnv.Restart();
        step = lucky.getCurLuckyReward();
        Assert.Equal(new[] { (1, 10), (2, 300) }, step.listItem.Select(i => (i.id, i.Count)));
        lucky.setNextLuckReward();
        Assert.Same(lucky.getLuckyRewardByID(3), lucky.getCurLuckyReward());
        lucky.setNextLuckReward();
        // After the third step no reward is current, and an id past the last gives null.
        Assert.Null(lucky.getCurLuckyReward());
        Assert.Null(lucky.getLuckyRewardByID(4));
    }

    [Fact]
    public void OnlineChestGivesOneGroupNormalOrDoubled()
    {
        TestEnv.Fresh();
        // Groups are split on '#' and items inside a group on ','; each draw returns one whole
        // group.
        OnlineRewardData chest = new OnlineRewardData { rewards = "2_100,1_5#20_1", doubleRewards = "2_200,1_10#20_2" };
        chest.anaylseData();
        // Over 50 seeded draws, both groups must appear for the normal and for the doubled
        // rewards.
        UnityEngine.Random.InitState(9);
        HashSet<string> normal = new HashSet<string>(), doubled = new HashSet<string>();
        for (int i = 0; i < 50; i++)
        {
            normal.Add(string.Join(",", chest.getRewards().Select(it => it.id + "_" + it.Count)));
            doubled.Add(string.Join(",", chest.getDoubleRewards().Select(it => it.id + "_" + it.Count)));
        }
        Assert.True(normal.SetEquals(new[] { "2_100,1_5", "20_1" }));
        Assert.True(doubled.SetEquals(new[] { "2_200,1_10", "20_2" }));
    }

    [Fact]
    public void LevelGiftsByLevelAndLevelRewardClaimedOnce()
    {
        TestEnv.Fresh();
        LevelGiftManager.Initialize();
        Assert.Equal(1, LevelGiftManager.getRewardItem(1, 2).rewardItemId);
        Assert.Equal(5, LevelGiftManager.getRewardItem(1, 2).rewardCount);
        Assert.Equal(2, LevelGiftManager.getRewardItems(1).Count);
        Assert.Equal("磁铁", LevelGiftManager.getRewardItem(2, 1).showName);
        // A level without gifts gives null, not an empty list.
        Assert.Null(LevelGiftManager.getRewardItems(3));

        ModelLevelReward reward = new ModelLevelReward { LevelID = 3 };
        reward.init();
        Assert.Equal(new[] { (2, 500), (1, 20) }, reward.listItem.Select(i => (i.id, i.Count)));
        Assert.False(reward.isGet);
        reward.getReward();
        Assert.Equal(500, DataManager.getCount(2));
        Assert.Equal(20, DataManager.getCount(1));
        // The claim is persisted, so a fresh object for level 3 reads as claimed after Restart.
        TestEnv.Restart();
        Assert.True(new ModelLevelReward { LevelID = 3 }.isGet);
        // A second claim, after a new run, grants nothing.
        reward.getReward();
        Assert.Equal(500, DataManager.getCount(2));
        Assert.False(new ModelLevelReward { LevelID = 4 }.isGet);
    }

    [Fact]
    public void RewardIconAndGridHelpers()
    {
        TestEnv.Fresh();
        // The icon's view starts hidden, so its Awake has not run when Show places it.
        LevelRewardItemUI icon = Spawn("LevelRewardItemUI").GetComponent<LevelRewardItemUI>();
        // Show activates the icon, places it, writes the count as "X5" and uses "2" as the sprite
        // name.
        icon.Show("2", 5, new Vector3(10, 20, 0));
        Assert.True(icon.gameObject.activeSelf);
        Assert.Equal(new Vector3(10, 20, 0), icon.transform.localPosition);
        Assert.Equal("X5", icon.labNums.text);
        Assert.Equal("2", icon.spLogo.sprite.name);

        Transform grid = new GameObject("Grid").transform;
        GameObject prefab = Resources.Load<GameObject>("GridItem");
        // Items added with true get a zero scale; the three strings added next keep scale one and
        // hide their Number child.
        grid.AddItemToGrid(prefab, VipHelp.changeStringToItems("2_500#1_20"), true);
        Assert.Equal(2, grid.childCount);
        Assert.Equal(Vector3.zero, grid.GetChild(1).localScale);
        grid.AddItemToGrid(prefab, new List<string> { "a", "b", "c" });
        Assert.Equal(5, grid.childCount);
        Assert.False(grid.GetChild(4).Find("Number").gameObject.activeSelf);
        Assert.Equal(Vector3.one, grid.GetChild(4).localScale);
        // Unity destroys objects at frame end, so a step is needed before childCount drops to 0.
        grid.DeleteAllChild();
        Host.Step(0.02f);
        Assert.Equal(0, grid.childCount);
        Assert.Equal(-12, "-12".ToInt());
    }

    [Fact]
    public void VipHelpSplitsStringsAndItemsAndGivesToday()
    {
        TestEnv.Fresh();
        // Consecutive separators keep an empty entry between "a" and "b".
        Assert.Equal(new[] { "a", "", "b" }, VipHelp.changeStringToStrings("a##b"));
        Assert.Equal(new[] { (240, 10), (20, 2) }, VipHelp.changeStringToItems("240_10#20_2").Select(i => (i.id, i.Count)));
        // A level row with no star reward gives the map no gift items.
        Assert.Empty(new ModelLevelMessage(new UDataLevelConfig { starsReward = "" }).getGiftPackageReward());
        Assert.Equal(DateTime.Today, VipHelp.getToday());
    }
}
