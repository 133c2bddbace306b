/*
 * Stores the settings a trigger result reads as plain public fields, and resets or copies them by
 * reflection. SetData copies every public field from another instance. SetType looks up the result
 * in usedBy and resets each non-array field that result does not list to the value a fresh
 * instance holds. The music arrays are never reset, so whether they survive is up to the caller.
 * ObstacleGroupTransition copies these fields one by one to and from ObstacleComponentNormalData,
 * so a new field here is only saved if it is added there too.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// An obstacle's settings for its trigger result (speed-up, swipes, tutorial, music, effects …).
/// </summary>
[Serializable]
public class ObstacleComponentNormalVO
{
    public bool musicOpen;
    public string bgMusicName;
    public bool autoBleed;
    public int swipeDisable;
    public bool swipeState;
    public float stopTime;
    public bool stopNow;
    public string playerAnimName;
    public int autoSwipe;
    /// <summary>
    /// effectName and effectIsFollow are listed under both PlayEffect and TipTeachWithPlayer in
    /// usedBy, so SetType keeps them for either result.
    /// </summary>
    public string effectName;
    public bool effectIsFollow;
    public int teachTalkId;
    public string teachKey;
    public bool teachPlayerStop;
    public bool teachPlayerStopNow;
    public bool playerInvicinble;
    public bool lensFlareActive;
    public bool isFlower;
    public int flowerBigMapID;
    public int flowerExitMapID;
    public int jumpMapID;
    /// <summary>
    /// accTargetSpeed, accDampSpeed and accType are kept together for FoodCollect, AutoForward and
    /// MaxSpeedForward, so a change to what one of them means reaches all three results.
    /// </summary>
    public float accTargetSpeed;
    public float accDampSpeed;
    public int accType;
    public int bounceType;
    public Vector3 modelPos;
    public int skybox;
    /// <summary>
    /// The three music lists are the only array fields, and that alone keeps them out of SetType's
    /// reset; SetData and the transition copies share them by reference rather than cloning them.
    /// </summary>
    public Vector4[] musicTapeList;
    public Vector2[] musicControlPointList;
    public Vector2[] musicPointList;

    /// <summary>The settings each trigger result reads when the obstacle is touched.</summary>
    static readonly Dictionary<TriggerResult, string[]> usedBy = new Dictionary<TriggerResult, string[]>
    {
        { TriggerResult.FoodCollect, new[] { nameof(accTargetSpeed), nameof(accDampSpeed), nameof(accType) } },
        { TriggerResult.AutoForward, new[] { nameof(accTargetSpeed), nameof(accDampSpeed), nameof(accType) } },
        { TriggerResult.MaxSpeedForward, new[] { nameof(accTargetSpeed), nameof(accDampSpeed), nameof(accType) } },
        { TriggerResult.Airdrop, new[] { nameof(bounceType) } },
        { TriggerResult.FlodTrackMusicDown, new[] { nameof(musicOpen) } },
        { TriggerResult.StopBleed, new[] { nameof(autoBleed) } },
        { TriggerResult.SwipeStop, new[] { nameof(swipeDisable), nameof(swipeState) } },
        { TriggerResult.RuntimeStop, new[] { nameof(stopTime), nameof(stopNow) } },
        { TriggerResult.PlayerAnimation, new[] { nameof(playerAnimName) } },
        { TriggerResult.PlayerAutoSwipe, new[] { nameof(autoSwipe) } },
        { TriggerResult.PlayEffect, new[] { nameof(effectName), nameof(effectIsFollow) } },
        { TriggerResult.TipTeachWithPlayer, new[] { nameof(teachTalkId), nameof(teachKey), nameof(teachPlayerStop), nameof(teachPlayerStopNow),
            nameof(effectName), nameof(effectIsFollow) } },
        { TriggerResult.ChangeBgMusic, new[] { nameof(bgMusicName) } },
        { TriggerResult.SetPlayerInvinvible, new[] { nameof(playerInvicinble) } },
        { TriggerResult.SetShip, new[] { nameof(modelPos) } },
        { TriggerResult.LensFlareActive, new[] { nameof(lensFlareActive) } },
        { TriggerResult.FlowerLine, new[] { nameof(isFlower), nameof(flowerBigMapID), nameof(flowerExitMapID) } },
        { TriggerResult.JumpLevel, new[] { nameof(jumpMapID) } },
        { TriggerResult.ChangeSkyLine, new[] { nameof(skybox) } },
    };

    /// <summary>Takes every value of data.</summary>
    public void SetData(ObstacleComponentNormalVO data)
    {
        // Type.GetFields() with no flags returns only public fields, so the private static usedBy
        // table is skipped. Vector3 values arrive as copies, while the arrays end up shared with
        // data; data must not be null, because GetValue on an instance field needs a target.
        foreach (FieldInfo f in typeof(ObstacleComponentNormalVO).GetFields()) f.SetValue(this, f.GetValue(data));
    }

    /// <summary>
    /// Keeps only the settings the result uses: the others go back to their defaults. The music tape arrays are the
    /// caller's (ObstacleComponent.CheckNormale keeps them for a music bridge only).
    /// </summary>
    public void SetType(TriggerResult result)
    {
        string[] used;
        // When the result has no entry in usedBy, used stays null and every non-array field is
        // reset.
        usedBy.TryGetValue(result, out used);
        // A fresh instance supplies each field's default (0, false, null string, zero vector), so
        // one SetValue per field resets any field type without a switch.
        ObstacleComponentNormalVO blank = new ObstacleComponentNormalVO();
        foreach (FieldInfo f in typeof(ObstacleComponentNormalVO).GetFields())
        {
            // Example: SetType(TriggerResult.SwipeStop) finds { swipeDisable, swipeState } and
            // keeps those two. It sets stopTime to 0, bgMusicName to null and modelPos to (0,0,0),
            // and leaves the music arrays as they were. Names are compared as strings, which is
            // why usedBy is built with nameof.
            if (!f.FieldType.IsArray && (used == null || Array.IndexOf(used, f.Name) < 0))
                f.SetValue(this, f.GetValue(blank));
        }
    }
}
