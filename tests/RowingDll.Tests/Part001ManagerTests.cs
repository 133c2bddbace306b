/*
 * Checks the static per-table data managers against the table rows in Resources/Data. The tests
 * cover lookups by id, the first id and group counts, chains of next and previous rows, per-level
 * values, and state saved through DataManager or UPlayerUtils. xUnit builds a new instance for
 * each fact, so the constructor's TestEnv.Fresh gives every test empty saved counts and levels.
 * Two tests reach private static fields by reflection to reset a manager's cached state, and one
 * of them restores it in a finally block. Ids turns rows into their ids in enumeration order, so
 * the assertions also check the order in which the managers return rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// Issue 3: the per-table managers' jobs, on the tables in Resources/Data.
public class Part001ManagerTests
{
    public Part001ManagerTests()
    {
        // Runs once per fact, because xUnit constructs the class anew for each test, so counts and
        // levels saved in one test are gone in the next.
        TestEnv.Fresh();
    }

    /// <summary>
    /// Keeps the order in which the rows are enumerated, so comparing with an array also pins the
    /// order in which a manager returns them.
    /// </summary>
    static List<int> Ids<T>(IEnumerable<T> rows) where T : UDataBase
    {
        List<int> ids = new List<int>();
        foreach (T row in rows) ids.Add(row.id);
        return ids;
    }

    [Fact]
    public void RoleBuffsStartAtTheOriginLevelRiseAndCap()
    {
        UDataRole role = DataManagerRole.getDataByID(1001);
        UDataRoleBuffConfig bonus = DataManagerRole.GetRoleBuffDataById(19101);
        // Before any upgrade, role 1001 reads level 2 for buff 19101 and level 1 for buff 19103,
        // and an id outside its buff list reads -1.
        Assert.Equal(2, role.GetBuffLevel(19101));
        Assert.Equal(1, role.GetBuffLevel(19103));
        Assert.Equal(-1, role.GetBuffLevel(19999));
        // Five upgrades take GetBuffLevelWithoutOrigin to 6, while GetBuffLevel stays at 5, which
        // is where the test expects the reported level to stop.
        for (int i = 0; i < 5; i++) role.AddBuffLevel(19101);
        Assert.Equal(6, role.GetBuffLevelWithoutOrigin(19101));
        Assert.Equal(5, role.GetBuffLevel(19101));
        // Upgrade levels belong to one role: role 1002 still reads level 1 for the same buff after
        // role 1001 was raised.
        Assert.Equal(1, DataManagerRole.getDataByID(1002).GetBuffLevel(19101));
        // As TaskSuccessUI reads a role's bonus.
        Assert.Equal(20, DataManagerRole.GetBuffByLevel(DataManagerRole.GetRoleBuffDataById(19101), DataManagerRole.GetBuffLevel(role, 19101)));
        int cost;
        // The returned entry is the one with id 2 for level 2, and its price comes back through
        // the out parameter: 200 here, and 10 for buff 19103 at level 1.
        Assert.Equal(2, bonus.GetUpgradeCost(2, out cost).id);
        Assert.Equal(200, cost);
        Assert.Equal(1, DataManagerRole.GetRoleBuffDataById(19103).GetUpgradeCost(1, out cost).id);
        Assert.Equal(10, cost);
        // 4001 is an equip id in the next tests, so the buff lookup finds no row for it.
        Assert.Null(DataManagerRole.GetRoleBuffDataById(4001));
    }

    [Fact]
    public void ARoleHasItsEquipsWingAndMountAndMovesUpItsEquips()
    {
        UDataRole role = DataManagerRole.getDataByID(1001);
        Assert.Equal(new[] { 4001, 4002, 4003 }, Ids(role.getEquips()));
        // The manager hands back the same row object every time, so Same holds, and the wing links
        // back to the very role it came from.
        Assert.Same(DataManagerWing.getDataByID(9001), role.getWing());
        Assert.Same(role, role.getWing().getRole());
        Assert.Same(DataManagerMount.getDataByID(8001), role.getMount());
        Assert.Equal(9002, DataManagerRole.getDataByID(1002).getWing().id);
        // As TaskFailUI picks what to offer when nothing is owned.
        Assert.False(DataManager.isGet(role.getWing()));
        // With nothing owned there is no current equip, its index is -1, and the next one to get
        // is the first in the role's list.
        Assert.Null(role.getEquipCurrent());
        Assert.Equal(-1, role.getEquipCurrentIndex());
        Assert.Equal(4001, role.getEquipmentNext().id);
        // Each count set to 1 moves "current" one place along the list and "next" to the following
        // id, until the last is owned and next is null.
        DataManager.setCount(4001, 1);
        Assert.Equal(4001, role.getEquipCurrent().id);
        Assert.Equal(4002, role.getEquipmentNext().id);
        DataManager.setCount(4002, 1);
        // The index counts from zero: 4002 is the second equip, so it reads 1.
        Assert.Equal(1, role.getEquipCurrentIndex());
        Assert.Equal(4003, role.getEquipmentNext().id);
        DataManager.setCount(4003, 1);
        Assert.Null(role.getEquipmentNext());
        // HP comes from the physical level of fitness item 301.
        Assert.Equal(3, role.getHPByLevel(1));
        // Raising item 301 from its starting level to level 2 raises the HP read at role level 1
        // from 3 to 4.
        DataManager.setLevel(301, 2);
        Assert.Equal(4, role.getHPByLevel(1));
    }

    [Fact]
    public void EquipChainsFollowEachRolesEquipmentList()
    {
        UDataEquip first = DataManagerEquip.getDataByID(4001), mid = DataManagerEquip.getDataByID(4002);
        UDataEquip last = DataManagerEquip.getDataByID(4003), other = DataManagerEquip.getDataByID(4004);
        // getCount reports 2 although ids 4001 to 4004 all resolve, just as the pet and building
        // tables below count 2.
        Assert.Equal(4001, DataManagerEquip.getIDStart());
        Assert.Equal(2, DataManagerEquip.getCount());
        Assert.Same(DataManagerRole.getDataByID(1001), mid.getRole());
        Assert.Equal(1, mid.getEquipIndex());
        // getEquipByIndex counts from zero over the role's list: index 2 is the third equip, 4003,
        // and index 3 is past the end, so it gives null.
        Assert.Same(last, first.getEquipByIndex(2));
        Assert.Null(first.getEquipByIndex(3));
        // Next and previous do not follow the order of the ids: 4002 leads to 4004, 4004 leads
        // back to 4001, and 4004 going forward and 4003 going back both end in null.
        Assert.Same(other, mid.getEquipNext());
        Assert.Null(other.getEquipNext());
        Assert.Same(first, other.getEquipPre());
        Assert.Null(last.getEquipPre());
        // Any equip in the chain answers for the whole list. With nothing owned, both "to buy" and
        // "current" resolve to the first equip, even when asked from 4003.
        Assert.Same(first, last.getEquipForBuy());
        Assert.Same(first, last.getEquipCurrent());
        DataManager.setCount(4001, 1);
        DataManager.setCount(4002, 1);
        // After 4001 and 4002 are owned, the one to buy moves on to 4003 and the current one
        // becomes 4002.
        Assert.Same(last, first.getEquipForBuy());
        Assert.Same(mid, first.getEquipCurrent());
        // Values at level 3 are read from the row's per-level data. HP is compared as a whole
        // number, attack and defense as floats.
        Assert.Equal(120, first.getHPByLevel(3));
        Assert.Equal(13f, first.getAttackByLevel(3));
        Assert.Equal(6f, first.getDefenseByLevel(3));
    }

    [Fact]
    public void WingStatsAreSavedPerWingAndGiveTheirLevels()
    {
        UDataWingsConfig wing = DataManagerWing.getDataByID(9001);
        // Starting values from the rows of wing 9001: attack 10, defense 8, HP 100.
        Assert.Equal(new[] { 10, 8, 100 }, new[] { wing.getAttack(), wing.getDefense(), wing.getHP() });
        wing.addAttack(15);
        wing.setDefense(16);
        wing.addHP(40);
        TestEnv.Restart();
        // Adding 15 and 40 and setting 16 give 25, 16 and 140. These values are still read after
        // TestEnv.Restart, so they are saved per wing and not only held in the row object.
        Assert.Equal(new[] { 25, 16, 140 }, new[] { wing.getAttack(), wing.getDefense(), wing.getHP() });
        // The levels are worked out from the saved values: attack 25 gives level 3, defense 16
        // gives 2 and HP 140 gives 2.
        Assert.Equal(3, wing.getProperty(DataManagerWing.TypeProperty.AttackLevel));
        Assert.Equal(2, wing.getProperty(DataManagerWing.TypeProperty.DefenseLevel));
        Assert.Equal(2, wing.getProperty(DataManagerWing.TypeProperty.HPLevel));
        Assert.Equal(12, DataManagerWing.getDataByID(9002).getAttack());
        // The test expects adding to a level type directly to throw; levels only follow from the
        // stored stats.
        Assert.ThrowsAny<Exception>(() => wing.addProperty(DataManagerWing.TypeProperty.AttackLevel, 1));
        // The description comes back as an array of its parts, in table order.
        Assert.Equal(new[] { "轻盈", "飞翔" }, wing.getDescription());
        Assert.Equal(9001, DataManagerWing.getIDStart());
        Assert.Equal(2, DataManagerWing.getCount());
    }

    [Fact]
    public void MountPropertiesRiseToTheirMaximum()
    {
        UDataMountConfig boat = DataManagerMount.getDataByID(8002);
        // Owning mount 8001 leaves 8002 as the only mount the not-owned filter returns.
        DataManager.setCount(8001, 1);
        // As TaskFailUI picks a mount to offer: the ones not owned.
        Assert.Equal(new[] { 8002 }, Ids(DataManagerMount.getDataByCondition(m => !DataManager.isGet(m))));
        // For this boat the HP level stops at 6, the same cap the quick upgrade reaches below.
        Assert.Equal(6, DataManagerMount.GetPropertyMaxValue(boat, DataManagerMount.TypeProperty.MountHPLevel));
        // Levels start at 0 here: adding 2 reads back as 2, and adding 6 to defense brings it
        // straight to the cap.
        boat.addProperty(DataManagerMount.TypeProperty.MountAttackLevel, 2);
        boat.addProperty(DataManagerMount.TypeProperty.MountDefenseLevel, 6);
        Assert.Equal(2, boat.getProperty(DataManagerMount.TypeProperty.MountAttackLevel));
        // Defense is at its cap but attack is not, so the check over all properties fails.
        Assert.False(DataManagerMount.IsMaxLevelMountAll(boat));
        // A paid one-key upgrade takes every property to its maximum, whatever it had.
        new DataSuport();
        // While AnswerPaid is true, billing reports success. It is reset right after the call, so
        // later pay requests in this environment answer unpaid.
        UPay.AnswerPaid = true;
        boat.dealPay(UDealPayReason.QuickUpgrade, ok => { });
        UPay.AnswerPaid = false;
        // The callback ignores its result, and the properties are read right after dealPay
        // returns, so the upgrade has already been applied by then.
        Assert.Equal(6, boat.getProperty(DataManagerMount.TypeProperty.MountAttackLevel));
        Assert.Equal(6, boat.getProperty(DataManagerMount.TypeProperty.MountDefenseLevel));
        Assert.True(DataManagerMount.IsMaxLevelMountAll(boat));
        Assert.False(DataManagerMount.IsMaxLevelMountAll(DataManagerMount.getDataByID(8001)));
    }

    [Fact]
    public void PetEvolutionsComeInGroupsOfThree()
    {
        UDataPetConfig puppy = DataManagerPetConfig.getDataByID(18001), dog = DataManagerPetConfig.getDataByID(18002);
        UDataPetConfig king = DataManagerPetConfig.getDataByID(18003), kitten = DataManagerPetConfig.getDataByID(18004);
        // Six pet rows form 2 groups of three stages: 18001 to 18003 and 18004 to 18006.
        Assert.Equal(2, DataManagerPetConfig.getCount());
        Assert.Equal(18001, DataManagerPetConfig.getIDStart());
        // getPetByEvolution counts stages from 1 within a row's own group, from any member: 3
        // gives 18003, 1 gives 18001, and 0 or 4 give null.
        Assert.Same(king, puppy.getPetByEvolution(3));
        Assert.Same(puppy, king.getPetByEvolution(1));
        Assert.Null(puppy.getPetByEvolution(0));
        Assert.Null(puppy.getPetByEvolution(4));
        // With no stage owned, the current pet of a group is its first stage. Owning 18002 makes
        // it the current pet.
        Assert.Same(puppy, king.getPetCurrent());
        DataManager.setCount(18002, 1);
        Assert.Same(dog, puppy.getPetCurrent());
        // Next and previous move between groups, not between stages: 18002 leads to 18004 and
        // back, and there is nothing before the first group or after the last.
        Assert.Same(kitten, dog.getPetNext());
        Assert.Null(kitten.getPetNext());
        Assert.Same(dog, kitten.getPetPre());
        Assert.Null(puppy.getPetPre());
        // As TaskFailUI picks a pet to offer: the current stage of each group not owned yet.
        Assert.Equal(new[] { 18004 }, Ids(DataManagerPetConfig.getDataByCondition(p => !DataManager.isGet(p) && p.id == DataManagerPetConfig.getPetCurrent(p).id)));
        Assert.Equal(35, puppy.getAttackByLevel(4));
        Assert.Equal(16, puppy.getDefenseByLevel(4));
    }

    [Fact]
    public void APetTableThatIsNotInThreesLeavesAShortLastGroupThatScansPass()
    {
        // A seventh row: the last group holds it alone, its other slots stay empty.
        FieldInfo tables = typeof(UTools.UDataManager).GetField("s_tables", BindingFlags.NonPublic | BindingFlags.Static);
        // Names the manager's private cached group list. Clearing it makes the next call rebuild
        // the groups from the raw rows.
        FieldInfo cache = typeof(DataManagerPetConfig).GetField("list", BindingFlags.NonPublic | BindingFlags.Static);
        // Called only for its side effect of loading the table, so the s_tables dictionary already
        // holds the pet rows when it is read next.
        DataManagerPetConfig.getCount();
        List<UDataBase> rows = ((Dictionary<Type, List<UDataBase>>)tables.GetValue(null))[typeof(UDataPetConfig)];
        UDataPetConfig fish = new UDataPetConfig { id = 18007, evolution = 1 };
        rows.Add(fish);
        // Without this reset, the cached groups would not contain the added row.
        cache.SetValue(null, null);
        try
        {
            // Seven rows make three groups: 3 + 3 + 1.
            Assert.Equal(3, DataManagerPetConfig.getCount());
            Assert.Same(fish, DataManagerPetConfig.getDataByID(18007));
            Assert.Null(DataManagerPetConfig.getDataByID(18099));
            Assert.Same(fish, fish.getPetCurrent());
            // The short group has no second stage, so that slot gives null instead of throwing.
            Assert.Null(fish.getPetByEvolution(2));
            // The scan passes the empty slots of the last group without failing, and it finds both
            // first stages after 18001.
            Assert.Equal(new[] { 18004, 18007 }, Ids(DataManagerPetConfig.getDataByCondition(p => p.evolution == 1 && p.id > 18001)));
        }
        finally
        {
            // The tables and the cache are static and outlive this test, so the row is removed and
            // the cache cleared again. Later tests then rebuild from the original six rows.
            rows.Remove(fish);
            cache.SetValue(null, null);
        }
    }

    [Fact]
    public void PetEggsTakePiecesHatchAndGrowByLevel()
    {
        UDatasimulatePetConfig egg = DataManagerPet.getDataByID(18050), dragon = DataManagerPet.getDataByID(18051);
        Assert.Equal(18050, DataManagerPet.getIDStart());
        Assert.Equal(2, DataManagerPet.getCount());
        // Nothing is owned yet, so the egg has no pieces.
        Assert.False(egg.isGetPieces());
        // Pieces are stored under the pet id followed by "piece". Ten saved pieces are enough for
        // the egg's check; the dragon, with none saved, still reads false.
        UPlayerUtils.Save("18050piece", 10);
        Assert.Equal(10, egg.getCurrentPieceCount());
        Assert.True(egg.isGetPieces());
        Assert.False(dragon.isGetPieces());
        Assert.False(egg.isBorning());
        // Adding an enum to a string puts in the enum member's name, so each hatching state gets
        // its own saved key per pet.
        UPlayerUtils.Save("18050" + PetCondition.孵化中, 1);
        Assert.True(egg.isBorning());
        Assert.False(egg.isFinishBorn());
        UPlayerUtils.Save("18050" + PetCondition.已孵化, 1);
        Assert.True(egg.isFinishBorn());
        Assert.Same(dragon, egg.getPetNext());
        Assert.Null(dragon.getPetNext());
        Assert.Same(egg, dragon.getPetPre());
        Assert.Null(egg.getPetPre());
        // Three per-level values at level 4, each read from its own list in the row.
        Assert.Equal(new[] { 16, 8, 8 }, new[] { egg.getAbilityByLevel(4), egg.getcoinsBuffByLevel(4), egg.getbounsBuffByLevel(4) });
    }

    [Fact]
    public void BuildingsComeInGroupsOfThreeTiers()
    {
        UDatabuildConfig hut = DataManagerBuild.getDataByID(12001), house = DataManagerBuild.getDataByID(12002);
        UDatabuildConfig villa = DataManagerBuild.getDataByID(12003), tower = DataManagerBuild.getDataByID(12004);
        // Building rows also count as groups of three: 2 groups for ids 12001 to 12006.
        Assert.Equal(2, DataManagerBuild.getCount());
        Assert.Equal(12001, DataManagerBuild.getIDStart());
        // Asking any tier for its group's config returns all three tiers of that group, in order.
        Assert.Equal(new[] { 12004, 12005, 12006 }, Ids(tower.GetDataBuildConfigCurrent().builds));
        // Unlike the zero-based equip index, GetDataByIndex here counts from 1 within the group: 2
        // gives the second tier, 3 the third, and 4 is past the end.
        Assert.Same(house, villa.GetDataByIndex(2));
        Assert.Equal(12006, tower.GetDataByIndex(3).id);
        Assert.Null(hut.GetDataByIndex(4));
        // With no tier owned, the current building is the first tier. Owning 12002 makes it
        // current, and the second group, with nothing owned, answers with its own first tier
        // 12004.
        Assert.Same(hut, villa.getBuildCurrent());
        DataManager.setCount(12002, 1);
        Assert.Same(house, villa.getBuildCurrent());
        Assert.Same(tower, tower.getBuildCurrent());
        // The production time at level 3 of the first tier is 480.
        Assert.Equal(480f, hut.GetProduceTime(3));
    }

    [Fact]
    public void SkillValuesAtALevelComeFromTheirLists()
    {
        UDataSkill dash = DataManagerSkill.getDataByID(2001);
        Assert.Equal(2001, DataManagerSkill.getIDStart());
        Assert.Equal(2, DataManagerSkill.getCount());
        // The four values at level 2 are read from the skill's per-level lists.
        Assert.Equal(9f, dash.GetCDTimeByLevel(2));
        Assert.Equal(3.5f, dash.GetDurationByLevel(2));
        Assert.Equal(60f, dash.GetDistanceByLevel(2));
        Assert.Equal(2f, dash.GetHurtByLevel(2));
        // The tables' decimals are read alike where the device writes a decimal comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // In de-DE the decimal separator is a comma. The same 3.5 and 2.5 still come back, so the
        // table decimals are not read with the current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(new[] { 9f, 3.5f, 60f, 2.5f }, new[] { dash.GetCDTimeByLevel(2), dash.GetDurationByLevel(2), dash.GetDistanceByLevel(2), dash.GetHurtByLevel(3) });
        }
        finally
        {
            // The culture is process-wide, so it is restored even when an assertion fails.
            CultureInfo.CurrentCulture = culture;
        }
        // At level 3 the skill count is 2. Only skill 2002 has a positive addHp.
        Assert.Equal(2, dash.GetSkillCountByLevel(3));
        Assert.Equal(new[] { 2002 }, Ids(DataManagerSkill.getDataByCondition(s => s.addHp > 0)));
    }

    [Fact]
    public void DialogueLinesUpAndTheGuideAdvancesStepByStep()
    {
        // A new run of the game: the guide state it remembers starts over.
        FieldInfo over = typeof(DataManagerSpeak).GetField("isGuideOver", BindingFlags.NonPublic | BindingFlags.Static);
        // These fields are static. Without this reset, a guide finished in an earlier test would
        // still count as finished here.
        over.SetValue(null, false);
        typeof(DataManagerSpeak).GetField("lastStep", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
        SpeakContentAttribute[] lines = DataManagerSpeak.getDataByID(13001).GetSpeakContents();
        // Speak row 13001 splits into two lines. The second has no icon, so its icon reads null
        // and not an empty string.
        Assert.Equal(2, lines.Length);
        Assert.Equal(new object[] { "icon_role1", "熊大", "你好", 0, "speak_1" }, new object[] { lines[0].iconName, lines[0].roleName, lines[0].content, lines[0].posId, lines[0].soundName });
        Assert.Equal(new object[] { null, "熊二", "出发吧", 1, "speak_2" }, new object[] { lines[1].iconName, lines[1].roleName, lines[1].content, lines[1].posId, lines[1].soundName });
        // Only rows 13001 and 13004 are marked Break.
        Assert.Equal(new[] { 13001, 13004 }, Ids(DataManagerSpeak.getDataByCondition(s => s.Break)));
        Assert.Equal(1, DataManagerSpeak.CurGuideStep);
        UPlayerUtils.Save("speak_system_level13001", 1);
        UPlayerUtils.Save("speak_system_level13002", 1);
        // Finishing dialogues 13001 and 13002 moves the guide step to 3, the step after the last
        // one finished.
        Assert.Equal(3, DataManagerSpeak.CurGuideStep);
        Assert.False(DataManagerSpeak.IsGuideOver);
        UPlayerUtils.Save("speak_system_level13003", 1);
        UPlayerUtils.Save("speak_system_level13004", 1);
        // Once 13004 is saved as finished the guide is over, and from then on the step reads 0.
        Assert.True(DataManagerSpeak.IsGuideOver);
        Assert.Equal(0, DataManagerSpeak.CurGuideStep);
    }

    [Fact]
    public void ADailyTaskIsPickedOnceADayAndTheResetClearsOnlyTaskState()
    {
        // Marks the last guide dialogue as seen before the task flow starts.
        UPlayerUtils.Save("speak_system_level13004", 1);
        // The first InitTask of the day picks one of the two task rows. Calling it again the same
        // day keeps the same task.
        DataManagerTask.InitTask();
        int taskId = DataManagerTask.GetCurTaskID();
        Assert.InRange(taskId, 18100, 18101);
        DataManagerTask.InitTask();
        Assert.Equal(taskId, DataManagerTask.GetCurTaskID());
        // The target text fills the goal count and the item name into color tags.
        Assert.Equal("Collect<color=#cb3a3a> 5 </color><color=#cb3a3a>血包</color>", DataManagerTask.GetDataById(18100).GetTarget());
        Assert.Equal("达到<color=#cb3a3a>5金币</color>", DataManagerTask.GetDataById(18101).GetTarget());
        UDataTaskConfig task = DataManagerTask.GetCurTask();
        // The goal is 5: four steps leave the task unfinished and the target id is still the
        // task's item. The fifth step finishes it, and the target id then reads -1.
        for (int i = 0; i < 4; i++) DataManagerTask.AddTarget();
        Assert.False(DataManagerTask.isFinishCurTask());
        Assert.Equal(task.itemID, DataManagerTask.GetTargetID());
        DataManagerTask.AddTarget();
        Assert.True(task.isFinish());
        Assert.Equal(-1, DataManagerTask.GetTargetID());
        // At level 1 the reward is 10.
        Assert.Equal(10, task.GetRewards(DataManagerTask.GetCurTaskLevel()));
        DataManagerTask.AddFinishedTaskCount();
        // The next task of the day asks for more and gives more.
        Assert.Equal(2, DataManagerTask.GetCurTaskLevel());
        Assert.Equal(10, task.GetGoalCount());
        Assert.False(task.isFinish());
        Assert.Equal(20, task.GetRewards(2));
        // A new day: progress and the day's task go, the player's coins stay.
        DataManager.setCount(2, 600);
        DataManager.setCount(10, 3);
        // Clears the current id, the count saved under that task id and the finished count. The
        // coins (item 2) and item 10 stay.
        DataManagerTask.ClearTempStatus();
        Assert.Equal(-1, DataManagerTask.GetCurTaskID());
        Assert.Equal(0, DataManager.getCount(taskId));
        Assert.Equal(0, DataManagerTask.GetFinishedTaskCount());
        Assert.Equal(new[] { 600, 3 }, new[] { DataManager.GetCoinCount(), DataManager.getCount(10) });
        // With TASKTIME set to 0, the next InitTask picks a task again, and the coins are still
        // untouched.
        UPlayerUtils.Save("TASKTIME", 0);
        DataManagerTask.InitTask();
        Assert.InRange(DataManagerTask.GetCurTaskID(), 18100, 18101);
        Assert.Equal(600, DataManager.GetCoinCount());
        // With the day's tasks all done there is no current task.
        for (int i = 0; i < DataManagerTask.TaskNum; i++) DataManagerTask.AddFinishedTaskCount();
        DataManagerTask.InitTask();
        Assert.Equal(-1, DataManagerTask.GetCurTaskID());
    }

    [Fact]
    public void ShopBuffAndItemTablesAnswerLookups()
    {
        Assert.Equal(5001, DataManagerShop.getIDStart());
        Assert.Equal(2, DataManagerShop.getCount());
        // goodsId is a string, so the filter compares with "1".
        Assert.Equal(new[] { 5002 }, Ids(DataManagerShop.getDataByCondition(s => s.goodsId == "1")));
        // Ids past the end of each table give null instead of throwing.
        Assert.Null(DataManagerShop.getDataByID(5003));
        Assert.Equal(3001, DataManagerBuff.getIDStart());
        Assert.Equal(2, DataManagerBuff.getCount());
        Assert.Equal(new[] { 3001 }, Ids(DataManagerBuff.getDataByCondition(b => b.speedAdd > 0)));
        Assert.Null(DataManagerBuff.getDataByID(3003));
        // As TaskFailUI shows the diamonds.
        DataManager.setCount(1, 7);
        Assert.Equal(7, DataManager.getCount(DataManagerItem.getDataByID(1)));
        Assert.Null(DataManagerItem.getDataByID(3));
    }
}
