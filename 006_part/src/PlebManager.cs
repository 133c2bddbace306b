using UnityEngine;

/// <summary>
/// The level's NPCs, which take the pickups they reach before the player does.
/// </summary>
public class PlebManager : MonoBehaviour
{
    public static PlebManager Instance;

    /// <summary>The NPCs that take pickups; inactive ones take none.</summary>
    public Transform[] plebs;
    /// <summary>How near an NPC must come to a pickup to take it.</summary>
    public float hitDistance = 1.5f;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>True when an NPC took the pickup at the position.</summary>
    public bool HitItem(Vector3 position, int spawnID, PickupData[] pickupDatas)
    {
        for (int i = 0; i < plebs.Length; i++)
        {
            if (plebs[i] != null && plebs[i].gameObject.activeInHierarchy && Vector3.Distance(plebs[i].position, position) < hitDistance)
                return true;
        }
        return false;
    }
}
