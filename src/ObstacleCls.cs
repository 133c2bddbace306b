/*
 * Holds serializable settings for obstacle animation clips, trigger results, broken-line animation
 * events and catch placement, plus an empty hook base for obstacle behaviours. It also holds a
 * pooled clearing object. Play spawns the clearing object from the "ObstacleClear" pool group, and
 * Init copies its speed and duration and places it under the player at ground height. Update then
 * moves it forward until its time runs out and returns it to the pool. Any obstacle it touches
 * while alive is knocked away through DoAttack.
 */
using System;
using BaseEvent.Input;
using BaseEvent;
using UnityEngine;
using DynamicRiverLibrary;
using UTools;

[Serializable]
public class ObstacleAnimClip
{
    public string name;
    public float speed = 1;
    public WrapMode wrapMode = WrapMode.Default;
}

/// <summary>
/// Every hook has an empty body, so a subclass overrides only the ones it needs.
/// </summary>
public abstract class ObstacleAttribute
{
    public Transform Self;
    public virtual void Init(Transform tr)
    {
    }

    public virtual void Logic()
    {
    }

    public virtual void OnBecameVisible()
    {
    }

    public virtual void DrawGizmos()
    {
    }
}

[Serializable]
public class TriggerTargetInfo
{
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale;
    public Vector3 center;
    public Vector3 size;
}

[Serializable]
public class TriggerResultData
{
    public enum TypeAnimation
    {
        默认,
        冲刺 = 2,
        俯冲,
    }
    public GameObject newPrefab;
    public Transform bounceTarget;
    public Transform bounceStart;
    public ObstacleAnimClip triggerAnimClip = new ObstacleAnimClip();
    public float upSpeed = 15;
    public float flySpeed = 15;
    public float gravity = 15;
    public float shiftAngle = 0;

	public Transform openMechanism1;

	public Transform openMechanism2;

	public Transform openMechanism3;

	public Transform openMechanism4;
	/// <summary>
	/// 机关数量
	/// </summary>
	public int mechanismCount;
    public float accTime = 0.7f;
    /// <summary>
    /// 是否可以切换
    /// </summary>
    public bool isCanShift;

	public TypeAnimation animationType = TypeAnimation.默认;
    /// <summary>
    /// 需要完成动作可以通过的距离，小于0为自动计算。专门给对手用的
    /// </summary>
	public float distanceClear=-1;
    public GameObject[] pickupTrigger;
}

[Serializable]
public class BrokenLineAnimEvent
{
    public BrokenLineType type;
    public string animName;
    public float animSpeed;
    public bool loop;
    public float moveSpeed;
    public bool isExpend;
}
[Serializable]
public class CatchObstacleInfo
{
    public Vector3 localPosition;
    public Vector3 localRotation;
    public Vector3 localScale;
}

public class ObstacleClearControl : MonoBehaviour
{
    private const string RES_GROUP_NAME = "ObstacleClear";

    [Header("数据")]
    public ObstacleClearVO dataVO;

    /// <summary>
    /// Forward speed in units per second, copied from dataVO by Init.
    /// </summary>
    private float speed;
    /// <summary>
    /// Seconds left before the object goes back to the pool; Update counts it down.
    /// </summary>
    private float time;

    public static void Play(string prefabName)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }

        GameObject clearObject = UResourceManager.Spawn(RES_GROUP_NAME, prefabName);
        if (clearObject == null)
        {
            // On the first miss, a pool item is registered from the Resources path
            // "ObstacleClear/<prefabName>" and the spawn is retried; if it still fails, an error
            // is logged.
            UResourceManager.AddPoolItem(new UResourceItem(RES_GROUP_NAME, prefabName, Resources.Load<GameObject>(string.Format("{0}/{1}", RES_GROUP_NAME, prefabName)), 0, true));
            clearObject = UResourceManager.Spawn(RES_GROUP_NAME, prefabName);
        }

        if (clearObject == null)
        {
            HowinLog.Error("找不到道路清理", RES_GROUP_NAME, prefabName);
        }
        else
        {
            ObstacleClearControl con = clearObject.GetComponent<ObstacleClearControl>();
            // Init has to run on every spawn because a pooled object keeps the speed and time from
            // its last use.
            con.Init();
        }
    }

    void Init()
    {
        speed = dataVO.speed;
        time = dataVO.duration;
        InitPos();

    }

    void InitPos()
    {
        Transform groundTr = GroundManager.instance.curGround.transform;
        Vector3 playerPos = PlayerControl.Instance.trans.position;
        // The height is flattened to the current ground, so the object moves along the ground
        // rather than at the player's height.
        playerPos.y = groundTr.position.y;
        transform.position = playerPos;
        transform.rotation = PlayerControl.Instance.trans.rotation;
    }

    private void Update()
    {
        // For example, with speed 20 and duration 0.5, it travels about 10 units along its own
        // forward axis before despawning.
        transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
        time -= Time.deltaTime;
        if (time < 0)
        {
            // The timer is refilled only by Init on a later Play.
            UResourceManager.ReSpawn(gameObject);
        }

    }

    void OnTriggerEnter(Collider collider)
    {
        DoAttack(collider);
    }

    /// <summary>
    /// Only colliders tagged Obstacle count. The ObstacleComponent is searched from the collider up
    /// through its parents, and it must allow skill use. Level progress goes up by 1 only when the
    /// obstacle's ID matches the SweepBarrier target.
    /// </summary>
    public void DoAttack(Collider col)
    {
        if (col.CompareTag("Obstacle"))
        {
            ObstacleComponent con = col.GetComponentInParent<ObstacleComponent>();
            if (con!=null)
            {

                if (con != null && con.CanUseSkill())
                {
                    con.OnHitFly(transform.forward, transform.up);
                    if (LevelModelManager.Instance.CompareTarget(LevelType.SweepBarrier, con.obstacleID))
                    {
                        LevelModelManager.Instance.AddLevelTargetProgress(1);
                    }
                }
            }
        }


    }


}
