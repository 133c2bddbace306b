using UnityEngine;

/// <summary>
/// A character's health: HP, attack, invincibility and death.
/// </summary>
public class Healthy : MonoBehaviour
{
    public float HealthyValue;
    public float AttackValue;

    public void SetDead(DeathType deathType)
    {
    }

    public void SetInvincible(float time, bool isFlash)
    {
    }

    /// <summary>True when a hit may hurt now.</summary>
    public bool HasHit(int type)
    {
        return true;
    }

    public void LostBlood(float value)
    {
    }
}
