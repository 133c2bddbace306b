/*
 * Starts the example scene and checks stamina, its HUD and buy panel, the level catalogue, level
 * results and the saved progress record, the map's level nodes and scrolling, what GameStart
 * registers, the payment dialog and the task card panel. Boot resets the environment, runs an
 * optional step that writes saved data, then builds the map and GameStart with the stamina HUD and
 * steps one frame. PhysicalSystem and ModelLevelCompleteManager keep their state in static
 * singletons. NewRun clears both after TestEnv.Fresh or TestEnv.Restart, so the next access reads
 * the saved data again, the way a new run of the game would.
 */
using System;
using System.Reflection;
using UnityEngine;

// 004: stamina, its HUD, the level catalogue, results and progress, the map's nodes and scrolling,
// and the game's start, on the scene the example builds.
public class Part004LevelTests
{
    // A new run of the game: the process-wide stamina and progress are read again.
    static void NewRun()
    {
        // Nulling the private singleton fields makes the next instance access build a new object
        // from the current saved data.
        foreach (Type type in new[] { typeof(PhysicalSystem), typeof(ModelLevelCompleteManager) })
            type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    // The scene the example builds, started: the map panel, the stamina HUD and the start.
    static MapScroller Boot(Action saved = null)
    {
        TestEnv.Fresh();
        NewRun();
        // Runs after the reset and before the scene is built, so the map reads the data written
        // here.
        saved?.Invoke();
        MapScroller map = new GameObject("Map").AddComponent<MapScroller>();
        GameStart start = new GameObject("GameStart").AddComponent<GameStart>();
        start.map = map;
        start.physical = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI_Physical"))).GetComponent<UI_Physical>();
        // One frame lets GameStart's startup code build the map and the HUD.
        Host.Step(0.02f);
        return map;
    }

    static ModelLevelManager M => ModelLevelManager.instance;
    static PhysicalSystem P => PhysicalSystem.instance;

    [Fact]
    public void StaminaIsSpentRecoveredBoughtAndReadBack()
    {
        Boot();
        Assert.Equal(100, M.getPhysicalNumber());
        Assert.Equal(100, M.getMaxPhysicalNumber());
        Assert.True(P.costPhysicalPoint(30));
        // Spending more than is held fails and leaves the 70 points untouched.
        Assert.False(P.costPhysicalPoint(1000));
        Assert.Equal(70, M.getPhysicalNumber());
        Assert.Equal(70, DataManager.getCount((int)ItemIDCustom.Physical));

        // 700 s later: the tick at 300 s and one more whole interval give 2 points, 200 s to the next.
        long saved = long.Parse(PlayerPrefs.GetString("Physical_LastChangeTime"));
        // The time is saved as a tick count in a string. Moving it back by 700 s of ticks makes
        // the restarted system count 2 points, with 200 s left, which shows as "3:20".
        PlayerPrefs.SetString("Physical_LastChangeTime", (saved - TimeSpan.FromSeconds(700).Ticks).ToString());
        TestEnv.Restart();
        NewRun();
        Assert.Equal(72, M.getPhysicalNumber());
        Assert.Equal("3:20", M.getRemainTimeForRecoverPhysicalString());
        Assert.Equal(200, M.getRemainTimeForRecoverPhysicalInt());

        Assert.True(M.buyPhysical(10));
        P.returnPhysicalForFailed(5);
        TestEnv.Restart();
        NewRun();
        // After the restart: 72 + 10 bought + 5 returned = 87.
        Assert.Equal(87, M.getPhysicalNumber());

        Assert.False(M.isPermanent());
        // A second permanent purchase fails, and so does buying stamina. Any cost then succeeds
        // without spending, so 87 remains after the restart.
        Assert.True(M.buyPermanent());
        Assert.False(M.buyPermanent());
        Assert.False(M.buyPhysical(10));
        Assert.True(P.costPhysicalPoint(1000));
        TestEnv.Restart();
        NewRun();
        Assert.True(M.isPermanent());
        Assert.Equal(87, M.getPhysicalNumber());
    }

    [Fact]
    public void StaminaHeldVipItemIsPermanent()
    {
        Boot();
        // Holding the VIP item also counts as permanent, so spending 500 succeeds and stamina
        // stays at 100.
        DataManager.setCount((int)ItemIDCustom.VIP, 1);
        Assert.True(M.isPermanent());
        Assert.True(P.costPhysicalPoint(500));
        Assert.Equal(100, M.getPhysicalNumber());
    }

    [Fact]
    public void StaminaHudCountsDownShowsPermanentAndOpensTheBuyPanel()
    {
        Boot();
        UI_Physical hud = UnityEngine.Object.FindObjectOfType<UI_Physical>();
        Assert.Equal("x100", hud.physicalPoint.text);
        Assert.Equal("", hud.remainTime.text);
        P.costPhysicalPoint(20);
        // The HUD refreshes once a second: at 0.5 s it still shows x100, at 1 s it shows x80. The
        // timer reads 5:00 or 4:59, depending on where the second boundary falls.
        Host.Step(0.5f);
        Assert.Equal("x100", hud.physicalPoint.text);
        Host.Step(0.5f);
        Assert.Equal("x80", hud.physicalPoint.text);
        Assert.Matches("^(5:00|4:59)$", hud.remainTime.text);

        Assert.Null(UnityEngine.Object.FindObjectOfType<UI_ModelLeveBuyPhysicalPanel>());
        hud.OnClickBuyPhysicalButton();
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UI_ModelLeveBuyPhysicalPanel>());

        // Once permanent, the HUD shows its permanent label and an empty timer.
        M.buyPermanent();
        Host.Step(1f);
        Assert.Equal("无限", hud.physicalPoint.text);
        Assert.Equal("", hud.remainTime.text);
        // The overwritten text survives the next second, so the HUD stops refreshing once the
        // stamina is permanent.
        hud.physicalPoint.text = "stopped";
        Host.Step(1f);
        Assert.Equal("stopped", hud.physicalPoint.text);
    }

