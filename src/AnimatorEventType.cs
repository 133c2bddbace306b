/// <summary>
/// Animations the player's animator is told to play (PlayerControl.OnAnimatorPlay).
/// </summary>
public enum AnimatorEventType
{
    Run,
    Stand,
}
