using UnityEngine;

/// <summary>
/// The flower road: while it is open (IsOpen), the pickups listed in foodIds are food, and every food the player eats,
/// pickup or obstacle, is counted.
/// </summary>
public class FlowerControl : MonoBehaviour
{
    public static FlowerControl Instance;
    public static bool IsOpen;

    public int[] foodIds;
    public int eatCount;

    void Awake()
    {
        Instance = this;
    }

    public bool CheckEatPickupFood(int spawnID)
    {
        return IsOpen && System.Array.IndexOf(foodIds, spawnID) >= 0;
    }

    public void EatPickupFood(int spawnID)
    {
        eatCount++;
    }

    public void EatObstacleFood(int obstacleID)
    {
        eatCount++;
    }
}
