using UnityEngine;

/// <summary>
/// An NPC obstacle with its own path (PathRun follows it).
/// </summary>
public class PlebObstacle : MonoBehaviour
{
    public void OnShowObstacles()
    {
    }
}
