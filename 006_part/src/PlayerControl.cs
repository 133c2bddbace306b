using System;
using UnityEngine;

/// <summary>
/// The player's runner: the CharacterControl of the object named "Player", reachable as PlayerControl.Instance.
/// </summary>
public class PlayerControl : CharacterControl
{
    public static PlayerControl Instance;

    /// <summary>Seconds the player needs to react; keyframed obstacles start this much earlier.</summary>
    public float respondTime;
    /// <summary>Called with the distance ahead to clear when the player comes back to life.</summary>
    public Action<float> resurrectClearObstcleEvent;

    protected override void Awake()
    {
        Instance = this;
        base.Awake();
    }

    public void OnAnimatorPlay(CharacterControl ctrl, AnimatorEventType type, int index)
    {
    }

    public void PlayPlayerSound(PlayerSoundVO[] sounds)
    {
    }

    public void StopRunTime(float time, bool stopNow)
    {
    }

    public float GetRunScoreMultiple()
    {
        return 1f;
    }

    public void AddHealthy(int value)
    {
    }

    public void GetHurt(float damage)
    {
    }

    public void OnHurtAll(float damage)
    {
    }

    /// <summary>Where the player comes back after dying; null for the default point.</summary>
    public void SetResurrectDistance(Transform point)
    {
    }
}
