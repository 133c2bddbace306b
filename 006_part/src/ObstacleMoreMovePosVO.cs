using UnityEngine;

/// <summary>
/// Moves a target's position to a value over a time.
/// </summary>
public class ObstacleMoreMovePosVO : ObstacleMoreMoveVO
{
    public ObstacleMoreMovePosVO(Transform target, Vector3 value, float time) : base(target, value, time)
    {
    }

    public override void Update(float dt)
    {
    }
}
