using UnityEngine;

/// <summary>
/// The run HUD's normal part.
/// </summary>
public class NormalUI : MonoBehaviour
{
    public void SetAccelParticle(bool isShow)
    {
    }
}
