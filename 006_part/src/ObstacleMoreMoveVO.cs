using UnityEngine;

/// <summary>
/// A running move of a multi-step obstacle: takes target to value over time; Update it each frame until IsComplete.
/// </summary>
public abstract class ObstacleMoreMoveVO
{
    protected Transform target;
    protected Vector3 value;
    protected float time;

    protected ObstacleMoreMoveVO(Transform target, Vector3 value, float time)
    {
        this.target = target;
        this.value = value;
        this.time = time;
    }

    public abstract void Update(float dt);

    public bool IsComplete()
    {
        return true;
    }
}
