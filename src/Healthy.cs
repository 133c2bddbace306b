using UnityEngine;

/// <summary>
/// A character's health: HP (HealthyValue, starting at MaxValue), attack, invincibility and death.
/// </summary>
public class Healthy : MonoBehaviour
{
    public float HealthyValue;
    public float AttackValue;
    [HideInInspector]
    public float MaxValue;
    float invincibleLeft;

    void Awake()
    {
        MaxValue = HealthyValue;
    }

    void Update()
    {
        if (invincibleLeft > 0 && (invincibleLeft -= Time.deltaTime) <= 0)
            GetComponent<Character>().isInvicinble = false;
    }

    /// <summary>HP to 0 and the character dies this way.</summary>
    public void SetDead(DeathType deathType)
    {
        if (HealthyValue <= 0)
            return;
        HealthyValue = 0;
        if (LTUIInterface.instance != null)
            LTUIInterface.instance.OnPlayerHurt(0);
        GetComponent<CharacterControl>().OnDead(deathType);
    }

    /// <summary>Invincible for time seconds.</summary>
    public void SetInvincible(float time, bool isFlash)
    {
        GetComponent<Character>().isInvicinble = true;
        invincibleLeft = Mathf.Max(invincibleLeft, time);
    }

    /// <summary>True when a hit may hurt now: the character is alive.</summary>
    public bool HasHit(int type)
    {
        return HealthyValue > 0;
    }

    /// <summary>Loses value HP (none with unlimited HP), down to 0; the HUD shows it.</summary>
    public void LostBlood(float value)
    {
        if (GetComponent<Character>().HPUnlimited)
            return;
        HealthyValue = Mathf.Max(HealthyValue - value, 0);
        if (LTUIInterface.instance != null)
            LTUIInterface.instance.OnPlayerHurt((int)HealthyValue);
    }
}
