using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The coin lines of the level: counts the pickups of each kind the player collects.
/// </summary>
public class GoldLineManager : MonoBehaviour
{
    public static GoldLineManager Instance;

    /// <summary>Collected pickups by spawnID.</summary>
    public Dictionary<int, int> hitCounts = new Dictionary<int, int>();

    void Awake()
    {
        Instance = this;
    }

    public void HitPickup(int spawnID)
    {
        int count;
        hitCounts.TryGetValue(spawnID, out count);
        hitCounts[spawnID] = count + 1;
    }
}
