using System;

/// <summary>
/// Running along an NPC obstacle's path.
/// </summary>
[Serializable]
public class PathRun : CharacterState
{
    public void Reset(PlebObstacle plebObstacle)
    {
    }
}