    [Fact]
    public void BuyPanelSellsStaminaForWholePricesAndBillingUnpaidGrantsNothing()
    {
        Boot();
        UnityEngine.Object.FindObjectOfType<UI_Physical>().OnClickBuyPhysicalButton();
        UI_ModelLeveBuyPhysicalPanel panel = UnityEngine.Object.FindObjectOfType<UI_ModelLeveBuyPhysicalPanel>();
        // The panel sells 10 stamina for 2500 coins or 70 diamonds, and the pay button shows x10.
        Assert.Equal(("x10", "2500", "70", "x10"), (panel.m_labelNumber.text, panel.m_labelCoin.text, panel.m_labelDiamond.text, panel.m_payButton.label));
        // 2499 coins fall one short and billing answers unpaid; 70 diamonds pay once.
        P.costPhysicalPoint(50);
        DataManager.setCount(2, 2499);
        DataManager.setCount(1, 70);
        // With 2499 coins the coin purchase fails. The pay button then goes through billing, which
        // answers unpaid, so stamina and coins stay as they were.
        panel.OnClickCoin();
        panel.OnClickPay();
        Assert.Equal((50, 2499), (M.getPhysicalNumber(), DataManager.GetCoinCount()));
        // The first diamond click spends 70 and takes stamina from 50 to 60. The second finds 0
        // diamonds and changes nothing.
        panel.OnClickDiamond();
        panel.OnClickDiamond();
        Assert.Equal((60, 0), (M.getPhysicalNumber(), DataManager.GetDiamondCount()));
    }

    [Fact]
    public void CatalogueHoldsTheLevelRowsByNumber()
    {
        Boot();
        // Five levels with row ids 11001 to 11005. Level 6 has no row, and the current level
        // starts at 1.
        Assert.Equal(5, M.getLevelNumber());
        Assert.Equal(1, M.CurLevelID);
        Assert.Equal(11003, M.getModelLevelMessage(3).id);
        Assert.Null(M.getModelLevelMessage(6));
        M.CurLevelID = 3;
        Assert.Equal("第3关", M.getModelLevelMessage().name);
        Assert.True(M.IsNormalLevel);
        ModelLevelGameMessage game = M.getModelLevelGameMessage();
        // Level 3's star thresholds are 90, 60 and 45.
        Assert.Equal(new[] { 90, 60, 45 }, game.starConditions);
        Assert.Equal(1000, game.targetID);
        Assert.Equal(LevelType.平推距离, game.levelType);
    }

