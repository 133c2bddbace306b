/// <summary>
/// The run's state (Master.GameState).
/// </summary>
public enum GameState
{
    Running,
    Pause,
    LevelComplete,
}
