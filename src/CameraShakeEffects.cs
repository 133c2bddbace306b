using UnityEngine;

/// <summary>
/// Shakes the camera it sits on (beside CameraFollow): while a shake lasts it writes a random offset of up to
/// the intensity into CameraFollow.shakeOffset, which the follow camera adds to its place; at the end the offset is zero.
/// </summary>
public class CameraShakeEffects : MonoBehaviour
{
    private float intensity;
    private float length;
    private float timeLeft;
    private bool fadeOut;

    /// <summary>The small shake of the runner landing: a tenth of the intensity for 0.3 s.</summary>
    public void LightCameraShake(float intensity)
    {
        ShakeCamera(intensity * 0.1f, 0.3f, true);
    }

    /// <summary>Shakes by up to intensity for length seconds, fading out toward the end when fadeOut is set; a new shake replaces the one playing.</summary>
    public void ShakeCamera(float intensity, float length, bool fadeOut)
    {
        this.intensity = intensity;
        this.length = length;
        this.fadeOut = fadeOut;
        timeLeft = length;
    }

    void Update()
    {
        if (timeLeft <= 0f)
            return;
        timeLeft -= Time.deltaTime;
        float a = timeLeft <= 0f ? 0f : fadeOut ? intensity * timeLeft / length : intensity;
        GetComponent<CameraFollow>().shakeOffset = new Vector3(Random.Range(-a, a), Random.Range(-a, a), Random.Range(-a, a));
    }
}
