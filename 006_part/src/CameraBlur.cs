using UnityEngine;

/// <summary>
/// The camera's blur image effect (the boost's speed blur): what lies past dis from the camera blurs over range,
/// tinted with color, fading in over lerpTime while the effect is enabled. Nothing is drawn here; it keeps the
/// values and how far it has faded in (strength, 0 to 1).
/// </summary>
public class CameraBlur : MonoBehaviour
{
    public float dis;
    public float range;
    public Color color;
    public float lerpTime;
    public float strength;

    /// <summary>Starts over from no blur.</summary>
    public void Reset()
    {
        strength = 0f;
    }

    public void Init(float dis, float range, Color color, float lerpTime)
    {
        this.dis = dis;
        this.range = range;
        this.color = color;
        this.lerpTime = lerpTime;
    }

    void Update()
    {
        strength = lerpTime > 0f ? Mathf.Min(1f, strength + Time.deltaTime / lerpTime) : 1f;
    }
}
