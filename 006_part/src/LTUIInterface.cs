using UnityEngine;

/// <summary>
/// The run HUD's health view (hurt and heal).
/// </summary>
public class LTUIInterface : MonoBehaviour
{
    public static LTUIInterface instance;

    void Awake()
    {
        instance = this;
    }

    public void OnPlayerHurt(int value)
    {
    }

    public void OnPlayerHeal(float value)
    {
    }
}
