using UnityEngine;
using static RunScene;

// 006: the run, from the start as the example enters it (RunScene): the runner, its controls and the run's end.
public class Part006RunTests
{
    // An obstacle with its result: a box tagged Obstacle holding an ObstacleComponent.
    static ObstacleComponent Obstacle(TriggerResult result, float ahead, int lane = 0, float length = 2f)
    {
        ObstacleComponent obstacle = Box("Obstacle", ahead, lane, length).AddComponent<ObstacleComponent>();
        obstacle.triggerResult = result;
        return obstacle;
    }

    static float Side => Vector3.Dot(P.trans.position - GroundManager.instance.curGround.GetTrackInfo(P.trans.position, 0).point, P.trans.right);

    [Fact]
    public void TheRunStartsOnTheLevelTheMapPointsAt()
    {
        TestEnv.Fresh();
        RunScene.Start();
        Assert.Equal(GameState.Running, Master.GameState);
        Assert.True(GameHelper.isGame);
        Assert.Equal(1, UGameDataManager.getVali(GameData.GameLevel_Id));
        Assert.Equal(1001, UGameDataManager.getVali(GameData.Role_Id));
        Assert.Equal(1001, DataManager.getDataCurrent(UDataType.role));
        Ground[] grounds = GroundManager.instance.grounds;
        Assert.Equal(3, grounds.Length);
        Assert.Equal(0, C.trackId);
        Assert.Same(grounds[0], GroundManager.instance.curGround);
        Assert.True(Vector3.Distance(grounds[0].StartPoint.position, P.trans.position) < 1f);
        // Each ground's group stands on it; its lanes lie roadWidth apart.
        Assert.Same(grounds[1], grounds[1].obstacleGroup.CurrGround);
        Assert.Equal(3f, Vector3.Distance(grounds[1].trackNodes[0].nodes[5].position, grounds[1].trackNodes[1].nodes[5].position), 3);
    }

    // Job 1: a swipe or a key steers; lanes stop at the edges; a short stroke waits; a disabled direction is dropped.
    [Fact]
    public void SwipesAndKeysSteerTheRunner()
    {
        TestEnv.Fresh();
        RunScene.Start();
        RunScene.Swipe(SwipeDir.Left);
        RunScene.Swipe(SwipeDir.Left);
        Assert.Equal(-1, C.trackId);
        RunScene.Step(10);
        Assert.Equal(-3f, Side, 1);
        RunScene.Key(KeyCode.D);
        RunScene.Key(KeyCode.D);
        RunScene.Key(KeyCode.D);
        Assert.Equal(1, C.trackId);
        RunScene.Swipe(SwipeDir.Up);
        Assert.True(C.isJump);
        RunScene.Step(5);
        Assert.True(P.trans.position.y > 1f);
        RunScene.Key(KeyCode.S);
        Assert.True(C.isRoll);
        RunScene.Step(10);
        Assert.False(C.isJump);
        Assert.Equal(0f, P.trans.position.y, 2);
        RunScene.Step(20);
        Assert.False(C.isRoll);

        // A stroke of a pixel is too short: it waits, and fires once the finger has gone far enough.
        Vector2 at = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Input.SetTouches(new Touch { position = at, phase = TouchPhase.Began });
        RunScene.Step();
        Input.SetTouches(new Touch { position = at + new Vector2(-1, 0), phase = TouchPhase.Moved });
        RunScene.Step();
        Assert.Equal(1, C.trackId);
        Input.SetTouches(new Touch { position = at + new Vector2(-200, 0), phase = TouchPhase.Moved });
        RunScene.Step();
        Assert.Equal(0, C.trackId);

        P.SetSwipeDisable(SwipeDir.Left, true);
        RunScene.Swipe(SwipeDir.Left);
        RunScene.Key(KeyCode.A);
        Assert.Equal(0, C.trackId);
    }

    // Job 2: while the tutorial waits for a gesture, only that one passes, and a step ends only on its own gesture
    // given during it (a wrong first swipe, or a wrong one in a step that waits for what the one before did, does not).
    [Fact]
    public void TheTutorialLetsOnlyItsGestureThrough()
    {
        TestEnv.Fresh();
        RunScene.Start();
        TutorialManager tutorial = GameControl.instance.tutorialManager;
        tutorial.isTutorial = true;
        tutorial.curGesture = Gesture.swipeLeft;
        RunScene.Swipe(SwipeDir.Left);
        Assert.Equal(0, C.trackId);
        tutorial.isEnableInput = true;
        RunScene.Swipe(SwipeDir.Up);
        Assert.False(C.isJump);
        Assert.True(tutorial.isTutorial);
        RunScene.Swipe(SwipeDir.Left);
        Assert.Equal(-1, C.trackId);
        Assert.False(tutorial.isTutorial);

        tutorial.curGesture = Gesture.swipeDown;
        tutorial.isTutorial = true;
        RunScene.Swipe(SwipeDir.Down);
        Assert.False(tutorial.isTutorial);
        tutorial.isTutorial = true;
        RunScene.Swipe(SwipeDir.Right);
        Assert.Equal(-1, C.trackId);
        Assert.True(tutorial.isTutorial);
    }

