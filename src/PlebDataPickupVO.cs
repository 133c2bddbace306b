using System;

/// <summary>
/// A pickup an NPC drops: its type and number.
/// </summary>
[Serializable]
public class PlebDataPickupVO
{
    public PickUpType type;
    public int num;
}
