/*
 * Stores a build component's movement and rotation type codes, target point, speed, acceleration,
 * activation distance and a nested animation clip. Each field goes to DataSerializer under its own
 * key, in declaration order.
 */
using UnityEngine;
public class BuildComponentInfoData : IDataSerializable
{
    [DataSerializable]
    public int moveType;
    [DataSerializable]
    public int rotateType;
    [DataSerializable]
    public Vector3 target;
    [DataSerializable]
    public float speed = 0;
    [DataSerializable]
    public float acceration;
    [DataSerializable]
    public float activeDis = 0f;//启动距离
    [DataSerializable]
    public ObstacleAnimClipData animClip;//动画

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("moveType", ref moveType);
        dataSerializer.Serialize("rotateType", ref rotateType);
        dataSerializer.Serialize("target", ref target);
        dataSerializer.Serialize("speed", ref speed);
        dataSerializer.Serialize("acceration", ref acceration);
        dataSerializer.Serialize("activeDis", ref activeDis);
        // The nested clip is passed with the shared ObstacleAnimClipData factory, whose
        // GetInstance can build a fresh clip object for the serializer.
        dataSerializer.Serialize("animClip", ref animClip,DefaultDataSerializableFactory<ObstacleAnimClipData>.Instance);
    }
}