    // Job 3: contacts by tag reach the runner (a bomb, an obstacle); the same obstacle hits again only after 2 s; with
    // no HP left the fail screen opens. (A death collider and the end door: the camera tests' death and win.)
    [Fact]
    public void ContactsByTagHurtAndKill()
    {
        TestEnv.Fresh();
        RunScene.Start();
        Box("Bomb", 10);
        RunScene.Step(10);
        Assert.Equal(2f, C.healthy.HealthyValue);

        // A long obstacle on lane 0: hit, left and entered again at once: no second hit; after 2 s: a hit.
        Obstacle(TriggerResult.Hurt, 10, 0, 120);
        RunScene.Step(10);
        Assert.Equal(1f, C.healthy.HealthyValue);
        RunScene.Swipe(SwipeDir.Right);
        RunScene.Step(5);
        RunScene.Swipe(SwipeDir.Left);
        RunScene.Step(5);
        Assert.Equal(1f, C.healthy.HealthyValue);
        RunScene.Swipe(SwipeDir.Right);
        RunScene.Step(30);
        RunScene.Swipe(SwipeDir.Left);
        RunScene.Step(5);
        Assert.Equal(0f, C.healthy.HealthyValue);
        Assert.True(RunScene.ResultOpen);
        Assert.True(UIGameResult.Instance.failUI.gameObject.activeSelf);
    }

    // Job 4: invincible or shielded runners are not hurt; a hit costs the level's damage; a pit kills and the run fails.
    [Fact]
    public void ObstaclesHurtByTheRules()
    {
        TestEnv.Fresh();
        RunScene.Start();
        C.isInvicinble = true;
        ObstacleComponent flown = Obstacle(TriggerResult.Hurt, 10);
        RunScene.Step(10);
        Assert.Equal(3f, C.healthy.HealthyValue);
        Assert.True(flown.CheckHitFly());

        C.isInvicinble = false;
        RunScene.Key(KeyCode.Alpha2);
        Assert.True(C.isShield);
        Obstacle(TriggerResult.Hurt, 10);
        RunScene.Step(10);
        Assert.Equal(3f, C.healthy.HealthyValue);
        Assert.False(C.isShield);
        Assert.True(C.isInvicinble);
        RunScene.Step(40);
        Assert.False(C.isInvicinble);

        Obstacle(TriggerResult.Hurt, 10);
        RunScene.Step(10);
        Assert.Equal(3f - LevelModelManager.Instance.GetObstacleDamage(), C.healthy.HealthyValue);
        Assert.True(P.hurtEffectObj.activeSelf);

        Obstacle(TriggerResult.DropCamera, 10);
        RunScene.Step(10);
        Assert.Equal(0f, C.healthy.HealthyValue);
        Assert.Equal(0, PlayerPrefs.GetInt("KaiJiaCurStar"));
        Assert.True(UIGameResult.Instance.failUI.gameObject.activeSelf);
    }

    // Job 5: stopping, resuming and setting the speed; a boost raises the speed for its time, then it falls back.
    [Fact]
    public void SpeedStopsResumesAndBoosts()
    {
        TestEnv.Fresh();
        RunScene.Start();
        RunScene.Step(30);
        Assert.Equal(30f, P.currentSpeed, 1);
        P.StopRun();
        P.StopRun();
        P.SetMoveSpeed(25);
        Vector3 at = P.trans.position;
        RunScene.Step(5);
        Assert.Equal(at, P.trans.position);
        // It runs on from the speed set, easing back to the running speed.
        P.RestRun();
        RunScene.Step(3);
        Assert.InRange(P.currentSpeed, 27.5f, 28.5f);

        P.OnAcc(1f, true, 60f);
        RunScene.Step(18);
        Assert.True(C.isAcc);
        Assert.True(P.currentSpeed > 55f);
        Assert.Equal(GameMode.Acc, Master.gameMode);
        RunScene.Step(40);
        Assert.False(C.isAcc);
        Assert.Equal(70f, C.MaxSpeed);
        Assert.Equal(30f, P.currentSpeed, 1);

        P.OnAcc(1f, false, 22f);
        RunScene.Step(18);
        Assert.Equal(22f, P.currentSpeed, 1);
        RunScene.Step(40);
        Assert.Equal(30f, P.currentSpeed, 1);
    }

