using System;
using UnityEngine;

/// <summary>
/// Running along the ground's lanes (the mode every map has): the direction and the lane's point come from
/// GroundManager through Character.GetMoveDirection.
/// </summary>
[Serializable]
public class Running : CharacterState
{
    [NonSerialized] public TrackInfo groundTrackInfo;

    /// <summary>Back on the ground from another mode: the runner's place worked out again, on the lane nearest it.</summary>
    public void Reset()
    {
        CheckGroundPath(true);
        ResetTrackId(owner.trans.position);
    }

    public override Vector3 GetMoveDirect()
    {
        CheckGroundPath(false);
        return groundTrackInfo == null ? Vector3.zero : groundTrackInfo.direction;
    }

    protected override bool GetLanePoint(out Vector3 point)
    {
        point = groundTrackInfo == null ? Vector3.zero : groundTrackInfo.point;
        return groundTrackInfo != null;
    }

    public override void CheckGroundPath(bool isForce)
    {
        if (GroundManager.instance != null && GroundManager.instance.grounds != null && GroundManager.instance.grounds.Length > 0)
            groundTrackInfo = character.GetMoveDirection(owner.trans.position);
    }

    /// <summary>The lane whose nodes lie nearest the position.</summary>
    public override void ResetTrackId(Vector3 position)
    {
        Ground ground = groundTrackInfo != null ? groundTrackInfo.ground : GroundManager.instance.curGround;
        if (ground == null)
            return;
        int keep = character.trackId;
        TrackInfo middle = ground.GetTrackInfo(position, 0);
        float side = Vector3.Dot(position - middle.point, Vector3.Cross(Vector3.up, middle.direction).normalized);
        character.trackId = Mathf.Clamp((int)Math.Round(side / owner.roadWidth), -1, 1);
        if (character.trackId != keep)
            character.isShiftMove = true;
    }
}
