using System;
using UnityEngine;

/// <summary>
/// The run's grounds: builds them, follows the player over them and gives the direction along them.
/// </summary>
public class GroundManager : MonoBehaviour
{
    public static GroundManager instance;
    public static GroundManager Instance { get { return instance; } }
    /// <summary>Distance behind the player past which a pickup of a normal ground hides.</summary>
    public static float hideNormalGroundDis;

    public bool isReverse;
    public Ground curGround;
    public SplineObstacleInterpolator spline;

    void Awake()
    {
        instance = this;
    }

    public TrackInfo GetMoveDirection(Vector3 position, bool changeCurGround, CharacterControl ctrl)
    {
        return null;
    }

    public void FadeInLevel(int mapId, Action onFadeOut, Action onFadeIn)
    {
    }
}
