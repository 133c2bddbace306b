/// <summary>
/// The run's global state.
/// </summary>
public static class Master
{
    public static GameState GameState;
    public static GameMode gameMode;

    public static bool IsGameRun()
    {
        return GameState == GameState.Running;
    }
}
