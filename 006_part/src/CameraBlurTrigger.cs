using UnityEngine;

/// <summary>
/// A zone that blurs the camera; Init arms its trigger collider again on every show of its group.
/// </summary>
public class CameraBlurTrigger : MonoBehaviour
{
    public void Init()
    {
        Collider col = GetComponent<Collider>();
        if (col != null)
            col.enabled = true;
    }
}
