/// <summary>
/// A swipe's direction. Level data stores it as a number: 0 up, 1 down, 2 left, 3 right (an obstacle's
/// swipeDisable one-based, its autoSwipe and a road-change trigger's swipeDir as is); None and Middle (a swipe
/// too short to count) are never stored.
/// </summary>
public enum SwipeDir
{
    Up,
    Down,
    Left,
    Right,
    None,
    Middle,
}
