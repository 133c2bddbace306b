using UnityEngine;

/// <summary>
/// Shakes the camera it sits on.
/// </summary>
public class CameraShakeEffects : MonoBehaviour
{
    public void LightCameraShake(float intensity)
    {
    }

    public void ShakeCamera(float intensity, float length, bool isEnemy)
    {
    }
}
