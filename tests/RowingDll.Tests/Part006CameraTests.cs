using System;
using System.IO;
using UnityEngine;
using static RunScene;

// 006: the run's cameras, from the start as the example enters it (RunScene): the follow camera and its effects,
// camera zones, the death, win and dodged-obstacle cameras, and animation-timed shake and sound.
public class Part006CameraTests
{
    static CameraFollow F => CameraFollow.Instance;

    // How far the camera sits behind the camera target and above it, along the target's axes.
    static float Behind => Vector3.Dot(F.target.forward, F.target.position - F.tr.position);
    static float Above => Vector3.Dot(F.target.up, F.tr.position - F.target.position);

    // A camera zone ahead metres in front of the player: a trigger sphere with its recorder.
    static CameraParameterRecorder Zone(float ahead)
    {
        GameObject go = new GameObject("CameraZone");
        go.transform.position = P.trans.position + P.trans.forward * ahead + Vector3.up;
        go.transform.rotation = P.trans.rotation;
        go.SetActive(false);
        go.AddComponent<SphereCollider>().isTrigger = true;
        CameraParameterRecorder zone = go.AddComponent<CameraParameterRecorder>();
        go.SetActive(true);
        return zone;
    }

    // Job 10: the camera starts on the level's preset behind the runner and keeps there; Fly and Acc modes scale it;
    // Disable stops it and OnCameraAttriChange sets it going with new multipliers.
    [Fact]
    public void TheFollowCameraKeepsTheLevelsPresetBehindTheRunner()
    {
        TestEnv.Fresh();
        RunScene.Start();
        Assert.Equal(9f, F.distance);
        Assert.Equal(4f, F.height);
        RunScene.Step(20);
        Assert.Equal(9f, Behind, 1);
        Assert.Equal(4f, Above, 1);
        Assert.Equal(60f, F.cam.fieldOfView, 1);
        // Fly: after 5 s the multipliers are forced to 1.1 (distance) and 0.7 (height) each frame, after the frame's
        // ease toward 1 has used them.
        P.StopRun(true);
        Master.gameMode = GameMode.Fly;
        RunScene.Step(120);
        float ease = 3f * Program.Frame;
        Assert.Equal(9f * Mathf.Lerp(1.1f, 1f, ease), Behind, 1);
        Assert.Equal(4f * Mathf.Lerp(0.7f, 1f, ease), Above, 1);
        Master.gameMode = GameMode.Acc;
        RunScene.Step(60);
        Assert.Equal(9f, Behind, 1);
        F.Disable();
        P.trans.position += P.trans.forward * 5f;
        RunScene.Step(5);
        Assert.Equal(14f, Behind, 1);
        Master.gameMode = GameMode.NormalRun;
        F.OnCameraAttriChange(0f, 2f, 2f);
        RunScene.Step(60);
        Assert.Equal(18f, Behind, 1);
        Assert.Equal(8f, Above, 1);
    }

    // Job 10: shake, blur, lens flare, water splash, speed lines and the up-down bob play and end.
    [Fact]
    public void CameraEffectsPlayAndEnd()
    {
        TestEnv.Fresh();
        RunScene.Start();
        P.StopRun(true);
        RunScene.Step(10);
        Vector3 rest = F.tr.position;
        F.ShakeCamera(0.5f, 0.3f);
        RunScene.Step();
        Assert.NotEqual(Vector3.zero, F.shakeOffset);
        Assert.True(Vector3.Distance(rest, F.tr.position) <= 0.5f * Mathf.Sqrt(3f));
        RunScene.Step(6);
        Assert.Equal(Vector3.zero, F.shakeOffset);
        F.OpenCameraBlur(20f, 5f, Color.white, 0.5f);
        Assert.True(F.BlurEffect.enabled);
        F.StartSpeedEffect(0.5f);
        Assert.True(F.AccParticle.activeSelf);
        F.StopHighJumpEffect();
        Assert.False(F.AccParticle.activeSelf);
        Assert.False(F.BlurEffect.enabled);
        F.ShowLensFlare(true);
        Assert.True(F.lensFlareObj.activeSelf);
        F.ShowWaterEffect();
        Assert.True(F.waterEffect.GetComponent<ParticleSystem>().isPlaying);
        RunScene.Step(21);
        Assert.False(F.waterEffect.activeSelf);
        // The bob: up to the amplitude, down to minus it, twice (a loop lasts about 0.3 s), then back at rest.
        Transform cam = F.upDownEffect.camera.transform;
        F.upDownEffect.StartEffect();
        float top = 0, bottom = 0;
        for (int i = 0; i < 16; i++)
        {
            RunScene.Step();
            top = Mathf.Max(top, cam.localPosition.y);
            bottom = Mathf.Min(bottom, cam.localPosition.y);
        }
        Assert.Equal(0.15f, top, 3);
        Assert.Equal(-0.15f, bottom, 3);
        Assert.Equal(Vector3.zero, cam.localPosition);
    }

