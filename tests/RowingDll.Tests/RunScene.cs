using UnityEngine;

// The run scene as the example enters it: the map's start (Program.ShowMap), then the run scene's root objects
// (the game's GameControl.EnterRun), stepped a frame (Program.Frame seconds) at a time.
static class RunScene
{
    public static PlayerControl Player => PlayerControl.Instance;

    // Boots the map and enters the run of the level the map points at (or of level, when given); after one
    // frame the level is loaded and the player stands on lane 0 at its start.
    public static PlayerControl Start(int level = 0)
    {
        Program.ShowMap();
        if (level > 0) ModelLevelManager.instance.CurLevelID = level;
        GameControl.EnterRun();
        Step();
        return Player;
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
