using UnityEngine;

/// <summary>
/// An obstacle an escorting enemy puts down: a pooled prefab (group DefendObstacle, key its obstacleID), spawned and
/// then Init on every show of its group.
/// </summary>
public class DefendEnemyObstacle : MonoBehaviour
{
    public int obstacleID;

    public void Init()
    {
    }
}