    // Job 12.5: a zone sets its preset (targets and damping), a restoring zone puts the level's back, and a spline
    // zone blends the camera in to its path, plays it and blends out; a zone fires once per enable.
    [Fact]
    public void CameraZonesSetRestoreOrPlayAPath()
    {
        TestEnv.Fresh();
        RunScene.Start();
        CameraParameterRecorder preset = Zone(5f);
        preset.distance = 6f;
        preset.fieldOfView = 70f;
        preset.farClipPlane = 300f;
        preset.distanceDamping = 4f;
        Zone(20f).restorePreParam = true;
        RunScene.RunTo(7f);
        Assert.Equal(6f, F.distance);
        Assert.Equal(70f, F.fieldOfView);
        Assert.Equal(4f, F.distanceDamping);
        RunScene.RunTo(22f);
        Assert.Equal(9f, F.distance);
        Assert.Equal(60f, F.fieldOfView);
        Assert.Equal(10f, F.distanceDamping);
        // The path moves the camera within the rig (follow mode): from rest to a node and back (AutoClose), on a zone
        // turned across the road; the blends start from the camera's own pose and the turn never jumps.
        P.StopRun(true);
        CameraParameterRecorder path = Zone(0f);
        path.transform.rotation *= Quaternion.Euler(0, 90, 0);
        Transform[] nodes = { new GameObject("n0").transform, new GameObject("n1").transform };
        nodes[1].localPosition = new Vector3(1f, 0.5f, 2f);
        nodes[1].localRotation = Quaternion.Euler(0, 20, 0);
        foreach (Transform node in nodes)
            node.SetParent(path.transform, false);
        path.useSpline = path.AutoClose = true;
        path.mTransforms = nodes;
        path.duration = new[] { 0.5f, 0.5f };
        path.startTime = path.endTime = 0.2f;
        Transform cam = F.cam.transform;
        float nearest = 10f, farthest = 0f, turn = 0f;
        Quaternion last = cam.localRotation;
        for (int i = 0; i < 40; i++)
        {
            RunScene.Step();
            nearest = Mathf.Min(nearest, Vector3.Distance(cam.localPosition, nodes[1].localPosition));
            farthest = Mathf.Max(farthest, cam.localPosition.magnitude);
            turn = Mathf.Max(turn, (float)(2 * Math.Acos(Math.Min(1, Math.Abs(Quaternion.Dot(last, cam.localRotation)))) * 180 / Math.PI));
            last = cam.localRotation;
        }
        Assert.True(nearest < 0.1f);
        Assert.True(farthest < nodes[1].localPosition.magnitude + 0.1f);
        Assert.True(turn < 5f);
        Assert.Null(F.cameraSplineEvt);
        Assert.Equal(Vector3.zero, cam.localPosition);

        // A zone fires once per enable; a time-trigger zone leaves the camera to its trigger; once the level is
        // complete preset zones are ignored.
        preset.transform.position = P.trans.position + Vector3.up;
        RunScene.Step();
        Assert.Equal(9f, F.distance);
        preset.gameObject.SetActive(false);
        RunScene.Step();
        preset.gameObject.SetActive(true);
        RunScene.Step();
        Assert.Equal(6f, F.distance);
        CameraParameterRecorder timed = Zone(0f);
        timed.isTimeTrigger = true;
        timed.distance = 7f;
        RunScene.Step();
        LevelModelManager.Instance.isComplete = true;
        Zone(0f).distance = 8f;
        RunScene.Step();
        Assert.Equal(6f, F.distance);
    }

    // Job 12.6: dying turns to the death camera (and back to the level's); reaching the end with a star plays the
    // success camera in place of the follow camera.
    [Fact]
    public void DeathAndWinCameras()
    {
        TestEnv.Fresh();
        RunScene.Start();
        DeadCameraChanger dead = F.GetComponent<DeadCameraChanger>();
        WinCamera win = F.GetComponent<WinCamera>();
        Box("DeathCollider", 3f);
        RunScene.Step(3);
        Assert.True(RunScene.ResultOpen);
        Assert.Equal(14f, F.distance);
        Assert.Equal(50f, F.fieldOfView);
        Assert.False(win.failed.activeSelf);
        dead.RestoreCameraParam();
        Assert.Equal(9f, F.distance);
        TestEnv.Fresh();
        RunScene.Start();
        win = F.GetComponent<WinCamera>();
        RunScene.RunTo(110);
        Box("EndDoor", 3f);
        RunScene.Step(3);
        Assert.True(RunScene.ResultOpen);
        Assert.True(win.success.activeSelf);
        Assert.False(win.failed.activeSelf);
        Assert.False(F.cam.gameObject.activeInHierarchy);
        Assert.True(win.successAni.isPlaying);
        Assert.Same(win.success.GetComponentInChildren<Camera>(), Camera.main);
    }

