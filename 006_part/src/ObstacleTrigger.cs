using UnityEngine;

/// <summary>
/// A zone that activates obstacles; Init arms its trigger collider again on every show of its group.
/// </summary>
public class ObstacleTrigger : MonoBehaviour
{
    public void Init()
    {
        Collider col = GetComponent<Collider>();
        if (col != null)
            col.enabled = true;
    }
}