    [Fact]
    public void ResultGivesStarsGrantsNewStarRewardsAndRecordsProgress()
    {
        Boot();
        M.CurLevelID = 1;
        // The star count comes from the saved KaiJiaCurStar. The first 2 stars pay 300 coins,
        // raise the total to 2 and open level 2.
        UPlayerUtils.Save("KaiJiaCurStar", 2);
        GameOverMessage result = M.gameOverAndGetReward(1200, true);
        Assert.Equal(2, result.starNumber);
        Assert.Equal(0, result.bestStarNum);
        Assert.Equal(1, result.vipLevel);
        Assert.Empty(result.rewardItems);
        Assert.Equal(300, DataManager.getCount(2));
        Assert.Equal(2, M.getAllStarNumbers());
        Assert.Equal(2, M.getNextChanllegeLevel());

        // Only the star not held before pays out.
        UPlayerUtils.Save("KaiJiaCurStar", 3);
        // With a VIP level of 3 saved, only the third star is new. It pays 5 diamonds, the coins
        // stay at 300, and bestStarNum reports the 2 held before.
        DataManager.setCount((int)ItemIDCustom.VIP, 1);
        DataManager.setLevel((int)ItemIDCustom.VIP, 3);
        result = M.gameOverAndGetReward(1600, true);
        Assert.Equal(2, result.bestStarNum);
        Assert.Equal(3, result.vipLevel);
        Assert.Equal(300, DataManager.getCount(2));
        Assert.Equal(5, DataManager.getCount(1));
        Assert.Equal(3, M.getAllStarNumbers());

        // A failed run or a side level records nothing and opens nothing.
        M.CurLevelID = 2;
        UPlayerUtils.Save("KaiJiaCurStar", 1);
        // A run on a side level (last argument false) and a failed run both leave the total and
        // the next level unchanged.
        M.gameOverAndGetReward(60, true, false);
        M.gameOverAndGetReward(60, false);
        Assert.Equal(3, M.getAllStarNumbers());
        Assert.Equal(2, M.getNextChanllegeLevel());

        // On level 2, a result of 5 fails and 6 does not. The failure message carries target 5 and
        // game type 4.
        Assert.True(M.isChallegeFail(5));
        Assert.False(M.isChallegeFail(6));
        ChallengeFailedResultMessage failed = M.challengeFailed(5);
        Assert.Equal(5, failed.targetPoint);
        Assert.Equal(4, failed.gameType);
        // Level 3 is a time limit: less is better.
        M.CurLevelID = 3;
        // Against thresholds of 90, 60 and 45, a time of 91 fails. A time of 60 meets 90 and 60
        // but not 45, so it earns 2 stars.
        Assert.True(M.isChallegeFail(91));
        Assert.False(M.isChallegeFail(60));
        Assert.Equal(2, DataManagerLevel.getResultStarNum(M.getModelLevelMessage(), 60));
    }

    [Fact]
    public void ProgressRecordKeepsBestAndIsReadBack()
    {
        Boot();
        ModelLevelCompleteManager record = ModelLevelCompleteManager.instance;
        Assert.Equal(1, record.NextChallengeLevel());
        M.CurLevelID = 1;
        // Each level keeps its best stars and best score separately. Level 1 keeps 1200 and 2
        // stars over 900 and 1.
        record.UpdateMessage(1200, 2, false, true);
        record.UpdateMessage(900, 1, false, true);
        M.CurLevelID = 2;
        // Level 2 is played with the third flag set, where the lower score 40 wins. The later 55
        // raises the stars to 3 but keeps 40 as the score.
        record.UpdateMessage(70, 1, true, false);
        record.UpdateMessage(40, 1, true, false);
        record.UpdateMessage(55, 3, true, false);
        // Levels are separated by "#", each written as level, flag, stars, score. Levels never
        // played stay zero.
        Assert.Equal("1,1,2,1200#2,1,3,40#3,0,0,0#4,0,0,0#5,0,0,0", PlayerPrefs.GetString("complete_message"));
        // Only level 1's run passed true as the last argument, so the next level is 2. The total
        // is 2 + 3 = 5.
        Assert.Equal(2, record.NextChallengeLevel());
        Assert.Equal(5, record.GetAllStarNumber());

        DataManagerLevel.setLevelTo(4);
        TestEnv.Restart();
        NewRun();
        record = ModelLevelCompleteManager.instance;
        // Init reads the saved record into the new instance; the stars survive, and setLevelTo
        // moves the next level to 4.
        record.Init();
        Assert.Equal(2, record.GetStarNum(1));
        Assert.Equal(3, record.GetStarNum(2));
        Assert.Equal(4, record.NextChallengeLevel());
    }

