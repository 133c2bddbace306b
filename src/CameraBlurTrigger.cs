using UnityEngine;

/// <summary>
/// A zone that blurs the camera; its group calls Init on every show.
/// </summary>
public class CameraBlurTrigger : MonoBehaviour
{
    public void Init()
    {
    }
}
