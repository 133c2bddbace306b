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
    public float accTargetSpeed;
    public float accDampSpeed;
    public int accType;
    public int bounceType;
    public Vector3 modelPos;
    public int skybox;
    public Vector4[] musicTapeList;
    public Vector2[] musicControlPointList;
    public Vector2[] musicPointList;

    /// <summary>The settings each trigger result reads when the obstacle is touched.</summary>
    static readonly Dictionary<TriggerResult, string> usedBy = new Dictionary<TriggerResult, string>
    {
        { TriggerResult.FoodCollect, "accTargetSpeed accDampSpeed accType" },
        { TriggerResult.AutoForward, "accTargetSpeed accDampSpeed accType" },
        { TriggerResult.MaxSpeedForward, "accTargetSpeed accDampSpeed accType" },
        { TriggerResult.Airdrop, "bounceType" },
        { TriggerResult.FlodTrackMusicDown, "musicOpen" },
        { TriggerResult.StopBleed, "autoBleed" },
        { TriggerResult.SwipeStop, "swipeDisable swipeState" },
        { TriggerResult.RuntimeStop, "stopTime stopNow" },
        { TriggerResult.PlayerAnimation, "playerAnimName" },
        { TriggerResult.PlayerAutoSwipe, "autoSwipe" },
        { TriggerResult.PlayEffect, "effectName effectIsFollow" },
        { TriggerResult.TipTeachWithPlayer, "teachTalkId teachKey teachPlayerStop teachPlayerStopNow effectName effectIsFollow" },
        { TriggerResult.ChangeBgMusic, "bgMusicName" },
        { TriggerResult.SetPlayerInvinvible, "playerInvicinble" },
        { TriggerResult.SetShip, "modelPos" },
        { TriggerResult.LensFlareActive, "lensFlareActive" },
        { TriggerResult.FlowerLine, "isFlower flowerBigMapID flowerExitMapID" },
        { TriggerResult.JumpLevel, "jumpMapID" },
        { TriggerResult.ChangeSkyLine, "skybox" },
    };

    /// <summary>Takes every value of data.</summary>
    public void SetData(ObstacleComponentNormalVO data)
    {
        foreach (FieldInfo f in typeof(ObstacleComponentNormalVO).GetFields()) f.SetValue(this, f.GetValue(data));
    }

    /// <summary>
    /// Keeps only the settings the result uses: the others go back to their defaults. The music tape arrays are the
    /// caller's (ObstacleComponent.CheckNormale keeps them for a music bridge only).
    /// </summary>
    public void SetType(TriggerResult result)
    {
        string used;
        usedBy.TryGetValue(result, out used);
        ObstacleComponentNormalVO blank = new ObstacleComponentNormalVO();
        foreach (FieldInfo f in typeof(ObstacleComponentNormalVO).GetFields())
        {
            if (!f.FieldType.IsArray && (used == null || Array.IndexOf(used.Split(' '), f.Name) < 0))
                f.SetValue(this, f.GetValue(blank));
        }
    }
}
