using UnityEngine;

// The run scene as the example enters it: the map's start (Program.ShowMap), then the run scene's root objects
// (the game's GameControl.EnterRun), stepped a frame (Program.Frame seconds) at a time.
static class RunScene
{
    public static PlayerControl P => PlayerControl.Instance;
    public static Character C => P.character;

    // Boots the map and enters the run of the level the map points at (or of level, when given); after one
    // frame the level is loaded and the player stands on lane 0 at its start.
    public static void Start(int level = 0)
    {
        Program.ShowMap();
        if (level > 0) ModelLevelManager.instance.CurLevelID = level;
        GameControl.EnterRun();
        Step();
    }

    // A trigger box tagged tag, ahead metres in front of the player on lane (-1..1); long boxes reach along the road.
    public static GameObject Box(string tag, float ahead, int lane = 0, float length = 2f)
    {
        GameObject go = new GameObject(tag) { tag = tag };
        go.transform.position = P.trans.position + P.trans.forward * ahead + P.trans.right * (3f * lane) + Vector3.up * 0.5f;
        go.transform.rotation = P.trans.rotation;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(1.5f, 1f, length);
        return go;
    }

    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Host.Step(Program.Frame);
    }

    // A finger swipe in the middle of the screen (two frames).
    public static void Swipe(SwipeDir dir)
    {
        for (int f = 0; f < 2; f++)
        {
            Input.SetTouches(Program.Swipe(dir, f));
            Step();
        }
    }

    // A key pressed for one frame.
    public static void Key(KeyCode key)
    {
        Input.SetKey(key, true);
        Step();
        Input.SetKey(key, false);
    }

    // Steps until the run has gone distance metres or its result screen is open (at most maxFrames).
    public static void RunTo(float distance, int maxFrames = 400)
    {
        for (int i = 0; i < maxFrames && DynamicData.RunDistance < distance && !ResultOpen; i++) Step();
    }

    public static bool ResultOpen => UIGameResult.Instance != null && UIGameResult.Instance.gameObject.activeSelf;
}