    // Job 6: the movement modes: along an NPC's path, back on the ground's lanes, along GroundManager's spline.
    [Fact]
    public void TheRunnerSwitchesMovementModes()
    {
        TestEnv.Fresh();
        RunScene.Start();
        RunScene.Step(10);
        PlebObstacle pleb = new GameObject("Pleb").AddComponent<PlebObstacle>();
        pleb.transform.position = P.trans.position + new Vector3(6, 0, 0);
        pleb.transform.rotation = Quaternion.Euler(0, 90, 0);
        P.OnCharacterStateChange(CharacterStateType.PathRun, pleb);
        Assert.True(P.IsPathRun());
        RunScene.Step(4);
        Assert.True(Vector3.Dot(Vector3.right, P.trans.forward) > 0.999f);
        Assert.Equal(pleb.transform.position.z, P.trans.position.z, 1);

        P.OnCharacterStateChange(CharacterStateType.Running, null);
        Assert.True(P.IsRuning());
        Assert.Equal(GameMode.NormalRun, Master.gameMode);
        Assert.Equal(1, C.trackId);
        RunScene.Step(20);
        Assert.True(Vector3.Dot(P.trans.forward, P.running.groundTrackInfo.direction) > 0.999f);
        Assert.Equal(3f, Side, 1);

        // Along the level's road (GroundManager's spline) from where the run has got to: in the bend of its second
        // ground (from 100 m, 45 degrees to the right over 60 m) he turns with the road, on his lane.
        C.isInvicinble = true;
        Vector3 along = P.trans.forward;
        P.OnCharacterStateChange(CharacterStateType.SplineRun, GroundManager.instance);
        Assert.True(P.IsSplineRun());
        Assert.Equal(GameMode.SplineRun, Master.gameMode);
        // The first direction after a change is the old one.
        Assert.Equal(along, P.GetMoveDirect());
        RunScene.Step(60);
        TrackInfo road = GroundManager.instance.grounds[1].GetTrackInfo(P.trans.position, 0);
        Assert.InRange(road.distance, 120f, 160f);
        Assert.True(Vector3.Dot(along, P.trans.forward) < 0.97f);
        Assert.True(Vector3.Dot(road.direction, P.trans.forward) > 0.99f);
        Assert.Equal(3f, Vector3.Dot(P.trans.position - road.point, P.trans.right), 0);
    }

    // Job 7: lanes and the counted auto-move flag in Character, the direction from GroundManager.
    [Fact]
    public void CharacterKeepsLanesAndFlags()
    {
        TestEnv.Fresh();
        RunScene.Start();
        C.ChangeTrack(1);
        C.ChangeTrack(-5);
        Assert.Equal(-1, C.trackId);
        C.IsAutoMove = true;
        C.IsAutoMove = true;
        C.IsAutoMove = false;
        Assert.True(C.IsAutoMove);
        float at = DynamicData.RunDistance;
        RunScene.Step(5);
        Assert.Equal(at, DynamicData.RunDistance);
        C.IsAutoMove = false;
        RunScene.Step(5);
        Assert.True(DynamicData.RunDistance > at);
        Ground second = GroundManager.instance.grounds[1];
        Transform[] middle = second.trackNodes[1].nodes, left = second.trackNodes[0].nodes;
        TrackInfo info = C.GetMoveDirection(Vector3.Lerp(middle[3].position, middle[4].position, 0.5f));
        Assert.Same(second, info.ground);
        Assert.Same(second, GroundManager.instance.curGround);
        Assert.Equal(3, info.id);
        Assert.True(Vector3.Distance(Vector3.Lerp(left[3].position, left[4].position, 0.5f), info.point) < 0.01f);
    }

    // Job 8: animations on rider, mount and pet; effects restart; LateUpdate removes a mount left behind.
    [Fact]
    public void AnimationsEffectsAndLateUpdateHousekeeping()
    {
        TestEnv.Fresh();
        RunScene.Start();
        RunScene.Swipe(SwipeDir.Up);
        Assert.True(P.characterModelCtrl.aniControl.animator.GetCurrentAnimatorStateInfo(0).IsName("Jump"));
        GameObject effect = new GameObject("Effect");
        ParticleSystem ps = new GameObject("Sparks").AddComponent<ParticleSystem>();
        ps.transform.SetParent(effect.transform);
        CharacterControl.PlayEffect(effect);
        Assert.True(ps.isPlaying);

        P.shipsContrl.Driver = new GameObject("Driver");
        P.shipsContrl.Driver.transform.position = P.trans.position + P.trans.forward * 2;
        RunScene.Step(5);
        Assert.NotNull(P.shipsContrl.Driver);
        RunScene.Step(10);
        Assert.Null(P.shipsContrl.Driver);

        C.characterController.enabled = false;
        RunScene.Step(102);
        Assert.True(C.characterController.enabled);
    }

