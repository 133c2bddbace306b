using UnityEngine;

/// <summary>
/// On the level's root: the level's NPCs (its groups' shown PlebObstacles) take the pickups they reach before the
/// player does.
/// </summary>
public class PlebManager : MonoBehaviour
{
    public static PlebManager Instance;

    /// <summary>How near an NPC must come to a pickup to take it.</summary>
    public float hitDistance = 1.5f;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>True when a shown NPC of the level took the pickup at the position.</summary>
    public bool HitItem(Vector3 position, int spawnID, PickupData[] pickupDatas)
    {
        foreach (PlebObstacle pleb in GetComponentsInChildren<PlebObstacle>())
        {
            if (Vector3.Distance(pleb.transform.position, position) < hitDistance)
                return true;
        }
        return false;
    }
}