    [Fact]
    public void MapNodesShowNumberLockLitStarsAndGuide()
    {
        // The map is built from this preset record: level 3 is open with 0 stars, and levels 4 and
        // 5 have no entry.
        MapScroller map = Boot(() => PlayerPrefs.SetString("complete_message", "1,1,3,900#2,1,1,50#3,1,0,0"));
        Func<int, Transform> node = i => map.transform.GetChild(i - 1);
        // Writes one character per star: "-" for hidden, "*" for the lit sprite and "o" for an
        // unlit star.
        Func<int, string> stars = i =>
        {
            string s = "";
            for (int k = 1; k <= 3; k++)
            {
                SpriteRenderer star = node(i).Find("Star" + k).GetComponent<SpriteRenderer>();
                s += !star.gameObject.activeSelf ? "-" : star.sprite.name == ConstType.LIANG_STAR ? "*" : "o";
            }
            return s;
        };
        Func<int, string> body = i => node(i).Find("Body").GetComponent<SkinnedMeshRenderer>().material.name;
        Assert.Equal(5, map.transform.childCount);
        Assert.Equal("4", node(4).Find("Number").GetComponent<TextMesh>().text);
        // An open level with 0 stars hides all three stars. Levels 4 and later are dark, and only
        // level 3, the first open level without stars, shows the guide.
        Assert.Equal(new[] { "***", "*oo", "---", "---" }, new[] { stars(1), stars(2), stars(3), stars(4) });
        Assert.Equal(new[] { "LevelBodyLight", "LevelBodyLight", "LevelBodyLight", "LevelBodyDark" }, new[] { body(1), body(2), body(3), body(4) });
        for (int i = 1; i <= 5; i++) Assert.Equal(i == 3, node(i).Find("Guide").gameObject.activeSelf);

        // Level 3 won: level 4 opens and takes the guide.
        M.CurLevelID = 3;
        // Level 3 is won with 2 stars, and nodes 4 and 3 are then bound again with fresh messages
        // before being checked.
        ModelLevelCompleteManager.instance.UpdateMessage(50, 2, true, true);
        LevelSymbolItem four = node(4).GetComponent<LevelSymbolItem>();
        four.bindMessage(new ModelLevelSimpleMessage(new ModelLevelMessage(M.getModelLevelMessage(4)), 0));
        node(3).GetComponent<LevelSymbolItem>().bindMessage(new ModelLevelSimpleMessage(new ModelLevelMessage(M.getModelLevelMessage(3)), 2));
        Assert.Equal("LevelBodyLight", body(4));
        Assert.True(node(4).Find("Guide").gameObject.activeSelf);
        Assert.False(node(3).Find("Guide").gameObject.activeSelf);
        Assert.Equal("**o", stars(3));
    }

