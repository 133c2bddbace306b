using UnityEngine;

/// <summary>
/// An obstacle an escorting enemy puts down.
/// </summary>
public class DefendEnemyObstacle : MonoBehaviour
{
    public void Init()
    {
    }
}
