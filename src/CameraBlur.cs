using UnityEngine;

/// <summary>
/// The camera's blur image effect (the boost's speed blur): what lies past dis from the camera blurs over range,
/// tinted with color, fading in over lerpTime while the effect is enabled. Nothing is drawn here; it keeps the
/// values.
/// </summary>
public class CameraBlur : MonoBehaviour
{
    public float dis;
    public float range;
    public Color color;
    public float lerpTime;

    /// <summary>Starts over from no blur; with nothing drawn, nothing to clear.</summary>
    public void Reset()
    {
    }

    public void Init(float dis, float range, Color color, float lerpTime)
    {
        this.dis = dis;
        this.range = range;
        this.color = color;
        this.lerpTime = lerpTime;
    }
}
