using System;
using UnityEngine;

/// <summary>
/// The player's runner: the CharacterControl of the object named "Player", reachable as PlayerControl.Instance.
/// Each frame of the run it reads the touches and keys, then moves the player along GetMoveDirect() at
/// currentSpeed through its CharacterController, with the mode's move to the lane and the jump's height.
/// </summary>
public class PlayerControl : CharacterControl
{
    public static PlayerControl Instance;

    /// <summary>Seconds the player needs to react; keyframed obstacles start this much earlier.</summary>
    public float respondTime;
    /// <summary>Called with the distance ahead to clear when the player comes back to life.</summary>
    public Action<float> resurrectClearObstcleEvent;
    /// <summary>Seconds the hurt effect shows.</summary>
    const float hurtEffectTime = 1f;
    float hurtEffectLeft;
    bool fingerDown;

    protected override void Awake()
    {
        Instance = this;
        base.Awake();
    }

    /// <summary>The modes move this runner.</summary>
    public override void Init()
    {
        running.owner = splineRun.owner = this;
        if (pathRun != null)
            pathRun.owner = this;
        base.Init();
    }

    void Update()
    {
        if (Master.GameState != GameState.Running || characterState == null)
            return;
        if (hurtEffectLeft > 0 && (hurtEffectLeft -= Time.deltaTime) <= 0)
            ShowHurtEffect(false);
        DynamicData.RunTime += Time.deltaTime;
        if (character.IsAutoMove)
            return;
        // A finger's stroke is the touches' alone, read on the frame after the finger lifts too (which ends it); keys
        // and the mouse play while no finger is down.
        if (Input.touchCount > 0 || fingerDown)
            HandleControls();
        fingerDown = Input.touchCount > 0;
        if (!fingerDown)
            HandleDebugControls();
        if (Master.GameState != GameState.Running)
            return;
        Vector3 dir = GetMoveDirect();
        if (dir != Vector3.zero)
            trans.rotation = Quaternion.LookRotation(dir);
        bool bounce = character.isBounce;
        Vector3 motion = characterState.UpdateState(Time.deltaTime);
        if (!bounce)
            motion += dir * currentSpeed * Time.deltaTime;
        if (character.characterController != null && character.characterController.enabled)
            character.characterController.Move(motion);
        if (IsRuning() && running.groundTrackInfo != null)
            DynamicData.RunDistance = running.groundTrackInfo.distance;
    }

    public void OnAnimatorPlay(CharacterControl ctrl, AnimatorEventType type, int index)
    {
        ctrl.PlayAnim(type.ToString());
    }

    public void PlayPlayerSound(PlayerSoundVO[] sounds)
    {
    }

    /// <summary>Stops for time seconds (stopNow: the speed too), then runs on.</summary>
    public void StopRunTime(float time, bool stopNow)
    {
        StopRun(stopNow);
        Invoke("RestRun", time);
    }

    public float GetRunScoreMultiple()
    {
        return 1f;
    }

    /// <summary>Heals by value, up to the HP the player started with.</summary>
    public void AddHealthy(int value)
    {
        character.healthy.HealthyValue = Mathf.Min(character.healthy.HealthyValue + value, character.healthy.MaxValue);
    }

    /// <summary>A hurt from outside the obstacles' rules (a bomb): none while invincible.</summary>
    public void GetHurt(float damage)
    {
        if (Master.GameState != GameState.Running || character.isInvicinble || !character.healthy.HasHit(2))
            return;
        OnHurtAll(damage);
    }

    /// <summary>The player loses damage HP: hurt, or dead at 0.</summary>
    public void OnHurtAll(float damage)
    {
        USoundManager.Play(new string[] { "受伤音效" });
        character.healthy.LostBlood(damage);
        if (character.healthy.HealthyValue > 0)
            OnHurt();
        else
            OnDead();
    }

    /// <summary>Where the player would come back after dying (null: the default point); nothing brings him back, so it is not kept.</summary>
    public void SetResurrectDistance(Transform point)
    {
    }

    public override void OnHurt()
    {
        ShowHurtEffect(true);
        hurtEffectLeft = hurtEffectTime;
        PlayAnim("Hurt");
    }

    public override void OnJump()
    {
        PlayAnim("Jump");
    }

    public override void OnRoll()
    {
        PlayAnim("Roll");
    }

    public override void OnGround()
    {
        PlayAnim("Run");
    }

    /// <summary>The run ends in a failure (LevelModelManager).</summary>
    public override void OnDead(DeathType deathType = DeathType.普通陆地死亡)
    {
        if (Master.GameState != GameState.Running)
            return;
        character.healthy.HealthyValue = 0;
        PlayAnim("Dead");
        CameraFollow.Instance.GetComponent<DeadCameraChanger>().ChangeCamera();
        LevelModelManager.Instance.OnLevelOver(false);
    }
}
