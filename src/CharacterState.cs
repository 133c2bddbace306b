using System;
using UnityEngine;

/// <summary>
/// A runner's movement mode (Running, SplineRun, PathRun). The modes share the lanes (Character.ChangeTrack,
/// trackId -1..1, roadWidth apart), jump and roll, the boost and the bounce; each gives the direction it runs
/// along and the point of the runner's lane.
/// </summary>
public abstract class CharacterState
{
    /// <summary>The factor of CharacterControl.GetCurrentSpeed.</summary>
    public static float speedMultiplier = 1f;
    /// <summary>Lanes change at this speed (units a second).</summary>
    const float ShiftSpeed = 15f;

    [NonSerialized] public CharacterControl owner;
    protected Character character { get { return owner.character; } }
    float accTime;
    bool accUp;
    float verticalVelocity;
    Vector3 bounceStart, bounceTarget;
    float bounceUp, bounceGravity, bounceTime, bounceDuration;

    public virtual void Init()
    {
    }

    public virtual Vector3 GetMoveDirect()
    {
        return Vector3.zero;
    }

    /// <summary>The point of the runner's lane on the ground level with it; none by default.</summary>
    protected virtual bool GetLanePoint(out Vector3 point)
    {
        point = Vector3.zero;
        return false;
    }

    /// <summary>Left and right change lane, up jumps, down rolls (and drops a jump to the ground).</summary>
    public virtual void HandleSwipe(SwipeDir dir)
    {
        if (!character.isCanControl || character.isBounce)
            return;
        switch (dir)
        {
            case SwipeDir.Left:
            case SwipeDir.Right:
                int before = character.trackId;
                if (character.isJump && !character.isCanShift)
                    return;
                character.ChangeTrack(dir == SwipeDir.Left ? -1 : 1);
                if (character.trackId == before)
                    return;
                character.isShiftMove = true;
                if (dir == SwipeDir.Left)
                    owner.OnTurnLeft(false);
                else
                    owner.OnTurnRight(false);
                break;
            case SwipeDir.Up:
                if (character.isJump || character.isJumpLock)
                    return;
                character.isRoll = false;
                character.isJump = true;
                character.jumpTime = 0;
                verticalVelocity = owner.verticalSpeed;
                owner.OnJump();
                break;
            case SwipeDir.Down:
                if (character.isJump)
                    verticalVelocity = -owner.verticalSpeed;
                else if (character.isRoll && !owner.allowMultipleRoll)
                    return;
                character.isRoll = true;
                character.rollTime = 0;
                owner.OnRoll();
                break;
        }
    }

    /// <summary>
    /// A boost for accTime seconds (the character's MaxAccTime when none): the speed goes toward MaxSpeed
    /// (speedUp) or MinSpeed at SpeedDamp, then back to the running speed.
    /// </summary>
    public virtual void StartAcc(float accTime, bool speedUp, int accType)
    {
        this.accTime = accTime > 0 ? accTime : character.MaxAccTime;
        accUp = speedUp;
        character.isAcc = true;
        character.isAccUp = character.isSpeedUp = speedUp;
        character.acceleratorTime = 0;
        if (speedUp)
        {
            Master.gameMode = GameMode.Acc;
            owner.showSpeedupParticle(this.accTime);
        }
        owner.OnStartAcc();
    }

    /// <summary>Ends the boost and puts the speed limits back.</summary>
    public virtual void StopAcc()
    {
        accTime = 0;
        character.isAcc = character.isAccUp = character.isSpeedUp = false;
        character.ResetAccSpeed();
        if (Master.gameMode == GameMode.Acc)
            Master.gameMode = GameMode.NormalRun;
    }

    /// <summary>
    /// Flies the runner from start to target at flySpeed along the ground, on a throw that falls with gravity
    /// and lands on the target.
    /// </summary>
    public virtual void BounceToPosition(Vector3 start, Vector3 target, float flySpeed, float gravity, TriggerResultData.TypeAnimation animationType, float distanceClear, int bounceType)
    {
        Vector3 flat = target - start;
        flat.y = 0;
        bounceStart = start;
        bounceTarget = target;
        bounceGravity = gravity;
        bounceDuration = Mathf.Max(flat.magnitude / Mathf.Max(flySpeed, 0.01f), 0.01f);
        bounceUp = (target.y - start.y + 0.5f * gravity * bounceDuration * bounceDuration) / bounceDuration;
        bounceTime = 0;
        character.isBounce = true;
        character.isJump = character.isRoll = false;
        character.cur_y = 0;
        owner.trans.position = start;
        owner.OnBounceJump(bounceType);
    }

    /// <summary>Takes the lane nearest the position.</summary>
    public virtual void ResetTrackId(Vector3 position)
    {
    }

    /// <summary>Works out the runner's place on the ground again.</summary>
    public virtual void CheckGroundPath(bool isForce)
    {
    }

    /// <summary>
    /// One frame of the mode: the boost and the speed, the roll and the jump, the bounce; gives the move of the
    /// frame besides the run along GetMoveDirect: sideways to the lane, and up or down to the jump's height
    /// over the ground.
    /// </summary>
    public virtual Vector3 UpdateState(float dt)
    {
        if (!owner.isStopRun)
        {
            float target = Mathf.Clamp(owner.GetCurrentSpeed(), character.MinSpeed, character.MaxSpeed);
            if (accTime > 0)
            {
                accTime -= dt;
                character.acceleratorTime += dt;
                target = accUp ? character.MaxSpeed : character.MinSpeed;
                if (accTime <= 0)
                    StopAcc();
            }
            owner.currentSpeed = Mathf.Lerp(owner.currentSpeed, target, Mathf.Clamp01(character.SpeedDamp * dt));
        }
        if (character.isBounce)
        {
            bounceTime += dt;
            float t = Mathf.Min(bounceTime, bounceDuration);
            Vector3 at = Vector3.Lerp(bounceStart, bounceTarget, t / bounceDuration);
            at.y = bounceStart.y + bounceUp * t - 0.5f * bounceGravity * t * t;
            if (bounceTime >= bounceDuration)
            {
                character.isBounce = false;
                ResetTrackId(bounceTarget);
                CheckGroundPath(true);
                owner.OnGround();
            }
            return at - owner.trans.position;
        }
        if (character.isRoll && !character.isRollLoop)
        {
            character.rollTime += dt;
            if (character.rollTime >= character.MaxRollTime)
                character.isRoll = false;
        }
        if (character.isJump)
        {
            character.jumpTime += dt;
            verticalVelocity -= owner.gravity * dt;
            character.cur_y += verticalVelocity * dt;
            if (character.cur_y <= 0)
            {
                character.cur_y = 0;
                character.isJump = false;
                owner.OnGround();
            }
        }
        Vector3 lane;
        if (!GetLanePoint(out lane))
            return Vector3.zero;
        Vector3 move = lane - owner.trans.position;
        Vector3 side = owner.trans.right;
        float off = Vector3.Dot(move, side);
        if (Mathf.Abs(off) > ShiftSpeed * dt)
            off = Math.Sign(off) * ShiftSpeed * dt;
        else if (character.isShiftMove)
        {
            character.isShiftMove = false;
            owner.changeTargetTrackId(character.trackId);
        }
        character.y = lane.y;
        return side * off + Vector3.up * (lane.y + character.cur_y - owner.trans.position.y);
    }
}
