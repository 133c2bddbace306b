using UnityEngine;

/// <summary>
/// A running move of a multi-step obstacle: takes target to value over time; Update it each frame until IsComplete.
/// </summary>
public abstract class ObstacleMoreMoveVO
{
    protected Transform target;
    protected Vector3 value;
    protected float time;
    float elapsed;

    protected ObstacleMoreMoveVO(Transform target, Vector3 value, float time)
    {
        this.target = target;
        this.value = value;
        this.time = time;
    }

    public abstract void Update(float dt);

    /// <summary>Adds dt and gives how far the move is, 0 to 1 (1 at once for a time of 0).</summary>
    protected float Advance(float dt)
    {
        elapsed += dt;
        return time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
    }

    public bool IsComplete()
    {
        return elapsed >= time;
    }
}
