using UnityEngine;

/// <summary>
/// The run HUD's normal part: the speed lines shown while the player is boosted.
/// </summary>
public class NormalUI : MonoBehaviour
{
    public GameObject accelParticle;

    public void SetAccelParticle(bool isShow)
    {
        accelParticle.SetActive(isShow);
    }
}
