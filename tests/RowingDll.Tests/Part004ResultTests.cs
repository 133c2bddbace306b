/*
 * Drives the end-of-run result panel, its win and failure screens, the map's drop box and the
 * video player through scenes built in code, then checks what they show, store and log. Boot
 * clears two singletons and the run's stored values, builds GameStart and steps once so it
 * registers, then redirects the console so each test can search the log. Buttons reports which of
 * the failure screen's buttons are active, in a fixed order. Paid offers are driven through
 * UPay.AnswerPaid, which is reset in a finally block so one failing assert cannot leave later
 * tests paying.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Video;

// 004: the result panel and its win and failure screens, the map's drop box and the video player.
public class Part004ResultTests
{
    // What the scene's model loader would get: the "id/kind" the failure screen previews.
    public class ModelPreview : MonoBehaviour
    {
        /// <summary>
        /// Holds the last "id/kind" passed to Init, so a test can read which model the failure
        /// screen asked to preview.
        /// </summary>
        public string shown;
        void Init(string idKind) { shown = idKind; }
    }

    // The game started (GameStart registers ModelLevelImpl and the level manager), then a run
    // played with the given role, score and pickups.
    static StringWriter Boot(int role = 1001, float score = 0, int pickups = 0, int pickScore = 0, int pickCoin = 0)
    {
        // Nulls the private static _instance of both singletons so this boot makes new ones
        // instead of reusing a previous test's objects.
        foreach (Type type in new[] { typeof(PhysicalSystem), typeof(ModelLevelCompleteManager) })
            type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameStart start = new GameObject("GameStart").AddComponent<GameStart>();
        start.map = new GameObject("Map").AddComponent<MapScroller>();
        start.physical = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI_Physical"))).GetComponent<UI_Physical>();
        // One 0.02 s step lets GameStart's startup run, which registers the level objects that
        // later calls such as ModelLevelManager.instance rely on.
        Host.Step(0.02f);
        // Reads the private static value table of UGameDataManager and clears it, so role and
        // pickup values from an earlier test cannot leak into this run.
        var run = (Dictionary<string, int>)typeof(UGameDataManager).GetField("s_values", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        run.Clear();
        run[GameData.Role_Id] = role;
        run[GameData.PickUp_Id] = pickups;
        DataManager.setDataCurrent(UDataType.role, role);
        DynamicData.RunScore = score;
        DynamicData.RunDistance = 800;
        DynamicData.RunTime = 61.5f;
        GameData.curGamePickScore = pickScore;
        GameData.curGamePickCoin = pickCoin;
        // Console output is redirected and never restored; each test searches this writer for the
        // "game over" lines the panel logs.
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    /// <summary>
    /// Owning means a count of 1 plus a level; the failure screen's offer looks at both ownership
    /// and level.
    /// </summary>
    static void Own(int id, int level)
    {
        DataManager.setCount(id, 1);
        DataManager.setLevel(id, level);
    }

    static UIGameResult Panel => UIGameResult.Instance;
    static TaskFailUI Fail => Panel.failUI;
    /// <summary>
    /// Checks each button in a fixed order, so Menu and Buy active gives "Menu Buy". A missing
    /// child makes Find return null and the check throw.
    /// </summary>
    static string Buttons()
    {
        string s = "";
        foreach (string b in new[] { "Menu", "Restart", "Buy", "OneKeyUpGrade", "OneKeyEvelution", "MaxLevel" })
            if (Fail.transform.Find(b).gameObject.activeSelf) s += b + " ";
        return s.Trim();
    }

    [Fact]
    public void WinScreenScoresWithBuffsKeepsHighScoreShowsUnlockAndLeaves()
    {
        TestEnv.Fresh();
        StringWriter log = Boot(1001, 1234, 150, 234, 50);
        UPlayerUtils.Save("熊大19102", 3);
        DataManager.setCount(2, 30);
        // The reward object from the level manager goes to Show together with the win flag true,
        // which picks the success screen.
        UIGameResult.Show(ModelLevelManager.instance.gameOverAndGetReward(1200, true), true);
        TaskSuccessUI win = Panel.successUI;
        Assert.True(win.gameObject.activeInHierarchy);
        Assert.False(Fail.gameObject.activeSelf);
        // Score buff 19101 at level 1+1 is 5%, coin buff 19102 at level 3 is 20%.
        Assert.Equal("1050", win.gradeText.GetComponent<UnityEngine.UI.Text>().text);
        // The 120 coins shown are exactly what the count gains: 30 set before plus 120 gives the
        // 150 checked next.
        Assert.Equal("120", win.coinText.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(150, DataManager.getCount(2));
        Assert.True(win.newRecord.activeSelf);
        // The stored best is the buffed grade 1050, not the raw run score 1234 that appears in the
        // log.
        Assert.Equal(1050, PlayerPrefs.GetInt("HIGHSCORE"));
        // The log keeps raw values: RunTime 61.5 appears as time=61.
        Assert.Contains("game over win=True resurrections=0 distance=800 score=1234 time=61 pickups=150", log.ToString());
        Transform model = win.roleTrans.GetChild(0);
        Assert.Equal("Player_2_UI(Clone)", model.name);
        // Layer 5 is Unity's built-in UI layer, so the role model is drawn with the panel.
        Assert.Equal(5, model.gameObject.layer);
        Assert.NotNull(model.GetComponent<Animator>());

        // 150 coins against 201's cost of 100: the bar fills, the tip shows, the icon is level 1's.
        Host.Step(1f);
        Assert.Equal(1f, win.itemSlider.value);
        Assert.True(win.smallTipText.activeSelf);
        Assert.Equal("fit_201_1", win.itemImg.sprite.name);

        win.OnJumpToUnLockBtnClick();
        Assert.False(Panel.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsNeedPlayBgm"));
        Assert.Contains("game over: 5 scene 1", log.ToString());

        // A lower score is no record and keeps the best.
        DynamicData.RunScore = 900;
        // Reopening with a null reward still builds the screen from the run's data.
        UIGameResult.Show(null, true);
        win = Panel.successUI;
        Host.Step(0.02f);
        // Reopening must replace the role model, not add a second one under roleTrans.
        Assert.Equal(1, win.roleTrans.childCount);
        Assert.False(win.newRecord.activeSelf);
        Assert.Equal(1050, PlayerPrefs.GetInt("HIGHSCORE"));
        // Restart and next level log different codes and level numbers, which is how these checks
        // tell the two buttons apart.
        win.OnRestartBtnClick();
        Assert.Contains("game over: 0 scene 2 level 2", log.ToString());
        UIGameResult.Show(null, true);
        Panel.successUI.OnNextLevelBtnClick();
        Assert.Contains("game over: 4 scene 2 level 3", log.ToString());
        Assert.False(Panel.gameObject.activeSelf);
    }

    [Fact]
    public void FailScreenOffersTheUnownedItemWhichStaysUnpaidAndLeaves()
    {
        TestEnv.Fresh();
        StringWriter log = Boot(1001, 777);
        Own(1001, 10); Own(18001, 5); Own(8001, 5); Own(4003, 10);
        DataManager.setDataCurrent(UDataType.pet, 18001);
        DataManager.setDataCurrent(UDataType.mount, 8001);
        DataManager.setCount(1, 42);
        // A stored value of 2 lights the first two of the three star objects, as the next assert
        // checks.
        UPlayerUtils.Save("KaiJiaCurStar", 2);
        // The component goes onto the prefab asset in Resources before Show instantiates it, so
        // the spawned failure screen carries a ModelPreview.
        Resources.Load<GameObject>("UIGameResult").transform.Find("TaskFailUI/Model").gameObject.AddComponent<ModelPreview>();
        UIGameResult.Show(ModelLevelManager.instance.challengeFailed(10), false);

        Assert.True(Fail.gameObject.activeInHierarchy);
        Assert.False(Panel.successUI.gameObject.activeSelf);
        Assert.Equal(new[] { true, true, false }, Fail.starObjLst.ConvertAll(s => s.activeSelf).ToArray());
        Assert.Equal("777", Fail.gradeText.text);
        Assert.Equal("42", Fail.dimonCountText.text);
        Assert.Contains("game over win=False", log.ToString());
        // Only the role's wing 9001 is not owned: it is offered for sale and previewed.
        Assert.Equal("Menu Buy", Buttons());
        Assert.Equal("购 买", Fail.buyPushPayButtonConfig.label);
        Assert.Equal(9001, Fail.buyPushPayButtonConfig.payItem.itemId);
        Assert.Equal("9001/Wing", Fail.modelParent.GetComponent<ModelPreview>().shown);
        Assert.Equal(Fail.pushStringLst[0], Fail.pushText.text);

        // Billing answers unpaid by default, so the wing stays unowned and the same offer stays
        // up.
        Fail.OnBuyBtnClick();
        Assert.False(DataManager.isGet(DataManagerWing.getDataByID(9001)));
        Assert.Equal("Menu Buy", Buttons());

        Fail.OnRestartBtnClick();
        Assert.False(Panel.gameObject.activeSelf);
        Assert.Contains("game over: 0 scene 2", log.ToString());
        // Restart closed the panel; Show opens it again so the Menu button can be tested.
        UIGameResult.Show(null, false);
        Fail.OnMenuBtnClick();
        Assert.False(Panel.gameObject.activeSelf);
        Assert.Contains("MenuBtn", log.ToString());
    }

    [Fact]
    public void ResultPanelOpensTheRunsEndOnWinOrFailScreen()
    {
        TestEnv.Fresh();
        Boot(1002, 100);
        // No panel exists before the first Show; Show creates it, and the later Show reuses the
        // same instance.
        Assert.Null(UnityEngine.Object.FindObjectOfType<UIGameResult>());
        UIGameResult.Show(null, false);
        Assert.Equal(5, Panel.gameObject.layer);
        Assert.True(Fail.gameObject.activeInHierarchy);
        UIGameResult.Show(null, true);
        Assert.Same(Panel, UnityEngine.Object.FindObjectOfType<UIGameResult>());
        Assert.False(Fail.gameObject.activeSelf);
        Assert.True(Panel.successUI.gameObject.activeInHierarchy);
        // Role 1002 maps to the Player_3_UI model, where role 1001 gave Player_2_UI.
        Assert.Equal("Player_3_UI(Clone)", Panel.successUI.roleTrans.GetChild(0).name);
        Panel.successUI.OnNextLevelBtnClick();
        UIGameResult.Show(null, false);
        Assert.True(Fail.gameObject.activeInHierarchy);
        Assert.False(Panel.successUI.gameObject.activeSelf);
    }

    // The offer's order: a stored push, else an unowned item, else one-key max level, else evolution;
    // each pay button reaches billing, and only a paid answer moves the offer on.
    [Fact]
    public void FailOfferFallsBackToOneKeyThenEvolutionAndMovesOnOnlyWhenPaid()
    {
        TestEnv.Fresh();
        Boot();
        // All items are owned and only the role sits below its max of 10, so the one-key upgrade
        // is what gets offered.
        Own(1001, 5); Own(18001, 5); Own(8001, 5); Own(9001, 5); Own(4003, 10);
        DataManager.setDataCurrent(UDataType.pet, 18001);
        DataManager.setDataCurrent(UDataType.mount, 8001);
        UIGameResult.Show(null, false);
        // Only the role is below its max level: a free one-key max level, through billing.
        Assert.Equal("Menu OneKeyUpGrade", Buttons());
        Assert.Equal("一键满级", Fail.oneKeyPushPayButtonConfig.label);
        // An unpaid answer leaves the role at level 5.
        Fail.OnOneKeyUpGradeBtnClick();
        Assert.Equal(5, DataManager.getLevel(1001));
        Assert.Equal("Menu OneKeyUpGrade", Buttons());
        // AnswerPaid is restored in finally so an exception cannot leave billing paying for later
        // tests.
        UPay.AnswerPaid = true;
        try { Fail.OnOneKeyUpGradeBtnClick(); } finally { UPay.AnswerPaid = false; }
        Assert.Equal(10, DataManager.getLevel(1001));
        // With the role at 10 nothing is left to upgrade, so MaxLevel replaces the offer button.
        Assert.Equal("Menu MaxLevel", Buttons());

        // Everything at max: the pet's next stage is offered as an evolution.
        TestEnv.Fresh();
        Boot();
        Own(1001, 10); Own(18001, 5); Own(8001, 5); Own(9001, 5); Own(4003, 10);
        DataManager.setDataCurrent(UDataType.pet, 18001);
        DataManager.setDataCurrent(UDataType.mount, 8001);
        Resources.Load<GameObject>("UIGameResult").transform.Find("TaskFailUI/Model").gameObject.AddComponent<ModelPreview>();
        UIGameResult.Show(null, false);
        Assert.Equal("Menu OneKeyEvelution", Buttons());
        Assert.Equal(18002, Fail.oneKeyEvelutionBtnPayButtonConfig.payItem.itemId);
        Assert.Equal("18002/pet", Fail.modelParent.GetComponent<ModelPreview>().shown);
        Fail.OnOneKeyEvelutionBtnClick();
        Assert.False(DataManager.isGet(DataManagerPetConfig.getDataByID(18002)));
        UPay.AnswerPaid = true;
        try
        {
            // The paid evolution grants pet 18002 below its max, so the offer falls back to
            // one-key upgrade, which a second paid click completes at level 5.
            Fail.OnOneKeyEvelutionBtnClick();
            Assert.Equal("Menu OneKeyUpGrade", Buttons());
            Fail.OnOneKeyUpGradeBtnClick();
        }
        finally { UPay.AnswerPaid = false; }
        Assert.True(DataManager.isGet(DataManagerPetConfig.getDataByID(18002)));
        Assert.Equal(5, DataManager.getLevel(18002));
        Assert.Equal("Menu MaxLevel", Buttons());

        // A stored pet push wins over the unowned wing.
        TestEnv.Fresh();
        Boot();
        Own(1001, 10); Own(18001, 2); Own(8001, 5); Own(4003, 10);
        DataManager.setDataCurrent(UDataType.pet, 18001);
        DataManager.setDataCurrent(UDataType.mount, 8001);
        // A stored push of id 18001 with type "2" outranks the unowned wing 9001, so Buy targets
        // the pet.
        UPlayerUtils.Save("KaiJiaGamePushId", 18001);
        UPlayerUtils.Save("KaiJiaGamePushType", "2");
        UIGameResult.Show(null, false);
        Assert.Equal("Menu Buy", Buttons());
        Assert.Equal(18001, Fail.buyPushPayButtonConfig.payItem.itemId);
    }

    [Fact]
    public void DropBoxShowsOnSecondAndThirdEntryThenAtTheRatesShowChance()
    {
        TestEnv.Fresh();
        Boot();
        DropBoxController drop = new GameObject("DropBox").AddComponent<DropBoxController>();
        drop.box = new GameObject("Box");
        drop.box.transform.SetParent(drop.transform);
        // Hide first so every TryDrop check starts with the box inactive.
        drop.Hide();
        drop.TryDrop(1, true);
        Assert.False(drop.box.activeSelf);
        // The second entry shows the box even with false, and the third shows it again after a
        // Hide.
        drop.TryDrop(2, false);
        Assert.True(drop.box.activeSelf);
        drop.Hide();
        Assert.False(drop.box.activeSelf);
        drop.TryDrop(3, true);
        Assert.True(drop.box.activeSelf);

        // Later entries roll 0..99 against the show rate 50 from "35_5_30_30_50".
        int shown = 0;
        for (int seed = 0; seed < 200; seed++)
        {
            drop.Hide();
            // Seeding, drawing the expected roll, then seeding again makes TryDrop draw that same
            // first number. For example, a roll of 73 is at least 50, so the box must show.
            UnityEngine.Random.InitState(seed);
            bool expect = UnityEngine.Random.Range(0, 100) >= 50;
            UnityEngine.Random.InitState(seed);
            drop.TryDrop(4 + seed, true);
            Assert.Equal(expect, drop.box.activeSelf);
            if (expect) shown++;
        }
        // A bound of 1..199 needs both outcomes among the 200 seeds, so both sides of the rate
        // check are exercised.
        Assert.InRange(shown, 1, 199);
    }

    [Fact]
    public void VideoCallsBackOnceAtItsEndOrOnError()
    {
        TestEnv.Fresh();
        GameObject go = new GameObject("Video");
        VideoPlayer player = go.AddComponent<VideoPlayer>();
        go.AddComponent<AudioSource>();
        VideoControl video = go.AddComponent<VideoControl>();
        int ends = 0;
        // The clip is loaded from Resources by this path, and its audio is routed to the
        // AudioSource added above.
        video.Play("Video/opening", () => ends++);
        Assert.Equal("opening", player.clip.name);
        Assert.Equal(VideoAudioOutputMode.AudioSource, player.audioOutputMode);
        // With a length of 2 s, one 1 s step is not the end and the second step reaches it.
        player.clip.length = 2;
        Host.Step(1f);
        Assert.Equal(0, ends);
        Host.Step(1f);
        Assert.Equal(1, ends);

        // Played again on the same object: one callback per end, and an error ends it too.
        int second = 0;
        video.Play("Video/opening", () => second++);
        Host.Step(2f);
        Assert.Equal(1, second);
        // Clearing the clip mid-play takes the error path, which also calls back once; the first
        // callback is not called again.
        video.Play("Video/opening", () => second++);
        player.clip = null;
        Host.Step(0.1f);
        Assert.Equal(2, second);
        Assert.Equal(1, ends);
    }
}
