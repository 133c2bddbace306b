using UnityEngine;

/// <summary>
/// The flower road: the food the player eats on it.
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
