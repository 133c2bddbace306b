/// <summary>
/// A music point's judgement.
/// </summary>
public enum MusicPointState
{
    NONE,
    HIT,
    LOSE,
}
