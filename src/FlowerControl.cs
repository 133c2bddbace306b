using UnityEngine;

/// <summary>
/// The flower road: while it is open (IsOpen), the player eats its food, pickups and obstacles. Nothing here names a
/// food, so no pickup is one.
/// </summary>
public class FlowerControl : MonoBehaviour
{
    public static FlowerControl Instance;
    public static bool IsOpen;

    void Awake()
    {
        Instance = this;
    }

    public bool CheckEatPickupFood(int spawnID)
    {
        return false;
    }

    public void EatPickupFood(int spawnID)
    {
    }

    public void EatObstacleFood(int obstacleID)
    {
    }
}
