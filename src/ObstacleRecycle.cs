using UnityEngine;

/// <summary>
/// An obstacle's own hide distance behind the player.
/// </summary>
public class ObstacleRecycle : MonoBehaviour
{
    public float distance;
}
