/*
 * Carries an obstacle's normal settings as values a DataSerializer can take, each under a key
 * equal to its field name. The settings cover music, swipe, stop, teaching, invincibility, map
 * jumps, acceleration, bounce, model position, skybox and the music lists. Serialize hands every
 * field over by ref, in the order the fields are declared, so the same call fills a new record or
 * reads one out.
 */
using UnityEngine;

/// <summary>
/// 障碍物普通属性的数据: the saved twin of ObstacleComponentNormalVO, field by field.
/// </summary>
public class ObstacleComponentNormalData : IDataSerializable
{
    [DataSerializable] public bool musicOpen;
    [DataSerializable] public string bgMusicName;
    [DataSerializable] public bool autoBleed;
    [DataSerializable] public int swipeDisable;
    [DataSerializable] public bool swipeState;
    [DataSerializable] public float stopTime;
    [DataSerializable] public bool stopNow;
    [DataSerializable] public string playerAnimName;
    [DataSerializable] public int autoSwipe;
    [DataSerializable] public string effectName;
    [DataSerializable] public bool effectIsFollow;
    [DataSerializable] public int teachTalkId;
    [DataSerializable] public string teachKey;
    [DataSerializable] public bool teachPlayerStop;
    [DataSerializable] public bool teachPlayerStopNow;
    [DataSerializable] public bool playerInvicinble;
    [DataSerializable] public bool lensFlareActive;
    [DataSerializable] public bool isFlower;
    [DataSerializable] public int flowerBigMapID;
    [DataSerializable] public int flowerExitMapID;
    [DataSerializable] public int jumpMapID;
    [DataSerializable] public float accTargetSpeed;
    [DataSerializable] public float accDampSpeed;
    [DataSerializable] public int accType;
    [DataSerializable] public int bounceType;
    [DataSerializable] public Vector3 modelPos;
    [DataSerializable] public int skybox;
    /// <summary>
    /// The three music lists are arrays of Unity vectors; each array goes to the serializer as a
    /// single value.
    /// </summary>
    [DataSerializable] public Vector4[] musicTapeList;
    [DataSerializable] public Vector2[] musicControlPointList;
    [DataSerializable] public Vector2[] musicPointList;

    public void Serialize(DataSerializer dataSerializer)
    {
        // Saved data is matched by these key strings, not by the fields, so renaming a field must
        // keep its string, and changing a string leaves data saved under the old one unread.
        dataSerializer.Serialize("musicOpen", ref musicOpen);
        dataSerializer.Serialize("bgMusicName", ref bgMusicName);
        dataSerializer.Serialize("autoBleed", ref autoBleed);
        dataSerializer.Serialize("swipeDisable", ref swipeDisable);
        dataSerializer.Serialize("swipeState", ref swipeState);
        dataSerializer.Serialize("stopTime", ref stopTime);
        dataSerializer.Serialize("stopNow", ref stopNow);
        dataSerializer.Serialize("playerAnimName", ref playerAnimName);
        dataSerializer.Serialize("autoSwipe", ref autoSwipe);
        dataSerializer.Serialize("effectName", ref effectName);
        dataSerializer.Serialize("effectIsFollow", ref effectIsFollow);
        dataSerializer.Serialize("teachTalkId", ref teachTalkId);
        dataSerializer.Serialize("teachKey", ref teachKey);
        dataSerializer.Serialize("teachPlayerStop", ref teachPlayerStop);
        dataSerializer.Serialize("teachPlayerStopNow", ref teachPlayerStopNow);
        dataSerializer.Serialize("playerInvicinble", ref playerInvicinble);
        dataSerializer.Serialize("lensFlareActive", ref lensFlareActive);
        dataSerializer.Serialize("isFlower", ref isFlower);
        dataSerializer.Serialize("flowerBigMapID", ref flowerBigMapID);
        dataSerializer.Serialize("flowerExitMapID", ref flowerExitMapID);
        dataSerializer.Serialize("jumpMapID", ref jumpMapID);
        dataSerializer.Serialize("accTargetSpeed", ref accTargetSpeed);
        dataSerializer.Serialize("accDampSpeed", ref accDampSpeed);
        dataSerializer.Serialize("accType", ref accType);
        dataSerializer.Serialize("bounceType", ref bounceType);
        dataSerializer.Serialize("modelPos", ref modelPos);
        dataSerializer.Serialize("skybox", ref skybox);
        // Each list travels under a single key, not element by element; for example, three
        // musicPointList entries still take one Serialize call.
        dataSerializer.Serialize("musicTapeList", ref musicTapeList);
        dataSerializer.Serialize("musicControlPointList", ref musicControlPointList);
        // A new field needs both a declaration and a line in this method; a field left out here is
        // never passed to the serializer by this record.
        dataSerializer.Serialize("musicPointList", ref musicPointList);
    }
}
