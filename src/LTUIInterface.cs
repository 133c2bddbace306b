using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run HUD's health view: the HP it shows after a hurt or a heal.
/// </summary>
public class LTUIInterface : MonoBehaviour
{
    public static LTUIInterface instance;
    public Text hpText;

    void Awake()
    {
        instance = this;
    }

    public void OnPlayerHurt(int value)
    {
        hpText.text = value.ToString();
    }

    public void OnPlayerHeal(float value)
    {
        hpText.text = ((int)value).ToString();
    }
}
