using UnityEngine;

/// <summary>
/// The coin lines of the level: told of each pickup the player collects.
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
