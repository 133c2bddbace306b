using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 12: pickups, props, the music tape, enemies, scenery and the skill preview; the run's jobs from the start
// (RunScene) on the levels' own pickups.
public class Part006PickupTests
{
    static PlayerControl P => PlayerControl.Instance;
    static int Coins => UGameDataManager.getVali(GameData.PickUp_Id);
    static ObstacleGroup Group(int ground) => GroundManager.instance.grounds[ground].obstacleGroup;
    static PickupSpawn[] Pickups(PickupSpawnGroup group) => group.GetComponentsInChildren<PickupSpawn>();
    static byte[] Bytes<T>(T record) where T : IDataSerializable, new() =>
        DataObject.ToBytes(DataSerializer.Write(record, DefaultDataSerializableFactory<T>.Instance));

    // A pickup group of spawnID on the current ground, its pickups at places (local to the ground), shown by its group.
    static PickupSpawnGroup NewGroup(int spawnID, params Vector3[] places)
    {
        ObstacleGroup og = GroundManager.instance.curGround.obstacleGroup;
        PickupSpawnGroup group = new GameObject("group").AddComponent<PickupSpawnGroup>();
        group.transform.SetParent(og.transform, false);
        group.spawnID = spawnID;
        group.pickupPositions = places;
        og.pickupGroups = og.pickupGroups.Concat(new[] { group }).ToArray();
        return group;
    }
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected} got {actual}");

    // Job 9: a scenery record read from bytes becomes a BuildGroup through 005's proxy, and the group writes the
    // same record back.
    [Fact]
    public void Scenery_ProxyBuildsGroupFromRecordAndWritesItBack()
    {
        TestEnv.Fresh();
        Quaternion q = Quaternion.Euler(0, 90, 0);
        BuildGroupData record = new BuildGroupData
        {
            builds = new[] { new BuildInfoData { buildName = "塔", localPosition = new Vector3(8, 0, 50), localRotation = q, localScale = new Vector3(2, 2, 2),
                buildCompInfo = new BuildComponentInfoData { moveType = 1, rotateType = 2, speed = 3, animClip = new ObstacleAnimClipData { name = "swing", speed = 2, wrapMode = 2 } },
                buildLightmapInfo = new[] { new BuildLightmapInfoData { renderInd = 1, lightmapIndex = 3, lightmapScaleOffset = new Vector4(1, 1, 0, 0) } } } },
            deadTriggers = new[] { new DeadTriggerData { name = "深水", localPosition = new Vector3(0, -2, 80), localRotation = Quaternion.identity, localScale = Vector3.one, colliderSize = new Vector3(10, 1, 6), resurrectPosition = new Vector3(0, 0, 70) } },
            boxColliders = new[] { new BoxColliderData { name = "岸", localPosition = new Vector3(-7, 0, 40), localRotation = Quaternion.identity, localScale = Vector3.one, colliderSize = new Vector3(2, 4, 40) } },
            roadChanges = new[] { new RoadChangeData { swipeDir = 2, localPosition = new Vector3(0, 0, 120), localRotation = Quaternion.identity, localScale = Vector3.one, colliderSize = new Vector3(6, 2, 2) } },
        };
        byte[] bytes = DataObject.ToBytes(DataSerializer.Write(record, new BuildGroupFactory()));
        GameObject level = new GameObject("level");

        DataSerializableProxyBehavior proxy = DataSerializableProxyBehavior.CreateDataSerializableProxy(level.transform,
            DataSerializer.Read(DataObject.FromBytes(bytes), new BuildGroupFactory()), new BuildGroupFactory(), "scenery");

        BuildGroup group = proxy.GetComponent<BuildGroup>();
        Transform tower = proxy.transform.Find("塔");
        Near(new Vector3(8, 0, 50), tower.localPosition);
        Near(new Vector3(2, 2, 2), tower.localScale);
        Assert.Equal((WrapMode)2, group.buildInfos[0].buildCompInfo.animClip.wrapMode);
        Assert.Equal(3, group.buildInfos[0].buildLightmapInfo[0].lightmapIndex);
        BoxCollider dead = group.deadTriggers[0].GetComponent<BoxCollider>();
        Assert.True(dead.isTrigger);
        Assert.Equal(LayerMask.NameToLayer("Obstacle"), dead.gameObject.layer);
        Near(new Vector3(0, 0, 70), group.deadTriggers[0].resurrectPosition);
        BoxCollider bank = group.boxColliders[0].GetComponent<BoxCollider>();
        Assert.False(bank.isTrigger);
        Assert.Equal(LayerMask.NameToLayer("Ground"), bank.gameObject.layer);
        Assert.Equal((SwipeDir)2, group.roadChanges[0].swipeDir);
        Assert.True(group.roadChanges[0].GetComponent<BoxCollider>().isTrigger);

        group.SerializeBuilds();
        Assert.Equal(bytes, DataObject.ToBytes(DataSerializer.Write(proxy.GetDataSerializable(), new BuildGroupFactory())));
    }

    // Job 10: the preview stage shows a role with its skill and a pet scaled by petScale, and goes once its video
    // panel closes.
    [Fact]
    public void Preview_ShowsRoleAndPetUntilTheVideoCloses()
    {
        TestEnv.Fresh();
        GameObject video = new GameObject("video");

        PreviewSkillScene.Show(video, 1001);
        PreviewSkillScene scene = PreviewSkillScene.instance;
        PlayerModelController role = scene.GetComponentInChildren<PlayerModelController>();
        PreviewSkill skill = scene.GetComponentsInChildren<PreviewSkill>(true)[0];
        Assert.Equal("PreviewSkill2_0(Clone)", skill.name);
        Assert.False(skill.gameObject.activeSelf);
        Near(role.transform.position + role.transform.forward * 3, skill.transform.position);
        // The skill loop: the stand, then the weapon's pick-up.
        Assert.True(role.aniControl.animator.GetCurrentAnimatorStateInfo(0).IsName("WeaponStand0"));
        Host.Step(0.1f);
        Assert.True(role.aniControl.animator.GetCurrentAnimatorStateInfo(0).IsName("WeaponSelect0"));
        Assert.True(scene.gameObject.activeSelf);

        video.SetActive(false);
        Host.Step(0.1f);
        Host.Step(0.1f);
        Assert.False(scene.gameObject.activeSelf);
        Assert.True(role == null);
        Assert.True(skill == null);

        video.SetActive(true);
        PreviewSkillScene.Show(video, 18002);
        Assert.Same(scene, PreviewSkillScene.instance);
        PetModelController pet = scene.GetComponentInChildren<PetModelController>();
        Assert.Equal(1, pet.petLevel);
        Near(Vector3.one, pet.transform.localScale);
        Assert.Equal("petPreviewSkill1(Clone)", scene.GetComponentsInChildren<PreviewSkill>(true)[0].name);

        // The other role and pets of the tables have their models and skills too.
        PreviewSkillScene.Show(video, 1002);
        PreviewSkillScene.Show(video, 18004);
        Host.Step(0.1f);
        Assert.Equal("pet_4(Clone)", scene.GetComponentInChildren<PetModelController>().name);
        Assert.Equal("petPreviewSkill2(Clone)", scene.GetComponentsInChildren<PreviewSkill>(true).Single().name);
    }

    // Job 4 (data): the music tape obstacle keeps its tapes, points and control points in its ObstacleComponentNormalVO
    // and another copy takes them back.
    [Fact]
    public void MusicTape_LayoutRoundTripsThroughTheObstacleData()
    {
        TestEnv.Fresh();
        GameObject prefab = Resources.Load<GameObject>("Obstacle/9001");
        GameObject group = new GameObject("group");
        GameObject a = UnityEngine.Object.Instantiate(prefab), b = UnityEngine.Object.Instantiate(prefab);
        a.transform.parent = group.transform;
        a.transform.Find("音乐点2").localPosition = new Vector3(1.5f, 0, 12);
        a.transform.Find("控制点1").localPosition = new Vector3(-1, 0, 16);
        Transform tape = a.transform.Find("音乐带2");
        tape.localPosition = new Vector3(1.5f, 0, 12);
        tape.localRotation = Quaternion.Euler(0, 10, 0);
        tape.localScale = new Vector3(1, 1, 0.8f);

        ObstacleComponentFieldInfo info = a.GetComponent<ObstacleComponent>().Serialized();
        Vector4 saved = info.obstacleNormal.musicTapeList[1];
        Near(new Vector3(1.5f, 12, 10), new Vector3(saved.x, saved.y, saved.z));
        b.GetComponent<ObstacleComponent>().Deserialize(info, true);

        Near(new Vector3(1.5f, 0, 12), b.transform.Find("音乐点2").localPosition);
        Near(new Vector3(-1, 0, 16), b.transform.Find("控制点1").localPosition);
        Near(new Vector3(0, 10, 0), b.transform.Find("音乐带2").localRotation.eulerAngles);
        Near(new Vector3(1, 1, 0.8f), b.transform.Find("音乐带2").localScale);
    }

    // Job 1: running lane 0 of level 4 (goal: collect heal packs, id 10) collects its coins (doubled while double
    // coin is on) and fish (score times the run's multiple), which go back to their pool, which hands them out again;
    // the heal pack on the last ground, past the bend's bounce, gives HP back and counts for the goal.
    [Fact]
    public void Pickups_PayScoreCoinsHealAndTheGoalThenGoBackToThePool()
    {
        TestEnv.Fresh();
        RunScene.Start(4);
        RunScene.Step();
        P.character.isDoubleCoin = true;
        PickupSpawn[] coins = Pickups(Group(0).pickupGroups[0]);
        Assert.Equal(5, coins.Length);
        Near(Group(0).pickupGroups[0].transform.TransformPoint(new Vector3(0, 1, 6)), coins[0].transform.position);

        RunScene.RunTo(60);
        Assert.Equal(10, Coins);
        Assert.Equal(2 * 10 * P.GetRunScoreMultiple(), DynamicData.RunScore);
        Assert.All(coins, c => Assert.False(c.gameObject.activeSelf));
        Assert.Contains(UResourceManager.Spawn(PrefabGroupNameConfig.PickupName, "1"), coins.Select(c => c.gameObject));

        RunScene.RunTo(255);
        P.character.healthy.HealthyValue = 1;
        RunScene.RunTo(268);
        Assert.Equal(2f, P.character.healthy.HealthyValue);
        Assert.Equal(1f, LevelModelManager.Instance.progress);
    }

    // Job 1: an NPC takes the coin it reaches and a troublemaker knocks one away, both without reward; the magnet prop
    // pulls the next ground's coins off the other lane; a group set to fly to the player comes in by itself.
    [Fact]
    public void Pickups_StolenKnockedAwayPulledByTheMagnetOrFlyingIn()
    {
        TestEnv.Fresh();
        RunScene.Start(1);
        RunScene.Step();
        PickupSpawn[] coins = Pickups(Group(0).pickupGroups[0]);
        PlebObstacle npc = new GameObject("NPC").AddComponent<PlebObstacle>();
        npc.transform.parent = Group(0).transform;
        npc.transform.position = coins[0].transform.position;
        GameObject troublemaker = new GameObject("捣蛋鬼") { tag = "Troublemaker" };
        troublemaker.transform.position = coins[1].transform.position;
        troublemaker.AddComponent<BoxCollider>();
        troublemaker.AddComponent<Rigidbody>();
        RunScene.Step();
        Assert.False(coins[0].gameObject.activeSelf);
        Assert.False(coins[1].gameObject.activeSelf);
        Assert.Equal(0, Coins);

        RunScene.RunTo(70);
        Assert.Equal(3, Coins);
        Assert.True(P.character.isMagnet);
        RunScene.RunTo(125);
        Assert.Equal(3 + 4, Coins);

        PickupSpawnGroup flyIn = NewGroup(1, new Vector3(-3, 1, 40), new Vector3(-3, 1, 44));
        flyIn.transform.position = P.trans.position;
        flyIn.transform.rotation = P.trans.rotation;
        flyIn.autoToPlayerTime = 0.1f;
        flyIn.ShowPickup();
        RunScene.Step(10);
        Assert.Equal(3 + 4 + 2, Coins);
        RunScene.RunTo(235);
        Assert.False(P.character.isMagnet);
        // Coins handed out again by the pool stay where their new group puts them.
        PickupSpawnGroup plain = NewGroup(1, Enumerable.Range(0, 8).Select(i => new Vector3(-3, 1, 30 + i)).ToArray());
        plain.transform.position = P.trans.position;
        plain.transform.rotation = P.trans.rotation;
        plain.ShowPickup();
        RunScene.Step(5);
        Assert.All(Pickups(plain), c => Assert.Equal(-3f, c.transform.localPosition.x, 3));
    }

    // Job 2: the level's groups show when the player reaches their ground, in place; a group of its own distance shows
    // within it and its pickups fall onto their places; a trigger group shows when the player enters it, its coins
    // (which spin) coming in on a parabola onto their places.
    [Fact]
    public void PickupGroups_ShowByDistanceOrTriggerInPlaceFallingOrOnAParabola()
    {
        TestEnv.Fresh();
        RunScene.Start(2);
        RunScene.Step();
        Assert.True(Group(0).pickupGroups.All(g => g.isSpawned));
        PickupSpawnGroup fall = NewGroup(1, new Vector3(3, 1, 60));
        fall.spawnGroupTriggerType = SpawnGroupTriggerType.自定义距离激活;
        fall.distance = 20;
        fall.effectType = SpawnGroupEffectType.匀速下落;
        fall.height = 4;
        PickupSpawnGroup arc = NewGroup(1, new Vector3(3, 1, 20));
        arc.transform.localPosition = new Vector3(0, 0, 40);
        arc.spawnGroupTriggerType = SpawnGroupTriggerType.触发器激活;
        arc.effectType = SpawnGroupEffectType.抛物线;
        (arc.startSpeed, arc.height, arc.shift, arc.forward) = (4f, 2f, -2f, 3f);
        BoxCollider box = arc.gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(8, 2, 1);

        RunScene.RunTo(36);
        Assert.False(fall.isSpawned);
        Assert.False(arc.isSpawned);
        RunScene.RunTo(42);
        Assert.True(fall.isSpawned);
        Assert.True(arc.isSpawned);
        Transform dropped = Pickups(fall)[0].transform, thrown = Pickups(arc)[0].transform;
        Assert.True(dropped.localPosition.y > 1.5f);
        Assert.True(thrown.localPosition.z > 21f);
        RunScene.Step(10);
        Near(new Vector3(3, 1, 60), dropped.localPosition);
        Near(new Vector3(3, 1, 20), thrown.localPosition);
    }

    // Job 3: level 2's prop (id 2, a coin prop) shows by its rate and is taken on contact: it pays its coins and counts
    // for the level's eat-coins goal (target 2); a prop of rate 0 never shows.
    [Fact]
    public void Props_ShowByRateAndGiveTheirPropAndTheEatCoinsGoal()
    {
        TestEnv.Fresh();
        RunScene.Start(2);
        RunScene.Step();
        PropSpawn prop = Group(0).GetComponentInChildren<PropSpawn>();
        Assert.Equal(2, prop.spawnID);
        Near(new Vector3(0, 1, 66), prop.transform.localPosition);
        Group(1).propSpawnInfos = new[] { new PropSpawnInfo { spawnID = 20, showRate = 0 } };

        RunScene.RunTo(68);
        Assert.False(prop.gameObject.activeSelf);
        Assert.Equal(5 + 10, Coins);
        Assert.Equal(1f, LevelModelManager.Instance.progress);
        RunScene.RunTo(125);
        Assert.Null(Group(1).GetComponentInChildren<PropSpawn>());
    }

    // Job 4: level 1's music stretch (its last ground, from 55): the music road readies the HUD; the tape lights its
    // first point and registers its blocks and combos; touching it lights all; the music-node pickup in reach pays
    // and heals; leaving the lane passes the next point out of reach, which loses the tape (all dark, effect off).
    [Fact]
    public void MusicTape_HitsItsPointsInReachAndLosesWhenOneIsPassedOutside()
    {
        TestEnv.Fresh();
        RunScene.Start(1);
        GameRunMusic ui = GameRunUI.Instance.musicUI;
        Assert.False(ui.IsReady());
        RunScene.RunTo(260 + 50);
        MusicTapeControl tape = UnityEngine.Object.FindObjectOfType<MusicTapeControl>();
        Renderer p2 = tape.transform.Find("音乐点2/Model").GetComponent<Renderer>();
        Assert.True(ui.IsReady());
        Assert.Equal(3, ui.blocks.Count);
        Assert.Equal(6, ui.comboHits.Count);
        Assert.Equal("音乐点黑", p2.sharedMaterial.name);
        P.character.healthy.HealthyValue = 2;

        RunScene.RunTo(260 + 55);
        Assert.Equal("音乐点亮", p2.sharedMaterial.name);
        Assert.True(ui.tapeEffect.activeSelf);
        RunScene.RunTo(260 + 59);
        Assert.Equal(2, ui.combo);
        Assert.Equal(3f, P.character.healthy.HealthyValue);
        Assert.Equal((2 * 10 + 5) * P.GetRunScoreMultiple(), DynamicData.RunScore);
        RunScene.Swipe(SwipeDir.Right);
        RunScene.RunTo(260 + 66);
        Assert.Equal("音乐点黑", p2.sharedMaterial.name);
        Assert.Equal("音乐带黑", tape.transform.Find("音乐带1/Model").GetComponent<Renderer>().sharedMaterial.name);
        Assert.False(ui.tapeEffect.activeSelf);
        Assert.Equal(2, ui.comboHits.Count(h => h));
    }

    // Job 7: in boss slide mode each finger stroke onto an enemy (layer Slide) hurts it once by the player's attack, 2%
    // to 8% more, doubled on a crit, whether the mouse stays put or the host moves it with the finger (as Unity does on
    // a touch screen); turning back on the same enemy hits again; a dead enemy takes no more.
    [Fact]
    public void Enemies_AStrokeAcrossHurtsByTheDamageRule()
    {
        TestEnv.Fresh();
        RunScene.Start(1);
        Camera cam = CameraFollow.Instance.cam;
        P.openSlideTouch = true;
        P.SetBossCamera(cam);
        P.character.healthy.AttackValue = 100;
        GameObject obj = new GameObject("怪物") { layer = LayerMask.NameToLayer("Slide") };
        obj.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
        EnemyBase enemy = obj.AddComponent<EnemyBase>();
        enemy.curHP = 1000;
        float hp = enemy.curHP;
        bool follow = false;
        // The point dx pixels beside the enemy, which keeps 12 m ahead of the runner.
        Vector2 At(float dx)
        {
            obj.transform.position = P.trans.position + P.trans.forward * 12 + Vector3.up;
            return (Vector2)cam.WorldToScreenPoint(obj.transform.position) + new Vector2(dx, 0);
        }
        void Finger(float dx, TouchPhase phase)
        {
            Vector2 at = At(dx);
            Input.SetTouches(new Touch { position = at, phase = phase });
            if (follow) Input.mousePosition = at;
            RunScene.Step();
        }
        void Mouse(float dx, bool held)
        {
            Input.mousePosition = At(dx);
            Input.SetMouseButton(0, held);
            RunScene.Step();
        }
        float Hit() { float d = hp - enemy.curHP; hp = enemy.curHP; return d; }

        // With no finger down a mouse drag across it hits once; so does each finger stroke across it and off, the
        // finger lifted after each: the first with the mouse left where it is, then with it following.
        Mouse(-150, true);
        Mouse(150, true);
        Mouse(150, false);
        Assert.InRange(Hit(), 102f, 108f);
        for (int stroke = 0; stroke < 2; stroke++, follow = true)
        {
            Finger(-150, TouchPhase.Began);
            Finger(150, TouchPhase.Moved);
            Finger(150, TouchPhase.Ended);
            RunScene.Step();
            Assert.InRange(Hit(), 102f, 108f);
        }
        Finger(-150, TouchPhase.Began);
        Finger(30, TouchPhase.Moved);
        Assert.InRange(Hit(), 102f, 108f);
        P.petCritRate = 100;
        Finger(-30, TouchPhase.Moved);
        Assert.InRange(Hit(), 204f, 216f);
        enemy.curHP = hp = 1;
        Finger(30, TouchPhase.Moved);
        Assert.True(enemy.isDead());
        Hit();
        Finger(-30, TouchPhase.Moved);
        Assert.Equal(0f, Hit());
    }

    // Job 8: every coin of the level turns (its model) with the one shared spin of its key, Speed degrees a second.
    [Fact]
    public void Coins_SpinTogether()
    {
        TestEnv.Fresh();
        RunScene.Start(1);
        RunScene.Step(2);
        GoldRot[] rots = Group(0).pickupGroups[0].GetComponentsInChildren<GoldRot>();
        float y0 = rots[0].transform.localRotation.eulerAngles.y;
        RunScene.Step(3);
        rots = rots.Where(r => r.gameObject.activeInHierarchy).ToArray();
        Assert.True(rots.Length > 2);
        Assert.All(rots, r => Assert.True(r.transform.localRotation == rots[0].transform.localRotation));
        Assert.Equal((y0 + 200 * 3 * Program.Frame) % 360, rots[0].transform.localRotation.eulerAngles.y, 1);
    }

    // Job 11 and the records: a group record through bytes gives the group its pickups, prop, enemy and road mode
    // (SwitchRoadMode keeps its road type and trigger box) and gives the same records back; shown on the ground, the
    // prop shows and the pickups come and stay in place; the enemy stands at its start. TestEnemyHP keeps its levels' HP.
    [Fact]
    public void Records_GroupPartsRoundTripAndWorkOnTheGround_TestEnemyHPKeepsItsTable()
    {
        TestEnv.Fresh();
        RunScene.Start(1);
        ObstacleGroupData data = new ObstacleGroupData
        {
            propSpawnInfos = new[] { new PropSpawnInfoData { spawnID = 20, showRate = 1, localPosition = new Vector3(3, 1, 30) } },
            pickupGroups = new[] { new PickupSpawnGroupData { name = "金币", spawnID = 1, spawnGroupTriggerType = 1, distance = 30,
                pickupPositions = new[] { new Vector3(-3, 1, 40), new Vector3(-3, 1, 44) } } },
            enemys = new[] { new EnemyControlData { startPosition = new Vector3(0, 0, 50), startRotation = Quaternion.Euler(0, 180, 0), endPosition = new Vector3(0, 0, 70) } },
            roadModes = new[] { new SwitchRoadModeData { name = "道路切换", roadType = 1, localPosition = new Vector3(0, 0, 12), localRotation = Quaternion.identity, localScale = Vector3.one, colliderSize = new Vector3(8, 2, 1) } },
        };
        ObstacleGroupData read = (ObstacleGroupData)DataSerializer.Read(DataObject.FromBytes(DataObject.ToBytes(DataSerializer.Write(data, ObstacleGroupFactory.Instance))), ObstacleGroupFactory.Instance);
        ObstacleGroup group = new GameObject("group").AddComponent<ObstacleGroup>();
        group.transform.SetParent(GroundManager.instance.curGround.transform, false);
        group.CreateObstacleGroup(read, true);
        EnemyBase enemy = new GameObject("enemy").AddComponent<EnemyBase>();
        enemy.transform.parent = group.enemys[0].transform;

        Assert.Equal(SwitchRoadMode.RoadType.河流模式, group.roadModes[0].roadType);
        Assert.True(group.roadModes[0].GetComponent<BoxCollider>().isTrigger);
        DataSerializableProxyBehavior proxy = group.gameObject.AddComponent<DataSerializableProxyBehavior>();
        proxy.dataSerializable = new ObstacleGroupData();
        group.TransObstacleGroupData(proxy);
        ObstacleGroupData back = (ObstacleGroupData)proxy.dataSerializable;
        Assert.Equal(Bytes(data.propSpawnInfos[0]), Bytes(back.propSpawnInfos[0]));
        Assert.Equal(Bytes(data.pickupGroups[0]), Bytes(back.pickupGroups[0]));
        Assert.Equal(Bytes(data.enemys[0]), Bytes(back.enemys[0]));
        Assert.Equal(Bytes(data.roadModes[0]), Bytes(back.roadModes[0]));

        group.CurrGround = GroundManager.instance.curGround;
        group.ShowObstacles();
        Assert.Equal(20, group.GetComponentInChildren<PropSpawn>().spawnID);
        Near(group.enemys[0].start.position, enemy.transform.position);
        RunScene.RunTo(15);
        Assert.True(group.pickupGroups[0].isSpawned);
        RunScene.Step();
        PickupSpawn[] pickups = Pickups(group.pickupGroups[0]);
        Assert.Equal(2, pickups.Length);
        for (int i = 0; i < 2; i++) Near(read.pickupGroups[0].pickupPositions[i], pickups[i].transform.localPosition);

        GameObject holder = new GameObject("TestEnemyHP");
        holder.SetActive(false);
        TestEnemyHP table = holder.AddComponent<TestEnemyHP>();
        table.testEnemyHPCfgs = new[] { new TestEnemyHPConfig { levelId = 11001, HP = 500, EnemyHPScale = new[] { 1f, 1.5f }, UseTest = true } };
        holder.SetActive(true);
        Assert.Equal(1.5f, TestEnemyHP.instance.testEnemyHPDict[11001].EnemyHPScale[1]);
    }
}
