using System;
using UnityEngine;

/// <summary>
/// The run's grounds: builds them from the level's view (Resources/Levels/&lt;levelId&gt;), follows the player
/// over them (the ground he is on shows its obstacles and its road and the next one's road; the one he has left
/// puts them back) and gives the direction along them. Its spline is the level's road (the middle lane's nodes,
/// each at the road's distance there), which SplineRun follows.
/// </summary>
public class GroundManager : MonoBehaviour
{
    public static GroundManager instance;
    public static GroundManager Instance { get { return instance; } }
    /// <summary>Distance behind the player past which a pickup of a normal ground hides.</summary>
    public static float hideNormalGroundDis = 10f;

    public bool isReverse;
    public Ground curGround;
    public SplineObstacleInterpolator spline;
    public Ground[] grounds;
    GameObject level;

    void Awake()
    {
        instance = this;
        gameObject.AddComponent<TrackChunkBehaviorPool>();
    }

    /// <summary>
    /// Builds the level's grounds in their order, the road's lanes laneWidth apart, and the spline along their road;
    /// no ground is current yet.
    /// </summary>
    public void LoadLevel(int levelId, float laneWidth)
    {
        if (level != null)
        {
            foreach (Ground ground in grounds)
                ground.HideRoad();
            Destroy(level);
        }
        level = Instantiate(Resources.Load<GameObject>("Levels/" + levelId));
        level.transform.SetParent(transform, false);
        grounds = level.GetComponentsInChildren<Ground>();
        for (int i = 0; i < grounds.Length; i++)
            grounds[i].Init(i > 0 ? grounds[i - 1] : null, laneWidth);
        if (spline == null)
            spline = gameObject.AddComponent<SplineObstacleInterpolator>();
        spline.Reset();
        foreach (Ground ground in grounds)
        {
            // A ground's first node is the one before's last.
            for (int k = ground.preGround != null ? 1 : 0; k < ground.distances.Length; k++)
                spline.AddPoint(ground.trackNodes[1].nodes[k].position, ground.trackNodes[1].nodes[k].rotation, ground.distances[k], new Vector2(0, 1));
        }
        spline.StartInterpolation(true, ObstacleWrapMode.ONCE);
        curGround = null;
    }

    /// <summary>
    /// The runner's place on the ground it has reached (from the current one on); with changeCurGround that
    /// ground becomes the current one.
    /// </summary>
    public TrackInfo GetMoveDirection(Vector3 position, bool changeCurGround, CharacterControl ctrl)
    {
        int i = Math.Max(Array.IndexOf(grounds, curGround), 0);
        while (i < grounds.Length - 1 && grounds[i].IsPassed(position))
            i++;
        if (changeCurGround && grounds[i] != curGround)
            SetCurGround(grounds[i], ctrl);
        return grounds[i].GetTrackInfo(position, ctrl.character.trackId);
    }

    /// <summary>
    /// The runner reaches ground: the one left puts back its obstacles and road; this one shows its obstacles and
    /// sets the runner's speed to its moveSpeed, by which KeyframeAnimAttribute times its obstacles to him (a
    /// stopped runner keeps his stop).
    /// </summary>
    void SetCurGround(Ground ground, CharacterControl ctrl)
    {
        if (curGround != null)
        {
            curGround.obstacleGroup.PutbackObstacles();
            curGround.HideRoad();
        }
        curGround = ground;
        ground.ShowRoad();
        int i = Array.IndexOf(grounds, ground);
        if (i + 1 < grounds.Length)
            grounds[i + 1].ShowRoad();
        if (ground.moveSpeed > 0 && !ctrl.isStopRun)
            ctrl.speed = ground.moveSpeed;
        ground.obstacleGroup.ShowObstacles();
    }

    /// <summary>Goes over to the level mapId: its grounds replace these and the player starts on them.</summary>
    public void FadeInLevel(int mapId, Action onFadeOut, Action onFadeIn)
    {
        if (onFadeOut != null)
            onFadeOut();
        if (curGround != null)
            curGround.obstacleGroup.PutbackObstacles();
        LoadLevel(mapId, PlayerControl.Instance.roadWidth);
        GameControl.instance.PlacePlayer();
        if (onFadeIn != null)
            onFadeIn();
    }
}
