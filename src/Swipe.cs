using UnityEngine;

/// <summary>
/// One finger stroke on the screen, from its start to its end.
/// </summary>
public class Swipe
{
    public Vector2 start;
    public Vector2 end;
    public float startTime;
    public float endTime;
}
