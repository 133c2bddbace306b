using UnityEngine;

/// <summary>
/// Moves a target's local position from where it is to a value over a time.
/// </summary>
public class ObstacleMoreMovePosVO : ObstacleMoreMoveVO
{
    Vector3 start;

    public ObstacleMoreMovePosVO(Transform target, Vector3 value, float time) : base(target, value, time)
    {
        start = target.localPosition;
    }

    public override void Update(float dt)
    {
        target.localPosition = Vector3.Lerp(start, value, Advance(dt));
    }
}