    // Job 9: the debug keys use the role's skills and open the result screen.
    [Fact]
    public void DebugKeysUseSkillsAndOpenTheResult()
    {
        TestEnv.Fresh();
        RunScene.Start();
        RunScene.Key(KeyCode.Alpha1);
        Assert.True(C.isAcc);
        Assert.True(C.isInvicinble);
        RunScene.Key(KeyCode.Alpha3);
        RunScene.Key(KeyCode.Keypad0);
        Assert.Equal(GameState.Pause, Master.GameState);
        Assert.True(UIGameResult.Instance.successUI.gameObject.activeSelf);
    }

    // Job 11: level 1 run to its end (the runner turning with the road along its bend) wins with its stars; the win
    // screen's next plays level 2, whose coins win it; back on the map the progress shows and level 3 is next.
    [Fact]
    public void TheRunFromTheStartWins()
    {
        TestEnv.Fresh();
        RunScene.Start();
        Ground[] grounds = GroundManager.instance.grounds;
        RunScene.RunTo(150);
        Assert.Same(grounds[1], GroundManager.instance.curGround);
        RunScene.RunTo(180);
        Assert.True(Vector3.Dot(Vector3.forward, P.trans.forward) < 0.95f);
        RunScene.RunTo(1000);
        Assert.True(UIGameResult.Instance.successUI.gameObject.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("KaiJiaCurStar"));
        Assert.Equal(3, ModelLevelCompleteManager.instance.GetStarNum(1));

        UIGameResult.Instance.successUI.OnNextLevelBtnClick();
        RunScene.Step();
        Assert.Equal(2, UGameDataManager.getVali(GameData.GameLevel_Id));
        RunScene.RunTo(1000);
        Assert.True(UIGameResult.Instance.successUI.gameObject.activeSelf);
        Assert.Equal(15, UGameDataManager.getVali(GameData.PickUp_Id));
        Assert.Equal(2, ModelLevelCompleteManager.instance.GetStarNum(2));
        UIGameResult.Instance.successUI.OnRestartBtnClick();
        RunScene.Step();
        Assert.True(GameControl.instance == null);
        Assert.Equal(3, ModelLevelManager.instance.CurLevelID);
        LevelSymbolItem third = GameObject.Find("Map").transform.GetChild(2).GetComponent<LevelSymbolItem>();
        Assert.True(third.transform.Find("Guide").gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("DropBox/Box"));
    }

    static TrackChunkBehavior Road(Ground ground)
    {
        foreach (TrackChunkBehavior b in GroundManager.instance.GetComponentsInChildren<TrackChunkBehavior>())
            if (b.chunk == ground.chunks[0]) return b;
        return null;
    }

    // The road: chunks stand at their place with their pipe heads; a behaviour reused from a pipe chunk takes its new
    // collider; a time limit's result is the run's time.
    [Fact]
    public void RoadChunksStandInPlaceAndAReusedOneTakesItsNewCollider()
    {
        TestEnv.Fresh();
        RunScene.Start(3);
        Ground[] grounds = GroundManager.instance.grounds;
        TrackChunkBehavior pipes = Road(grounds[1]);
        Assert.Equal(grounds[1].StartPoint.position, pipes.transform.position);
        Transform head = pipes.transform.Find("PipeHeads/中道起点钢管接头");
        Assert.True(Vector3.Distance(grounds[1].StartPoint.position - grounds[1].StartPoint.up * 2f, head.position) < 0.01f);
        RunScene.RunTo(285);
        TrackChunkBehavior last = Road(grounds[3]);
        Assert.Same(pipes, last);
        Assert.False(last.transform.Find("PipeHeads").gameObject.activeSelf);
        Assert.Equal(last.trackMesh.vertices, last.trackObj.GetComponent<MeshCollider>().sharedMesh.vertices);
        // Level 3 is a time limit (90, 60, 45 s): its result, recorded as the level's best, is the run's time.
        RunScene.RunTo(1000);
        Assert.InRange(DynamicData.RunTime, 10f, 45f);
        Assert.Equal(3, PlayerPrefs.GetInt("KaiJiaCurStar"));
        Assert.Contains("#3,1,3," + (int)DynamicData.RunTime + "#", PlayerPrefs.GetString("complete_message"));
    }
}
