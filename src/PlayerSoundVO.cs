using System;

/// <summary>
/// A sound the player plays when an obstacle asks.
/// </summary>
[Serializable]
public class PlayerSoundVO
{
}
