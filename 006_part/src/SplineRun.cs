using System;

/// <summary>
/// Running along the ground manager's spline.
/// </summary>
[Serializable]
public class SplineRun : CharacterState
{
    public void Reset(SplineObstacleInterpolator spline)
    {
    }
}
