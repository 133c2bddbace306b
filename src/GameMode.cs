/// <summary>
/// The run's camera and movement mode (Master.gameMode).
/// </summary>
public enum GameMode
{
    NormalRun,
    SplineRun,
    Fly,
    Acc,
}
