using UnityEngine;

/// <summary>
/// A zone that makes the player roll; Init arms its trigger collider again on every show of its group.
/// </summary>
public class ForceRollTrigger : MonoBehaviour
{
    public void Init()
    {
        Collider col = GetComponent<Collider>();
        if (col != null)
            col.enabled = true;
    }
}
