using UnityEngine;

/// <summary>
/// The level's NPCs, which may take pickups before the player.
/// </summary>
public class PlebManager : MonoBehaviour
{
    public static PlebManager Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>True when an NPC took the pickup at the position.</summary>
    public bool HitItem(Vector3 position, int spawnID, PickupData[] pickupDatas)
    {
        return false;
    }
}
