using System;
using UnityEngine;

/// <summary>
/// Running along an NPC obstacle's path: the runner goes the way the NPC faces, its lanes roadWidth apart
/// across the NPC's line.
/// </summary>
[Serializable]
public class PathRun : CharacterState
{
    [NonSerialized] PlebObstacle plebObstacle;

    public void Reset(PlebObstacle plebObstacle)
    {
        this.plebObstacle = plebObstacle;
    }

    public override Vector3 GetMoveDirect()
    {
        return plebObstacle == null ? Vector3.zero : plebObstacle.transform.forward;
    }

    protected override bool GetLanePoint(out Vector3 point)
    {
        point = Vector3.zero;
        if (plebObstacle == null)
            return false;
        Transform path = plebObstacle.transform;
        point = path.position + path.forward * Vector3.Dot(owner.trans.position - path.position, path.forward)
            + path.right * (character.trackId * owner.roadWidth);
        return true;
    }
}
