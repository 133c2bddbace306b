using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Part 006, the obstacles: a level's obstacle groups through 005's records and save format, one obstacle's saved settings,
// the pools, and (through the run scene) streaming, each frame's behaviour and the effects of touching them.
public class Part006ObstacleTests
{
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) =>
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected} got {actual}");

    /// <summary>The record through 005's save format (DataObject bytes) and back.</summary>
    static T ThroughBytes<T>(T data, IDataSerializableFactory factory) where T : IDataSerializable
    {
        byte[] bytes = DataObject.ToBytes(DataSerializer.Write(data, factory));
        T back = (T)DataSerializer.Read(DataObject.FromBytes(bytes), factory);
        DataSerializerPool.ReturnAll();
        return back;
    }

    static ObstacleComponent Place(string id, Transform parent, Vector3 localPosition)
    {
        GameObject obj = UResourceManager.Spawn(PrefabGroupNameConfig.ObstacleName, id);
        obj.transform.parent = parent;
        obj.transform.localPosition = localPosition;
        return obj.GetComponent<ObstacleComponent>();
    }

    // Job 3: a group authored in the scene goes to data (its obstacles captured, the proxy's record written), through the
    // save format, and back to child objects under the same containers.
    [Fact]
    public void Group_SceneToDataAndBack()
    {
        TestEnv.Fresh();
        DataSerializableProxyBehavior proxy = DataSerializableProxyBehavior.CreateDataSerializableProxy(
            new GameObject("Level").transform, new ObstacleGroupData(), new ObstacleGroupFactory(), "Group");
        ObstacleGroup group = proxy.GetComponent<ObstacleGroup>();
        group.CreateObstacleContainer();
        ObstacleContainer container = group.obstacleContainers[0];
        container.transform.localPosition = new Vector3(0, 0, 60);
        container.moveObstacleAttribute.PointB = new Vector3(6, 0, 0);
        Place("1001", group.transform, new Vector3(2, 0, 20));
        ObstacleComponent boat = Place("1009", container.transform, new Vector3(-2, 0, 0));
        boat.moveObstacleAttribute.Speed = 4;
        group.CreateStoryControl();

        group.SerializeObstacles();

        Assert.Empty(group.GetComponentsInChildren<ObstacleComponent>(true));
        ObstacleGroupData data = ThroughBytes((ObstacleGroupData)proxy.GetDataSerializable(), new ObstacleGroupFactory());
        // The container was made first, so its boat comes first in the hierarchy.
        Assert.Equal(new[] { 1009, 1001 }, Array.ConvertAll(data.obstacleInfoList, o => o.obstacleID));
        Assert.Equal(new[] { 1, 0 }, Array.ConvertAll(data.obstacleInfoList, o => o.containerId));
        Assert.Equal(4f, data.obstacleInfoList[0].moveSpeed);
        Assert.Equal(1, data.obstacleContainerList[0].containerId);
        Near(new Vector3(6, 0, 0), data.obstacleContainerList[0].PointB);
        Assert.Single(data.storyControl);

        UResourcePool pool = new GameObject("Pool").AddComponent<UResourcePool>();
        pool.items = Array.ConvertAll(new[] { "1001", "1009" }, id => new UResourceItem(PrefabGroupNameConfig.ObstacleName, id, Resources.Load<GameObject>("Obstacle/" + id), 0, true));
        group.DeserializeObstacles();

        ObstacleComponent[] back = group.GetComponentsInChildren<ObstacleComponent>();
        Assert.Equal(2, back.Length);
        ObstacleComponent rock = Array.Find(back, o => o.obstacleID == 1001), boatBack = Array.Find(back, o => o.obstacleID == 1009);
        Assert.Equal(group.transform, rock.transform.parent);
        Near(new Vector3(2, 0, 20), rock.transform.localPosition);
        Assert.Equal(container.transform, boatBack.transform.parent);
        Assert.Equal(4f, boatBack.moveObstacleAttribute.Speed);
    }

    // Job 2: a level's own group, through the record TransObstacleGroupData writes, the save format and 005's proxy
    // (ObstacleGroupFactory, the reflected ObstacleGroup, TransObstacleGroup), gives a group that shows the same obstacles
    // in the same places.
    [Fact]
    public void Group_BuiltFromRecordThroughProxy()
    {
        TestEnv.Fresh();
        RunScene.Start(2);
        ObstacleGroup own = GroundManager.instance.grounds[0].obstacleGroup;
        string Places(ObstacleGroup g) => string.Join(";", Array.ConvertAll(Shown(g), o => o.obstacleID + "@" + o.transform.position).OrderBy(p => p));
        RunScene.Step(2);
        string ownPlaces = Places(own);
        DataSerializableProxyBehavior ownProxy = own.gameObject.AddComponent<DataSerializableProxyBehavior>();
        ownProxy.dataSerializable = new ObstacleGroupData();
        own.TransObstacleGroupData(ownProxy);
        ObstacleGroup copy = DataSerializableProxyBehavior.CreateDataSerializableProxy(own.transform,
            ThroughBytes((ObstacleGroupData)ownProxy.dataSerializable, new ObstacleGroupFactory()), new ObstacleGroupFactory(), "Copy").GetComponent<ObstacleGroup>();
        copy.CurrGround = own.CurrGround;
        copy.ShowObstacles();
        RunScene.Step(2);
        Assert.Equal(5, Shown(copy).Length);
        Assert.Equal(ownPlaces, Places(copy));
    }

    // A group record's child objects: a spline container gets its guide points, a zone of a container sits in it, a
    // tutorial zone gets its sphere.
    [Fact]
    public void Group_RecordMakesContainersAndZones()
    {
        TestEnv.Fresh();
        Vector3[] nodes = { Vector3.zero, new Vector3(4, 0, 10), new Vector3(0, 0, 20) };
        ObstacleGroupData data = new ObstacleGroupData();
        data.obstacleContainerList = new[] { new ObstacleContainerFieldInfoData { containerId = 3, type = (int)ObstacleContainerType.曲线移动, splineNodePos = nodes } };
        data.shakeCameraTriggers = new[] { new ShakeCameraTriggerData { containerId = 3 } };
        data.tutorialShow = new[] { new TutorialShowData { colliderRadius = 3 } };
        data.obstacleTriggers = new[] { new ObstacleTriggerData { containerId = 3 } };

        ObstacleGroup group = DataSerializableProxyBehavior.CreateDataSerializableProxy(
            new GameObject("Level").transform, data, new ObstacleGroupFactory(), "Group").GetComponent<ObstacleGroup>();

        ObstacleContainer container = group.obstacleContainers[0];
        Near(nodes[1], container.splineObstacleAttribute.mTransforms[1].localPosition);
        Assert.Equal(container.transform, group.shakeCameraTriggers[0].transform.parent);
        Assert.Equal(container.transform, group.obstacleTriggers[0].transform.parent);
        Assert.Equal(3f, group.tutorialShow[0].GetComponent<SphereCollider>().radius);
    }

    // Job 4: an obstacle's settings, saved (Serialized) and through its record and the save format, restore a fresh copy
    // from the pool (Deserialize, Init) to the same obstacle, for each kind (moving, bounce, spline, scripted, broken line).
    [Fact]
    public void Obstacle_SavedSettingsRestoreACopy()
    {
        TestEnv.Fresh();
        Transform group = new GameObject("Group").transform;
        ObstacleComponent Copy(ObstacleComponent a)
        {
            ObstacleComponentFieldInfoData data = new ObstacleComponentFieldInfoData();
            ObstacleGroupTransition.TransObstacleComponentFieldInfoData(data, a.Serialized());
            ObstacleComponentFieldInfo info = new ObstacleComponentFieldInfo();
            ObstacleGroupTransition.TransObstacleComponentFieldInfo(info, ThroughBytes(data, DefaultDataSerializableFactory<ObstacleComponentFieldInfoData>.Instance));
            ObstacleComponent b = Place(a.obstacleID.ToString(), group, Vector3.zero);
            b.Deserialize(info, true);
            b.Init();
            Near(a.transform.localPosition, b.transform.localPosition);
            return b;
        }

        ObstacleComponent boat = Place("1009", group, new Vector3(1, 0, 30));
        MoveObstacleAttribute move = boat.moveObstacleAttribute;
        move.PointB = new Vector3(0, 0, 8);
        move.Speed = 6;
        move.isLoop = false;
        move.activeType = ActiveType.触发器激活;
        move.triggerTarget = new GameObject("Box").transform;
        move.triggerTarget.gameObject.AddComponent<BoxCollider>().size = new Vector3(6, 2, 2);
        ObstacleComponent boatBack = Copy(boat);
        MoveObstacleAttribute moveBack = boatBack.moveObstacleAttribute;
        Near(move.PointB, moveBack.PointB);
        Assert.Equal((6f, false, ActiveType.触发器激活), (moveBack.Speed, moveBack.isLoop, moveBack.activeType));
        Near(new Vector3(6, 2, 2), moveBack.triggerTarget.GetComponent<BoxCollider>().size);
        Assert.NotNull(moveBack.triggerTarget.GetComponent<ActiveTrigger>());
        // Restored again, the box keeps one collider and one trigger.
        boatBack.Deserialize(boat.Serialized(), true);
        Assert.Single(moveBack.triggerTarget.GetComponents<BoxCollider>());
        Assert.Single(moveBack.triggerTarget.GetComponents<ActiveTrigger>());

        ObstacleComponent pad = Place("1006", group, new Vector3(0, 0, 50));
        pad.triggerData.bounceTarget.localPosition = new Vector3(0, 2, 25);
        pad.triggerData.flySpeed = 25;
        pad.triggerData.distanceClear = 5;
        pad.obstacleNormal.bounceType = 2;
        pad.obstacleNormal.effectName = "only for tips";
        ObstacleComponent padBack = Copy(pad);
        Near(new Vector3(0, 2, 25), padBack.triggerData.bounceTarget.localPosition);
        Assert.Equal((25f, 5f, 2), (padBack.triggerData.flySpeed, padBack.triggerData.distanceClear, padBack.obstacleNormal.bounceType));
        Assert.Null(padBack.obstacleNormal.effectName);

        ObstacleComponent log = Place("1010", group, new Vector3(-2, 0, 70));
        log.splineObstacleAttribute.speed = 7;
        log.splineObstacleAttribute.AutoClose = true;
        log.splineObstacleAttribute.mTransforms = SplineObstacleAttribute.PlaceNodes(null, log.transform,
            new[] { Vector3.zero, new Vector3(3, 0, 6), new Vector3(-3, 0, 12) }, null, "Node");
        SplineObstacleAttribute splineBack = Copy(log).splineObstacleAttribute;
        Assert.Equal((7f, true), (splineBack.speed, splineBack.AutoClose));
        Near(new Vector3(-3, 0, 12), splineBack.mTransforms[2].localPosition);

        ObstacleComponent gate = Place("1013", group, new Vector3(0, 0, 90));
        gate.moreDataList[2].Vec = new Vector3(0, 5, 0);
        gate.animType = ObstacleAnimType.待机循环;
        gate.animClip.name = "idle";
        ObstacleComponent gateBack = Copy(gate);
        Near(new Vector3(0, 5, 0), gateBack.moreDataList[2].Vec);
        Assert.Equal(gateBack.transform.Find("Gate").gameObject, gateBack.moreDataList[2].target);
        Assert.Equal((ObstacleAnimType.待机循环, "idle"), (gateBack.animType, gateBack.animClip.name));

        ObstacleComponent bridge = Place("1012", group, new Vector3(0, 0, 110));
        bridge.brokenLineAttribute.brokenLinePoints = SplineObstacleAttribute.PlaceNodes(null, bridge.transform, new[] { Vector3.zero, new Vector3(0, 4, 8) }, null, "P");
        bridge.brokenLineAttribute.brokenLineEvent = new[] { new BrokenLineAnimEvent { animName = "fall", moveSpeed = 3 } };
        BrokenLineAttribute lineBack = Copy(bridge).brokenLineAttribute;
        Near(new Vector3(0, 4, 8), lineBack.brokenLinePoints[1].localPosition);
        Assert.Equal(("fall", 3f), (lineBack.brokenLineEvent[0].animName, lineBack.brokenLineEvent[0].moveSpeed));
    }
    static PlayerControl P => PlayerControl.Instance;
    static Character C => P.character;
    static float HP => C.healthy.HealthyValue;

    static ObstacleComponent[] Shown(ObstacleGroup group) => group.GetComponentsInChildren<ObstacleComponent>();

    /// <summary>How far ahead of the player (along his forward) a thing is.</summary>
    static float Ahead(Component c) => Vector3.Dot(c.transform.position - P.trans.position, P.trans.forward);

    /// <summary>The nearest shown obstacle of the id not yet passed, or null.</summary>
    static ObstacleComponent Next(int id)
    {
        ObstacleComponent next = null;
        foreach (ObstacleComponent o in Object.FindObjectsOfType<ObstacleComponent>())
            if (o.obstacleID == id && Ahead(o) > -3 && (next == null || Ahead(o) < Ahead(next)))
                next = o;
        return next;
    }

    static void StepUntil(Func<bool> done, int maxFrames = 300)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
            RunScene.Step();
        Assert.True(done());
    }

    /// <summary>Runs on until the next obstacle of the id is less than metres ahead.</summary>
    static ObstacleComponent RunUpTo(int id, float metres)
    {
        StepUntil(() => Next(id) != null && Ahead(Next(id)) < metres);
        return Next(id);
    }

    // Job 1: the ground reached shows from the pool what is within show distance (the run's first group all at once, a later
    // one at most three a frame, an obstacle with its own show distance when that near), Update gives back what is past the
    // hide distance behind, and leaving the ground gives back the rest, which the next ground's obstacles reuse (a reused
    // buoy bobs about its new place).
    [Fact]
    public void Streaming_ShowsNearObstaclesFromThePoolAndPutsThemBack()
    {
        TestEnv.Fresh();
        ObstacleGroup.isFirst = true;
        RunScene.Start(2);
        Ground[] grounds = GroundManager.instance.grounds;
        ObstacleGroup first = grounds[0].obstacleGroup, second = grounds[1].obstacleGroup;
        RunScene.Step();
        Assert.Equal(5, Shown(first).Length);
        ObstacleComponent rock = Next(1001), buoy = Next(1011);

        RunScene.RunTo(100);
        Assert.All(Shown(first), o => Assert.True(Ahead(o) > -40));
        Assert.Single(Shown(first));

        StepUntil(() => GroundManager.instance.curGround == grounds[1]);
        Assert.Empty(Shown(first));
        Assert.Equal(3, Shown(second).Length);
        RunScene.Step();
        Assert.Equal(6, Shown(second).Length);
        Assert.Contains(rock, Shown(second));
        Assert.Contains(buoy, Shown(second));
        Assert.Null(Next(1003));
        StepUntil(() => Next(1003) != null);
        Assert.True(Vector3.Distance(Next(1003).transform.position, P.trans.position) < 60);
        for (int i = 0; i < 40; i++, RunScene.Step()) Assert.InRange(buoy.transform.localPosition.y, -0.301f, 0.301f);
    }

    // Job 5: each frame an obstacle wakes by distance or by its trigger box, plays its animation mode, and starts its
    // particles and sound at their distances.
    [Fact]
    public void EachFrame_ActivationAnimationParticlesAndSound()
    {
        TestEnv.Fresh();
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            RunScene.Start(3);
            RunScene.Step(2);
            ObstacleComponent[] shown = Object.FindObjectsOfType<ObstacleComponent>();
            ObstacleComponent idle = Array.Find(shown, o => o.animType == ObstacleAnimType.待机循环 && o.obstacleID == 1001),
                once = Array.Find(shown, o => o.animType == ObstacleAnimType.距离触发一个动画), random = Array.Find(shown, o => o.animType == ObstacleAnimType.随机动画);
            StepUntil(() => idle.anim.IsPlaying("idle"), 2);
            Assert.True(random.anim.IsPlaying(random.animClip.name));
            Assert.False(once.anim.IsPlaying("active"));
            Assert.False(idle.particle.activeSelf);
            StepUntil(() => idle.particle.activeSelf);
            Assert.InRange(Ahead(idle), 0, 30);
            Assert.True(idle.particle.GetComponent<ParticleSystem>().isPlaying);
            Assert.Contains("sound: 浪花音效", log.ToString());
            StepUntil(() => once.anim.IsPlaying("active"));
            Assert.InRange(Ahead(once), 0, 20);

            ObstacleComponent log2 = RunUpTo(1010, 40), boat = Next(1009);
            Vector3 logAt = log2.ObstacleTrans.position, boatAt = boat.ObstacleTrans.position;
            StepUntil(() => Ahead(log2.splineObstacleAttribute.triggerTarget) < 3);
            Assert.Equal(logAt, log2.ObstacleTrans.position);
            RunScene.Step(5);
            Assert.NotEqual(logAt, log2.ObstacleTrans.position);
            Assert.Equal(boatAt, boat.ObstacleTrans.position);
            StepUntil(() => boat.ObstacleTrans.position != boatAt);
            Assert.InRange(Ahead(boat), 0, 31);

            ObstacleComponent bridge = Next(1012);
            Transform piece = bridge.anim.transform;
            Assert.False(piece.gameObject.activeSelf);
            StepUntil(() => piece.gameObject.activeSelf);
            Assert.InRange(Ahead(bridge), 0, 20);
            Vector3 pieceAt = piece.position;
            RunScene.Step(5);
            Assert.True(Vector3.Distance(pieceAt, piece.position) > 1);
        }
        finally { Console.SetOut(console); }
    }

    // Job 6: touching an obstacle has its result's effect: a boost, a hurt by the level's damage, knocked away without a hurt,
    // a tutorial tip once, rolling under a bar, a bounce, and the end of the run.
    [Fact]
    public void Touching_EachResultHasItsEffect()
    {
        TestEnv.Fresh();
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            RunScene.Start(1);
            RunScene.Swipe(SwipeDir.Right);
            StepUntil(() => C.isSpeedUp);
            RunScene.Step(5);
            Assert.True(P.currentSpeed > 40);
            StepUntil(() => HP < 3);
            Assert.Equal(3 - LevelModelManager.Instance.GetObstacleDamage(), HP);
            RunScene.Swipe(SwipeDir.Left);
            StepUntil(() => C.trackId == 0 && !C.isShiftMove);
            ObstacleComponent barrel = RunUpTo(1004, 20);
            StepUntil(() => barrel.ObstacleTrans.position.y > 1);
            Assert.Equal(2f, HP);

            StepUntil(() => PlayerPrefs.GetInt("teach_obstacle") == 1);
            Assert.Contains("speak: 熊二: 躲开障碍", log.ToString());
            Assert.Contains("effect: TipEffect", log.ToString());
            ObstacleComponent bar = RunUpTo(1003, 10);
            RunScene.Swipe(SwipeDir.Down);
            StepUntil(() => Ahead(bar) < -3);
            Assert.Equal(2f, HP);
            RunUpTo(1006, 5);
            StepUntil(() => C.isBounce);
            StepUntil(() => RunScene.ResultOpen);
            Assert.Equal(GameState.LevelComplete, Master.GameState);
            Assert.True(UIGameResult.Instance.successUI.gameObject.activeSelf);
        }
        finally { Console.SetOut(console); }
    }

    // Job 7: an obstacle is knocked away by jumping over it, by running into it invincible (as a skill makes the runner),
    // or by a tap on it; knocked away it flies off and goes.
    [Fact]
    public void KnockAway_ByJumpSkillAndTap()
    {
        TestEnv.Fresh();
        RunScene.Start(1);
        ObstacleComponent stump = RunUpTo(1002, 20);
        RunScene.Swipe(SwipeDir.Right);
        StepUntil(() => Ahead(stump) < 6);
        float hp = HP;
        RunScene.Swipe(SwipeDir.Up);
        StepUntil(() => stump.ObstacleTrans.position.y > 2);
        Assert.Equal(hp, HP);
        StepUntil(() => !stump.gameObject.activeSelf, 60);

        TestEnv.Fresh();
        RunScene.Start(3);
        C.isInvicinble = true;
        RunScene.Swipe(SwipeDir.Left);
        ObstacleComponent rock = RunUpTo(1001, 10);
        StepUntil(rock.CheckHitFly);
        Assert.Equal(3f, HP);
        RunScene.Swipe(SwipeDir.Right);
        ObstacleComponent mine = RunUpTo(1014, 25);
        Input.mousePosition = Camera.main.WorldToScreenPoint(mine.transform.position + Vector3.up);
        Input.SetMouseButton(0, true);
        RunScene.Step();
        Input.SetMouseButton(0, false);
        StepUntil(() => !mine.gameObject.activeSelf, 60);
    }

    // Job 8: a fall (DropCamera) ends the runner; his resurrection clears this obstacle and the harmful ones up to the
    // distance ahead back into the pool, and leaves the others.
    [Fact]
    public void Resurrection_ClearsHarmfulObstaclesAhead()
    {
        TestEnv.Fresh();
        RunScene.Start(2);
        ObstacleComponent whirlpool = RunUpTo(1015, 12);
        RunScene.Swipe(SwipeDir.Right);
        StepUntil(() => HP == 0);
        ObstacleComponent barrel = Next(1004), bar = Next(1003);
        Assert.True(Ahead(bar) < 40);
        P.resurrectClearObstcleEvent(40);
        Assert.False(whirlpool.gameObject.activeSelf);
        Assert.False(bar.gameObject.activeSelf);
        Assert.True(barrel.gameObject.activeSelf);
    }

    // Job 9: moving containers carry their obstacles (two-point and along a spline), a ferry carries the runner to its end,
    // a keyframed boat moves once the runner is at its mark, and a scripted gate runs its steps.
    [Fact]
    public void Moving_ContainersFerryKeyframeAndScriptedSteps()
    {
        TestEnv.Fresh();
        RunScene.Start(3);
        RunScene.Step(2);
        ObstacleContainer two = GroundManager.instance.grounds[0].obstacleGroup.obstacleContainers[0];
        Vector3 at = two.transform.position;
        RunScene.Step(10);
        Assert.True(Vector3.Distance(at, two.transform.position) > 1);

        ObstacleContainer spline = GroundManager.instance.grounds[2].obstacleGroup.obstacleContainers[0];
        ObstacleComponent ferry = RunUpTo(1016, 20);
        Assert.True(Vector3.Distance(spline.Child.position, spline.transform.position) > 1);
        StepUntil(() => C.IsAutoMove);
        RunScene.Step(5);
        Assert.Equal(ferry.ObstacleTrans.position, P.trans.position);
        Assert.True(Vector3.Distance(ferry.ObstacleTrans.position, ferry.transform.position) > 3);
        StepUntil(() => !C.IsAutoMove, 60);
        Assert.True(Vector3.Distance(ferry.ObstacleTrans.position, ferry.transform.position) > 19);

        ObstacleComponent gate = RunUpTo(1013, 100), boat = Next(1009);
        Transform door = gate.transform.Find("Gate"), light = door.Find("Light");
        Assert.False(light.gameObject.activeSelf);
        Vector3 boatAt = boat.ObstacleTrans.position;
        StepUntil(() => light.gameObject.activeSelf);
        Assert.True(door.localPosition.y > 2.9f);
        StepUntil(() => boat.ObstacleTrans.position != boatAt);
        Assert.InRange(Vector3.Distance(P.trans.position, boat.transform.position), 20, 40);

        // A local path to the default end point, turning as it goes, ends there.
        Transform self = new GameObject("Mover").transform, model = new GameObject("Model").transform;
        model.parent = self;
        MoveObstacleAttribute move = new MoveObstacleAttribute { Self = self, child = model, spaceType = MoveSpaceType.相对局部位置移动, Speed = 4, isLoop = false };
        move.Reset();
        for (int i = 0; i < 15; i++) { RunScene.Step(); move.Update(); }
        Near(move.PointB, model.localPosition);
    }

    // Job 10: the sweep knocks away the harmful obstacles it touches ahead, but not a skill-protected one nor one whose
    // result does not hurt; an activatable obstacle picks one of its allowed directions.
    [Fact]
    public void Sweep_KnocksAwayHarmfulObstaclesAhead()
    {
        TestEnv.Fresh();
        RunScene.Start(2);
        RunScene.Step(3);
        ObstacleComponent rock = Next(1001), barrel = Next(1004), buoy = Next(1011);
        ObstacleComponent guarded = Array.Find(Object.FindObjectsOfType<ObstacleComponent>(), o => o.skillProtected);
        ObstacleClearControl.Play("Sweep");
        RunScene.Step(30);
        Assert.True(rock.CheckHitFly());
        Assert.True(buoy.CheckHitFly());
        Assert.False(guarded.CheckHitFly());
        Assert.False(barrel.CheckHitFly());
        RunScene.Step(40);
        Assert.False(rock.gameObject.activeSelf);
        Assert.Equal(4, guarded.GetMoveDir());
        Assert.Contains(buoy.GetMoveDir(), new[] { 2, 3 });
    }
}
