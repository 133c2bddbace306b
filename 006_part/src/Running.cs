using System;

/// <summary>
/// Running along the ground's lanes (the mode every map has).
/// </summary>
[Serializable]
public class Running : CharacterState
{
    public TrackInfo groundTrackInfo;

    public void Reset()
    {
    }
}
