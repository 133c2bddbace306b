using UnityEngine;

/// <summary>
/// An obstacle's trigger box: the player entering it activates the obstacle (ObstacleComponent.ActiveTriggerResult).
/// </summary>
public class ActiveTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("Player"))
            return;
        ObstacleComponent obstacle = GetComponentInParent<ObstacleComponent>();
        if (obstacle != null)
            obstacle.ActiveTriggerResult();
    }

    /// <summary>
    /// The trigger box of a spline or broken-line obstacle under parent at the saved pose: the box given is reused
    /// (with its collider and ActiveTrigger), else one named Trigger_Box is made.
    /// </summary>
    public static Transform Place(Transform box, Transform parent, TriggerTargetInfo info)
    {
        if (box == null)
        {
            box = new GameObject("Trigger_Box").transform;
            BoxCollider added = box.gameObject.AddComponent<BoxCollider>();
            added.isTrigger = true;
            box.gameObject.layer = LayerMask.NameToLayer("Obstacle");
            box.gameObject.AddComponent<ActiveTrigger>();
        }
        box.parent = parent;
        if (info == null)
            return box;
        box.localPosition = info.localPosition;
        box.localRotation = info.localRotation;
        box.localScale = info.localScale;
        BoxCollider collider = box.GetComponent<BoxCollider>();
        collider.center = info.center;
        collider.size = info.size;
        return box;
    }
}
