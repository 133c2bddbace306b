using UnityEngine;

/// <summary>
/// Turns a target's local rotation from where it is to a value (Euler angles) over a time.
/// </summary>
public class ObstacleMoreMoveRotVO : ObstacleMoreMoveVO
{
    Quaternion start;

    public ObstacleMoreMoveRotVO(Transform target, Vector3 value, float time) : base(target, value, time)
    {
        start = target.localRotation;
    }

    public override void Update(float dt)
    {
        target.localRotation = Quaternion.Lerp(start, Quaternion.Euler(value), Advance(dt));
    }
}
