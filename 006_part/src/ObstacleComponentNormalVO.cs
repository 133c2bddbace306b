using System;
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

    /// <summary>Takes every value of data.</summary>
    public void SetData(ObstacleComponentNormalVO data)
    {
        foreach (FieldInfo f in typeof(ObstacleComponentNormalVO).GetFields()) f.SetValue(this, f.GetValue(data));
    }

    /// <summary>Keeps only the settings the result uses.</summary>
    public void SetType(TriggerResult result)
    {
    }
}
