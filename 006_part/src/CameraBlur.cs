using UnityEngine;

/// <summary>
/// The camera's blur image effect.
/// </summary>
public class CameraBlur : MonoBehaviour
{
    public void Reset()
    {
    }

    public void Init(float dis, float range, Color color, float lerpTime)
    {
    }
}
