using UnityEngine;

/// <summary>
/// Put beside a record's proxy to let the object keep its own transform values where the record
/// holds none.
/// </summary>
public class CustomDataSerializableBehavior : MonoBehaviour
{
    public bool useTransformPosition;
    public bool useTransformScale;
    public bool useTransformRotation;

    public bool UseTransformPosition()
    {
        return useTransformPosition;
    }

    public bool UseTransformScale()
    {
        return useTransformScale;
    }

    public bool UseTransformRotation()
    {
        return useTransformRotation;
    }
}
