using UnityEngine;

/// <summary>
/// An NPC obstacle with its own path (PathRun follows it): shown again on every show of its group.
/// </summary>
public class PlebObstacle : MonoBehaviour
{
    public void OnShowObstacles()
    {
        gameObject.SetActive(true);
    }
}