    // Job 12.6: an obstacle the player jumps over flies at the screen: it rolls toward a point in front of the camera,
    // falls there and is then recycled. A clip's timed hit shakes the camera and plays its sound once per play.
    [Fact]
    public void DodgedObstaclesFlyAtTheScreenAndClipsShakeOnTime()
    {
        TestEnv.Fresh();
        RunScene.Start();
        GameObject root = Box("Untagged", 8f);
        UnityEngine.Object.Destroy(root.GetComponent<BoxCollider>());
        ObstacleComponent obstacle = root.AddComponent<ObstacleComponent>();
        obstacle.triggerType = TriggerType.上跳;
        GameObject body = Box("Obstacle", 0f);
        body.GetComponent<BoxCollider>().size = new Vector3(1.5f, 8f, 1f);
        body.SetActive(false);
        body.transform.SetParent(root.transform, true);
        Animation anim = body.AddComponent<Animation>();
        OnCollideCamera fly = body.AddComponent<OnCollideCamera>();
        anim.clip = fly.rollClip = Resources.Load<AnimationClip>("Test/roll");
        body.SetActive(true);
        fly.fallClip = anim.clip;
        RunScene.Key(KeyCode.W);
        for (int i = 0; i < 10 && !obstacle.isPause; i++)
            RunScene.Step();
        Assert.True(obstacle.isPause);
        Assert.False(body.GetComponent<BoxCollider>().enabled);
        for (int i = 0; i < 60 && !obstacle.isRecycle; i++)
            RunScene.Step();
        Assert.True(obstacle.isRecycle);
        // Pinned to the point until then (the camera has moved on by one frame since).
        Assert.Contains(F.collidePoints, p => Vector3.Distance(p.position, body.transform.position) < 2f);

        GameObject clipOwner = new GameObject("Boss");
        clipOwner.SetActive(false);
        Animation bossAnim = clipOwner.AddComponent<Animation>();
        bossAnim.clip = Resources.Load<AnimationClip>("Test/stomp");
        AnimationTime times = clipOwner.AddComponent<AnimationTime>();
        times.data = new[] { new AnimationTimeVO { key = "stomp", data = new[] { new AnimationTimeHitVO {
            time = 0.5f, isShake = true, shakeIntensity = 0.3f, shakeTime = 0.2f, isSound = true, soundName = "跺脚" } } } };
        clipOwner.SetActive(true);
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            // The hit at 0.5 s fires 0.1 s early: not at 0.35 s, by 0.45 s.
            bossAnim.Play("stomp");
            RunScene.Step(8);
            Assert.DoesNotContain("跺脚", log.ToString());
            RunScene.Step(3);
            Assert.Contains("跺脚", log.ToString());
            Assert.NotEqual(Vector3.zero, F.shakeOffset);
            RunScene.Step(20);
            bossAnim.Play("stomp");
            RunScene.Step(20);
        }
        finally { Console.SetOut(console); }
        Assert.Equal(2, log.ToString().Split("sound: 跺脚").Length - 1);
    }

    // Where the road has turned, a camera that does not turn slides across to stay behind the runner; a snap
    // (InitAdjust) puts it distance behind (along the world's forward) and height above, where one that does not
    // follow stays.
    [Fact]
    public void TheCameraStaysBehindWhenItDoesNotTurnOrFollow()
    {
        TestEnv.Fresh();
        RunScene.Start();
        RunScene.RunTo(170f);
        F.isAutoRotate = false;
        RunScene.Step(5);
        Assert.Equal(0f, Vector3.Dot(F.tr.right, F.target.position - F.tr.position), 1);
        F.isAutoRotate = true;
        F.isFollowTarget = false;
        F.InitAdjust();
        Vector3 snapped = F.tr.position;
        Assert.True(snapped - F.target.position == new Vector3(0f, 4f, -9f));
        RunScene.Step(5);
        Assert.True(snapped == F.tr.position);
    }

    // Slashing enemies bobs the camera on every maxHurtCount-th (3rd) hit of a quick streak, each hit within
    // slideEnemyInterval (0.1 s) of the one before; a slower hit starts a new streak.
    [Fact]
    public void TheBobPlaysOnEveryThirdQuickHit()
    {
        TestEnv.Fresh();
        RunScene.Start();
        P.StopRun(true);
        CameraUpDownEffect bob = F.upDownEffect;
        Transform cam = bob.camera.transform;
        for (int hit = 1; hit <= 3; hit++)
        {
            Assert.Equal(0f, cam.localPosition.y);
            bob.Refresh();
            RunScene.Step();
        }
        Assert.NotEqual(0f, cam.localPosition.y);
        RunScene.Step(20);
        for (int hit = 1; hit <= 3; hit++)
        {
            bob.Refresh();
            RunScene.Step(3);
            Assert.Equal(0f, cam.localPosition.y);
        }
    }
}
