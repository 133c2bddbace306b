/*
 * Serialize passes every field, in declaration order, by ref to the DataSerializer under a key
 * string spelled exactly as the field, restoreDemping and AutoClose included, so renaming a field
 * means editing its key string too, or the key no longer matches the name. Fields start from their
 * initializers: a new record holds identity rotation, unit scale and the given distance, height
 * and damping values, while the others start at zero, false or null.
 */
using UnityEngine;

/// <summary>
/// 镜头参数记录点的数据。
/// The recorder's name, pose and sphere, and its camera settings field by field (the enums as their
/// numbers; the path's nodes as their local positions and rotations).
/// </summary>
public class CameraParameterRecorderData : IDataSerializable
{
    [DataSerializable]
    public string name;

    [DataSerializable]
    public Vector3 localPosition;

    /// <summary>
    /// Identity and one replace the all-zero quaternion and zero vector these struct fields would
    /// otherwise hold, so a record that is never given a pose still yields a usable rotation and a
    /// full-size scale.
    /// </summary>
    [DataSerializable]
    public Quaternion localRotation = Quaternion.identity;

    [DataSerializable]
    public Vector3 localScale = Vector3.one;

    [DataSerializable]
    public Vector3 colliderCenter;

    [DataSerializable]
    public float colliderRadius;

    /// <summary>
    /// The damping values in this block, along with distance and height, carry non-zero defaults,
    /// as do isFollowTarget and isAutoRotate, which start true; shiftAngle, fieldOfView and
    /// farClipPlane start at zero.
    /// </summary>
    [DataSerializable] public float distance = 8.99f;
    [DataSerializable] public float height = 3.45f;
    [DataSerializable] public float shiftAngle;
    [DataSerializable] public float distanceDamping = 10.0f;
    [DataSerializable] public float heightDamping = 1.0f;
    [DataSerializable] public float shiftDamping = 3.0f;
    [DataSerializable] public bool isFollowTarget = true;
    [DataSerializable] public float targetPosDamping = 10f;
    [DataSerializable] public float targetRotDamping = 3;
    [DataSerializable] public float fieldOfViewDamping = 10f;
    [DataSerializable] public float farDamping = 10f;
    [DataSerializable] public bool isAutoRotate = true;
    /// <summary>
    /// type, moveType and rotType store enum values as plain ints, so reordering or inserting
    /// members in those enums would change what the stored numbers read back as.
    /// </summary>
    [DataSerializable] public int type;
    [DataSerializable] public bool useSpline;
    [DataSerializable] public int moveType;
    [DataSerializable] public int rotType;
    [DataSerializable] public float fieldOfView;
    [DataSerializable] public float farClipPlane;
    [DataSerializable] public Vector3 targetPos;
    [DataSerializable] public Vector3 targetRot;
    [DataSerializable] public bool restorePreParam;
    [DataSerializable] public bool restoreDemping;
    [DataSerializable] public bool AutoClose;
    /// <summary>
    /// nodePos, nodeRot and duration are three separate arrays with no length tie here, so code
    /// that pairs them by index must keep them the same size.
    /// </summary>
    [DataSerializable] public Vector3[] nodePos;
    [DataSerializable] public Quaternion[] nodeRot;
    [DataSerializable] public float[] duration;
    [DataSerializable] public float startTime;
    [DataSerializable] public float endTime;
    [DataSerializable] public bool isSkillPush;
    [DataSerializable] public bool isTimeTrigger;
    [DataSerializable] public float appearTime;

    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("name", ref name);
        dataSerializer.Serialize("localPosition", ref localPosition);
        dataSerializer.Serialize("localRotation", ref localRotation);
        dataSerializer.Serialize("localScale", ref localScale);
        dataSerializer.Serialize("colliderCenter", ref colliderCenter);
        dataSerializer.Serialize("colliderRadius", ref colliderRadius);
        dataSerializer.Serialize("distance", ref distance);
        dataSerializer.Serialize("height", ref height);
        dataSerializer.Serialize("shiftAngle", ref shiftAngle);
        dataSerializer.Serialize("distanceDamping", ref distanceDamping);
        dataSerializer.Serialize("heightDamping", ref heightDamping);
        dataSerializer.Serialize("shiftDamping", ref shiftDamping);
        dataSerializer.Serialize("isFollowTarget", ref isFollowTarget);
        dataSerializer.Serialize("targetPosDamping", ref targetPosDamping);
        dataSerializer.Serialize("targetRotDamping", ref targetRotDamping);
        dataSerializer.Serialize("fieldOfViewDamping", ref fieldOfViewDamping);
        dataSerializer.Serialize("farDamping", ref farDamping);
        dataSerializer.Serialize("isAutoRotate", ref isAutoRotate);
        dataSerializer.Serialize("type", ref type);
        dataSerializer.Serialize("useSpline", ref useSpline);
        dataSerializer.Serialize("moveType", ref moveType);
        dataSerializer.Serialize("rotType", ref rotType);
        dataSerializer.Serialize("fieldOfView", ref fieldOfView);
        dataSerializer.Serialize("farClipPlane", ref farClipPlane);
        dataSerializer.Serialize("targetPos", ref targetPos);
        dataSerializer.Serialize("targetRot", ref targetRot);
        dataSerializer.Serialize("restorePreParam", ref restorePreParam);
        dataSerializer.Serialize("restoreDemping", ref restoreDemping);
        dataSerializer.Serialize("AutoClose", ref AutoClose);
        // These arrays use the overload without a factory, unlike BuildInfoData's nested records,
        // because they hold Unity value types rather than IDataSerializable objects.
        dataSerializer.Serialize("nodePos", ref nodePos);
        dataSerializer.Serialize("nodeRot", ref nodeRot);
        dataSerializer.Serialize("duration", ref duration);
        dataSerializer.Serialize("startTime", ref startTime);
        dataSerializer.Serialize("endTime", ref endTime);
        dataSerializer.Serialize("isSkillPush", ref isSkillPush);
        dataSerializer.Serialize("isTimeTrigger", ref isTimeTrigger);
        dataSerializer.Serialize("appearTime", ref appearTime);
    }
}
