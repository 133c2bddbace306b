/// <summary>
/// The turn input of a runner at a fork.
/// </summary>
public enum TurnDir
{
    None,
}
