using UnityEngine;

/// <summary>
/// A zone that shakes the camera.
/// </summary>
public class ShakeCameraTrigger : MonoBehaviour
{
    public int containerId;
}
