using UnityEngine;

/// <summary>
/// An obstacle an escorting enemy puts down: a pooled prefab (group DefendObstacle, key its obstacleID), shown by Init.
/// </summary>
public class DefendEnemyObstacle : MonoBehaviour
{
    public int obstacleID;

    public void Init()
    {
        gameObject.SetActive(true);
    }
}
