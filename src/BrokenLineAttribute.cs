using System;
using UnityEngine;

/// <summary>
/// The broken-line (Folt, 断裂障碍) obstacle. Once activated, its animated piece (the obstacle's Animation object,
/// hidden until then) appears at the first broken-line point and runs the line point to point; reaching point i it
/// plays brokenLineEvent[i] (clip, clip speed, loop) and takes that event's move speed for the next leg (startSpeed
/// when it gives none). When the player touches the obstacle the piece is caught: it breaks off the line and flies from
/// catchTrans, startSpeed along its forward, falling by gravity, until the obstacle is recycled.
/// </summary>
[Serializable]
public class BrokenLineAttribute
{
    public ActiveType activeType;
    public bool openDistanceMode;
    public float activeDistance = 50;
    public float startSpeed = 10;
    public float gravity = 15;
    public Transform[] brokenLinePoints;
    public BrokenLineAnimEvent[] brokenLineEvent;
    public Transform catchTrans;
    public Transform triggerTarget;
    public int openType;
    public SpawnType spawnType;
    public int spawnID;
    public int catchAnimID;

    private Animation anim;
    private Transform item;
    private int index;
    private float moveSpeed;
    private bool isCatch;
    private Vector3 velocity;

    public void DrawGizmos(Transform tr)
    {
        if (brokenLinePoints == null)
            return;
        Gizmos.color = Color.red;
        for (int i = 0; i + 1 < brokenLinePoints.Length; i++)
            Gizmos.DrawLine(brokenLinePoints[i].position, brokenLinePoints[i + 1].position);
    }

    public void Init(ObstacleComponent obstacle)
    {
        anim = obstacle.anim;
        item = anim != null ? anim.transform : null;
    }

    /// <summary>Shows the piece at the first point and plays the first event.</summary>
    public void Reset()
    {
        isCatch = false;
        index = 1;
        moveSpeed = startSpeed;
        if (item == null || brokenLinePoints == null || brokenLinePoints.Length == 0)
            return;
        item.gameObject.SetActive(true);
        item.position = brokenLinePoints[0].position;
        PlayEvent(0);
    }

    public void Logic()
    {
        if (item == null)
            return;
        if (isCatch)
        {
            velocity += Vector3.down * gravity * Time.deltaTime;
            item.position += velocity * Time.deltaTime;
            return;
        }
        if (brokenLinePoints == null || index >= brokenLinePoints.Length)
            return;
        Vector3 to = brokenLinePoints[index].position - item.position;
        float step = moveSpeed * Time.deltaTime;
        if (to.magnitude <= step)
        {
            item.position = brokenLinePoints[index].position;
            PlayEvent(index);
            index++;
        }
        else
        {
            item.position += to.normalized * step;
            item.rotation = Quaternion.LookRotation(to);
        }
    }

    /// <summary>Hides the piece when the obstacle goes back to the pool.</summary>
    public void RecycleItem()
    {
        isCatch = false;
        if (item != null)
            item.gameObject.SetActive(false);
    }

    public void OnCatchItemTrigger(Collider other)
    {
        if (isCatch || item == null || !item.gameObject.activeSelf || !other.CompareTag("Player"))
            return;
        isCatch = true;
        Transform from = catchTrans != null ? catchTrans : item;
        item.position = from.position;
        velocity = from.forward * startSpeed;
    }

    /// <summary>
    /// The line's points, the catch pose and the events come from the saved info; a trigger-activated one gets its
    /// trigger box. Edited (not running) obstacles keep no trigger box.
    /// </summary>
    public void Deserialize(ObstacleComponentFieldInfo obsInfo, Transform parent, bool isRunning)
    {
        activeType = obsInfo.activeType;
        activeDistance = obsInfo.activeDistance;
        openDistanceMode = obsInfo.openDistanceMode;
        startSpeed = obsInfo.startSpeed;
        gravity = obsInfo.gravity;
        openType = obsInfo.openType;
        spawnType = (SpawnType)obsInfo.spawnType;
        spawnID = obsInfo.spawnID;
        catchAnimID = obsInfo.catchAnimID;
        brokenLineEvent = obsInfo.brokenLineAnimEvent;
        brokenLinePoints = SplineObstacleAttribute.PlaceNodes(brokenLinePoints, parent, obsInfo.brokenLinePos, null, "BrokenLinePoint");
        if (obsInfo.catchObsInfo != null)
        {
            if (catchTrans == null)
            {
                catchTrans = new GameObject("Catch").transform;
                catchTrans.parent = parent;
            }
            catchTrans.localPosition = obsInfo.catchObsInfo.localPosition;
            catchTrans.localRotation = Quaternion.Euler(obsInfo.catchObsInfo.localRotation);
            catchTrans.localScale = obsInfo.catchObsInfo.localScale;
        }
        if (isRunning && activeType != ActiveType.距离激活)
            triggerTarget = ActiveTrigger.Place(triggerTarget, parent, obsInfo.triggerTargetInfo);
    }

    private void PlayEvent(int i)
    {
        if (brokenLineEvent == null || i >= brokenLineEvent.Length || brokenLineEvent[i] == null)
            return;
        BrokenLineAnimEvent e = brokenLineEvent[i];
        if (e.moveSpeed > 0)
            moveSpeed = e.moveSpeed;
        if (anim != null && !string.IsNullOrEmpty(e.animName))
        {
            anim[e.animName].speed = e.animSpeed;
            anim[e.animName].wrapMode = e.loop ? WrapMode.Loop : WrapMode.Once;
            anim.Play(e.animName);
        }
    }
}
