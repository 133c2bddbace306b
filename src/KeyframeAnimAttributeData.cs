/*
 * Holds one keyframe animation's settings as plain values and hands each of them to the
 * DataSerializer in Serialize, under its own string key and by ref, so the one method serves both
 * saving and loading. Each key equals its field's name, and a renamed field must keep its key for
 * data saved under that key to be found.
 */
using UnityEngine;

/// <summary>
/// 关键帧动画的数据: the saved twin of KeyframeAnimAttribute, field by field (the animation type
/// as its number).
/// </summary>
public class KeyframeAnimAttributeData : IDataSerializable
{
    /// <summary>
    /// This is the KeyframeAnimType value stored as a number: 0 for 无 and 1 for 行走循环加关键帧动画.
    /// Reordering that enum therefore changes what saved levels mean.
    /// </summary>
    [DataSerializable] public int keyframeAnimType;
    [DataSerializable] public int keyframe;
    [DataSerializable] public int totalFrame;
    [DataSerializable] public float time;
    [DataSerializable] public Vector3 position;
    [DataSerializable] public Vector3 targetPos;
    [DataSerializable] public Vector3 respondPos;
    [DataSerializable] public string runAnimName;
    [DataSerializable] public string keyframeAnimName;
    [DataSerializable] public float playerSpeed;
    [DataSerializable] public int wayPointIndex;
    [DataSerializable] public float deltaDistance;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("keyframeAnimType", ref keyframeAnimType);
        dataSerializer.Serialize("keyframe", ref keyframe);
        dataSerializer.Serialize("totalFrame", ref totalFrame);
        dataSerializer.Serialize("time", ref time);
        dataSerializer.Serialize("position", ref position);
        dataSerializer.Serialize("targetPos", ref targetPos);
        dataSerializer.Serialize("respondPos", ref respondPos);
        dataSerializer.Serialize("runAnimName", ref runAnimName);
        dataSerializer.Serialize("keyframeAnimName", ref keyframeAnimName);
        dataSerializer.Serialize("playerSpeed", ref playerSpeed);
        dataSerializer.Serialize("wayPointIndex", ref wayPointIndex);
        dataSerializer.Serialize("deltaDistance", ref deltaDistance);
    }
}
