using System;
using UnityEngine;

/// <summary>
/// Running along the ground manager's spline, whose time is the road's distance: it starts where the run has got to
/// and goes on by the distance run; the spline's pose there gives the direction, and the lanes lie roadWidth apart
/// across it.
/// </summary>
[Serializable]
public class SplineRun : CharacterState
{
    [NonSerialized] SplineObstacleInterpolator spline;
    float time;

    public void Reset(SplineObstacleInterpolator spline)
    {
        this.spline = spline;
        time = DynamicData.RunDistance;
    }

    public override Vector3 GetMoveDirect()
    {
        return spline == null ? Vector3.zero : spline.GetQuaternionAtTime(time) * Vector3.forward;
    }

    protected override bool GetLanePoint(out Vector3 point)
    {
        point = Vector3.zero;
        if (spline == null)
            return false;
        Quaternion rot = spline.GetQuaternionAtTime(time);
        point = spline.GetHermiteAtTime(time) + rot * Vector3.right * (character.trackId * owner.roadWidth);
        return true;
    }

    public override Vector3 UpdateState(float dt)
    {
        time += owner.currentSpeed * dt;
        return base.UpdateState(dt);
    }
}