    [Fact]
    public void MapFollowsDragsWithinItsLimitsAndScrolls()
    {
        MapScroller map = Boot();
        Transform panel = map.transform;
        BoxCollider box = map.GetComponent<BoxCollider>();
        // The drag collider is 720 by 1700, and the lowest scroll position is -200.
        Assert.Equal(new Vector3(720, 1700, 1), box.size);
        Assert.Equal(-200f, map.minY);
        Action<int> frames = n => { for (int i = 0; i < n; i++) Host.Step(0.02f); };

        // The first frame covers a tenth of the drag, reaching -10. Ten more frames reach -100.
        map.OnDrag(new Vector2(0, -100));
        frames(1);
        Assert.Equal(-10f, panel.localPosition.y, 3);
        frames(10);
        Assert.Equal(-100f, panel.localPosition.y, 3);
        // A drag past minY is pulled back to -200 after the press is released. A drag of +500
        // stops at 0.
        map.OnDrag(new Vector2(0, -300));
        map.SendMessage("OnPress", false);
        frames(10);
        Assert.Equal(-200f, panel.localPosition.y, 3);
        map.OnDrag(new Vector2(0, 500));
        frames(10);
        Assert.Equal(0f, panel.localPosition.y, 3);

        // ScrollTo also starts with a tenth of the way, reaching -15. It is only near -150 after
        // 100 frames, so the check uses one decimal place.
        map.ScrollTo(new Vector3(0, -150, 0));
        frames(1);
        Assert.Equal(-15f, panel.localPosition.y, 3);
        frames(100);
        Assert.Equal(-150f, panel.localPosition.y, 1);

        // While the drag is locked, the drag is ignored and Reset alone moves the panel to -60.
        map.LockDrag(true);
        map.OnDrag(new Vector2(0, 100));
        map.Reset(new Vector3(0, -60, 0));
        frames(10);
        Assert.Equal(-60f, panel.localPosition.y, 3);
    }

    [Fact]
    public void StartRegistersTheGameAndBuildsMapAndHudFromTheData()
    {
        MapScroller map = Boot();
        Assert.IsType<DataSuport>(UDataSupport.Instance);
        Assert.IsType<ModelLevelImpl>(ModelLevelUIController.ModelLevelImpl);
        // The drop box rate is passed through as an underscore-separated string.
        Assert.Equal("35_5_30_30_50", ModelLevelUIController.ModelLevelImpl.GetDropBoxRate());
        Assert.NotNull(M);
        Assert.Equal(5, map.transform.childCount);
        // The fifth node, level 5, sits at height 1200.
        Assert.Equal(new Vector3(0, 1200, 0), map.transform.GetChild(4).localPosition);
        Assert.True(UnityEngine.Object.FindObjectOfType<UI_Physical>().gameObject.activeSelf);
        // Ending the game with 4 moves the current level from 1 to 2.
        ModelLevelUIController.ModelLevelImpl.OnGameOver(4);
        Assert.Equal(2, M.CurLevelID);
    }

    [Fact]
    public void CurrencyShortfallOpensTheConfirmDialogWhoseOkPaysThroughBillingOnce()
    {
        Boot();
        // The platform is set before dealPay, and the test expects the confirm dialog path with a
        // 100-coin price.
        Application.platform = RuntimePlatform.WiiU;
        UDataWingsConfig wing = DataManagerWing.getDataByID(9001);
        // Three answers are tried: OK unpaid, close, and OK paid. Only OK with billing paid adds
        // the 100 coins; the wing itself is never granted, and each dialog closes after its
        // answer.
        foreach ((bool ok, bool paid) in new[] { (true, false), (false, false), (true, true) })
        {
            Assert.Null(UnityEngine.Object.FindObjectOfType<UIUniversalView>());
            wing.dealPay(UDealPayReason.Buy);
            UIUniversalView dialog = UnityEngine.Object.FindObjectOfType<UIUniversalView>();
            Assert.Contains("100 金币", dialog.m_labelInfo.text);
            UPay.AnswerPaid = paid;
            if (ok) dialog.OnClickOK(); else dialog.OnClose();
            Assert.Equal(paid ? 100 : 0, DataManager.GetCoinCount());
            Assert.Equal(0, wing.getCount());
        }
        Assert.Null(UnityEngine.Object.FindObjectOfType<UIUniversalView>());
    }

    [Fact]
    public void StartPutsTheTaskCardPanelHiddenAndShowOpensIt()
    {
        Boot();
        // The panel does not exist after start. Show creates it and fills the first card's text
        // from the task data.
        Assert.Null(UnityEngine.Object.FindObjectOfType<TaskCardsUI>());
        TaskCardsUI.Show();
        TaskCardsUI panel = UnityEngine.Object.FindObjectOfType<TaskCardsUI>();
        Assert.Equal("收集金币", panel.transform.Find("Task1/Info").GetComponent<UnityEngine.UI.Text>().text);
    }
}
