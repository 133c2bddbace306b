using UnityEngine;

/// <summary>
/// Interpolates a position and rotation along timed points (Hermite curve).
/// </summary>
public class SplineObstacleInterpolator : MonoBehaviour
{
    public void Reset()
    {
    }

    public void AddPoint(Vector3 pos, Quaternion rot, float time, Vector2 easeInOut)
    {
    }

    public void SetAutoCloseMode(float time)
    {
    }

    public void StartInterpolation(bool isPlay, ObstacleWrapMode wrapMode)
    {
    }

    public Vector3 GetHermiteAtTime(float time)
    {
        return Vector3.zero;
    }

    public Quaternion GetQuaternionAtTime(float time)
    {
        return Quaternion.identity;
    }
}
