/// <summary>
/// The tutorial's expected gestures.
/// </summary>
public enum Gesture
{
    swipeLeft,
    swipeRight,
    swipeUp,
    swipeDown,
}
