using UnityEngine;

/// <summary>
/// Moves a target's rotation (Euler angles) to a value over a time.
/// </summary>
public class ObstacleMoreMoveRotVO : ObstacleMoreMoveVO
{
    public ObstacleMoreMoveRotVO(Transform target, Vector3 value, float time) : base(target, value, time)
    {
    }

    public override void Update(float dt)
    {
    }
}
