using UnityEngine;

/// <summary>
/// A runner's movement mode (Running, SplineRun, PathRun): lanes, jump and roll, and the direction along the ground.
/// </summary>
public abstract class CharacterState
{
    /// <summary>The factor of CharacterControl.GetCurrentSpeed.</summary>
    public static float speedMultiplier = 1f;

    public virtual void Init()
    {
    }

    public virtual Vector3 GetMoveDirect()
    {
        return Vector3.zero;
    }

    public virtual void HandleSwipe(SwipeDir dir)
    {
    }

    public virtual void StartAcc(float accTime, bool speedUp, int accType)
    {
    }

    public virtual void StopAcc()
    {
    }

    public virtual void BounceToPosition(Vector3 start, Vector3 target, float flySpeed, float gravity, TriggerResultData.TypeAnimation animationType, float distanceClear, int bounceType)
    {
    }

    /// <summary>Takes the lane nearest the position.</summary>
    public virtual void ResetTrackId(Vector3 position)
    {
    }

    public virtual void CheckGroundPath(bool isForce)
    {
    }
}
