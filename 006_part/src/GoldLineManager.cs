using UnityEngine;

/// <summary>
/// The coin lines of the level.
/// </summary>
public class GoldLineManager : MonoBehaviour
{
    public static GoldLineManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void HitPickup(int spawnID)
    {
    }
}
