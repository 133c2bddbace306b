using UnityEngine;

/// <summary>
/// A zone that blurs the camera.
/// </summary>
public class CameraBlurTrigger : MonoBehaviour
{
    public void Init()
    {
    }
}
