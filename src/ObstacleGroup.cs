/*
 * Keeps one road segment's obstacle group as data and turns that data into scene objects.
 * ShowObstacles sorts the obstacle records, allocates the arrays that run beside them, and sets up
 * props, enemies and triggers. From then on, Update spawns pooled obstacles and pickup groups a
 * few per frame as the player nears them, and returns obstacles to the pool once they are passed.
 * PutbackObstacles stops this and gives everything back. In the editor, SerializeObstacles folds
 * child components into the data arrays and a DataSerializableProxyBehavior, while
 * DeserializeObstacles and CreateObstacleGroup rebuild scene objects from that data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TCommonent.Mapkit;


/// <summary>
/// 障碍物和障碍物容器数据
/// </summary>
[ExecuteInEditMode]
public class ObstacleGroup : MonoBehaviour, IGroup, IRoad
{
    /// <summary>
    /// Only copied to and from ObstacleGroupData by TransObstacleGroupData and CreateObstacleGroup;
    /// nothing else in this class reads it.
    /// </summary>
    [DortanorInspectorLabel("标签,用分号分隔")]
    public string obstacleTag = "";

    /// <summary>
    /// Like obstacleTag, this is carried through ObstacleGroupData by the two Trans methods and is
    /// not read anywhere else in this class.
    /// </summary>
    public bool canUseDriver = true;

    /// <summary>
    /// 障碍物信息数组
    /// </summary>
    public ObstacleComponentFieldInfo[] obstacleInfoList;
    /// <summary>
    /// 障碍物容器信息数组
    /// </summary>
    public ObstacleContainerFieldInfo[] obstacleContainerList;
    /// <summary>
    /// Pooled obstacle instances, one slot per obstacleInfoList entry at the same index. Each
    /// ShowObstacles allocates this array anew after sorting. Update nulls a slot when it returns
    /// that object to the pool, and PutbackObjects returns whatever is left.
    /// </summary>
    private GameObject[] obstacleObjs;//障碍列表
    /// <summary>
    /// Holds the ObstacleComponent of each spawned obstacle, at the same index as its record.
    /// Update reads its isRecycle, isPause and recycle distance to decide when to give the object
    /// back.
    /// </summary>
    private ObstacleComponent[] obstacleComps;//障碍组件列表
    /// <summary>
    /// Prop records, rolled against showRate in ShowObstacles. SerializeObstacles fills them from
    /// PropSpawn children and then destroys those children.
    /// </summary>
    public PropSpawnInfo[] propSpawnInfos;

    /// <summary>
    /// Spawned props at the same index as propSpawnInfos. A null slot means the roll failed or the
    /// spawn returned nothing.
    /// </summary>
    private GameObject[] props;

    /// <summary>
    /// Pickup groups stay in the scene as components. Update sets their isSpawned flag when the
    /// player comes near, and PutbackObjects clears it.
    /// </summary>
    public PickupSpawnGroup[] pickupGroups;
    /// <summary>
    /// 镜头参数记录器
    /// </summary>
    public CameraParameterRecorder[] cameraParmRecord;
    /// <summary>
    /// Looked up by containerId in GetObstacleContainerTrans. Update deserialises container i from
    /// obstacleContainerList[i], so both arrays must keep the same order and length.
    /// </summary>
    public ObstacleContainer[] obstacleContainers;

    /// <summary>
    /// 敌人控制
    /// </summary>
    public EnemyControl[] enemys;
    /// <summary>
    /// ShowObstacles calls Init on each boss. SerializeObstacles gathers them from children, and
    /// CreateObstacleGroup rebuilds them from data.
    /// </summary>
    public BossControl[] bossList;

    /// <summary>
    /// Each entry receives OnShowObstacles when the group is shown.
    /// </summary>
    public PlebObstacle[] plebs;
    /// <summary>
    /// 切换道路模式
    /// </summary>
    public SwitchRoadMode[] roadModes;
    /// <summary>
    /// 剧情控制
    /// </summary>
    public StoryControl[] storyControl;
    /// <summary>
    /// 新手教学控制
    /// </summary>
    public TutorialShow[] tutorialShow;
    /// <summary>
    /// Each trigger's containerId comes from its direct parent's ObstacleContainer when the group
    /// is serialised, or 0 when there is none. CreateObstacleGroup uses that id to re-parent the
    /// trigger.
    /// </summary>
    public ShakeCameraTrigger[] shakeCameraTriggers;

    /// <summary>
    /// Gathered from children and rebuilt from data; neither the show path nor the put-back path
    /// touches these.
    /// </summary>
    public DefendEnemyStop[] defendEnemyStop;

    /// <summary>
    /// Source records for the pooled DefendEnemyObstacle objects that ShowObstacles spawns.
    /// TransObstacleGroupData rewrites this array from the live components.
    /// </summary>
    public DefendEnemyObstacleData[] defendEnemyObstacleData;

    /// <summary>
    /// Live defend obstacles. SerializeObstacles finds them among the children, or ShowObstacles
    /// spawns them from the data. PutbackObjects returns each one to the pool and nulls its slot.
    /// </summary>
    [HideInInspector]
    public DefendEnemyObstacle[] defendEnemyObstacle;
    /// <summary>
    /// Init runs on show and Recycle on put-back; Recycle runs before the drop lists are cleared.
    /// </summary>
    public GamePushItem[] gamePushItem;
    /// <summary>
    /// This trigger array and the two below only receive Init in ShowObstacles. They are gathered
    /// and rebuilt like the other component arrays.
    /// </summary>
    public CameraBlurTrigger[] cameraBlurTriggers;
    public ForceRollTrigger[] forceRollTriggers;
    public ObstacleTrigger[] obstacleTriggers;
    
    #region 常量引用
    /// <summary>
    /// These statics are shared by every group. Changing ShowDistance at run time affects the
    /// run-after show test and the pickup test straight away. sqrtShowDistance, however, keeps the
    /// square computed when the class was initialised.
    /// </summary>
    public static float ShowDistance = 140;// 出现距离 
    public static float HideDistance = 40;// 消失距离
    /// <summary>
    /// Holds 140 squared, 19600, so the show test and the run-after hide test compare squared
    /// lengths without taking a square root.
    /// </summary>
    public static float sqrtShowDistance = ShowDistance * ShowDistance;
    /// <summary>
    /// In reverse mode an obstacle shows once it is less than 40 units behind the player along
    /// their facing. Without a recycle setting, it hides once it is ahead and more than 120 units
    /// away in a straight line.
    /// </summary>
    public static float ReverseShowDistance = 40;// 逆行出现距离
    public static float ReverseHideDistance = 120;// 逆行消失距离
    #endregion


    /// <summary>
    /// Static, so only the first group to reach a shown frame skips the per-frame spawn cap. This
    /// class never sets it back to true.
    /// </summary>
    public static bool isFirst = true;
    /// <summary>
    /// The check runs before each spawn and stops once the counter exceeds this value. With 2, a
    /// frame creates at most three obstacles (at counts 0, 1 and 2) and at most three pickup
    /// groups.
    /// </summary>
    private const int CREAT_MAX = 2;
    /// <summary>
    /// 一帧内产出障碍组数目
    /// </summary>
    private int creatCount = 0;

    /// <summary>
    /// Set in OnEnable from PlayerControl.Instance when that exists. Update does nothing while it
    /// is null.
    /// </summary>
    public Transform playerTrans;
	/// <summary>
	/// Cached in Awake. The put-back code compares parents with this before it returns or destroys
	/// an object, so anything re-parented away is left alone.
	/// </summary>
	public Transform Self;
    /// <summary>
    /// ShowObstacles sets this when there are obstacle records or pickup groups, and
    /// PutbackObstacles clears it. It gates all of the spawn and hide work in Update.
    /// </summary>
    private bool startShow;
    /// <summary>
    /// A one-shot request for Update to deserialise and Init the containers on its first shown
    /// frame.
    /// </summary>
    private bool showAllContainer;
    /// <summary>
    /// True only while RemoveObstacles runs.
    /// </summary>
    private bool isClear = false;
    /// <summary>
    /// Together with sortOrder, this caches the last sort of obstacleInfoList, so SortGroupObjects
    /// sorts again only when the reverse flag differs from the cached one.
    /// </summary>
    private bool isSorted = false;
    private bool sortOrder = false;
    public bool showGizmos = false;

    /// <summary>
    /// Obstacles dropped into this group through AddDropObstacles. OnEnable clears the list, and
    /// RemoveObstacles returns the entries to the pool.
    /// </summary>
    public List<ObstacleComponent> dropObsList = new List<ObstacleComponent>();
    /// <summary>
    /// Pickups added through AddDropItem. RemoveObstacles destroys each one that is still parented
    /// to this group.
    /// </summary>
    public List<PickupSpawn> dropItemList = new List<PickupSpawn>();

    /// <summary>
    /// Extra pickup objects registered through addPickupSpawnToList and destroyed in
    /// PutbackObjects.
    /// </summary>
    private List<GameObject> addPickupSpawnList = new List<GameObject>();
    /// <summary>
    /// Squares of the hide distances, computed per instance in Awake, so they reflect the static
    /// values at that moment.
    /// </summary>
    public float sqrtHideDistance;
    private float sqrtReverseHideDistance;
    /// <summary>
    /// Scratch values for Update; each is overwritten before it is read, so nothing carries between
    /// frames.
    /// </summary>
    private Vector3 tempObstaclePosition;
    private float tempdistance;

    /// <summary>
    /// Caches the transform and squares the hide distances: 40 gives 1600 and 120 gives 14400.
    /// </summary>
    public void Awake()
    {
        Self = transform;
        sqrtHideDistance = HideDistance * HideDistance;
        sqrtReverseHideDistance = ReverseHideDistance * ReverseHideDistance;
    }
    /// <summary>
    /// Clearing here only forgets the references; it neither pools nor destroys those objects.
    /// </summary>
    public void OnEnable()
    {
        dropObsList.Clear();
        dropItemList.Clear();
        if (PlayerControl.Instance != null)
            playerTrans = PlayerControl.Instance.trans;
    }

    /// <summary>
    /// An editor aid. With showGizmos on, it marks each enemy with a green unit cube half a unit
    /// above its position along its own up axis.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (showGizmos)
        {
            if (enemys != null && enemys.Length > 0)
            {
                for (int i = 0; i < enemys.Length; i++)
                {
                    if (enemys[i] != null)
                    {
                        Gizmos.color = Color.green;
                        Gizmos.DrawCube(enemys[i].transform.position + enemys[i].transform.up * 0.5f, Vector3.one);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 游戏循环检测逻辑
    /// </summary>
    public void Update()
    {
		// Nothing spawns or hides unless the game state is Running and a player transform is
		// known.
		if (Master.GameState != GameState.Running)
		{
			return;
		}
        if (playerTrans == null)
            return;
        if (startShow)
        {
            // Runs once per ShowObstacles, in the same frame and before the record loop below.
            // Containers are therefore deserialised and initialised before ShowObstacleByInfo
            // parents any obstacle under them.
            if (showAllContainer)
            {
                showAllContainer = false;
                if (obstacleContainers != null)
                {
                    for (int i = 0; i < obstacleContainers.Length; i++)
                    {
                        if (obstacleContainers[i] != null)
                        {
                            obstacleContainers[i].Deserialize(obstacleContainerList[i]);
                            obstacleContainers[i].Init();
                        }
                    }
                }
            }

            // The static flag lifts the cap for one pass. Counting up from int.MinValue stays
            // negative and never exceeds CREAT_MAX, so every record in range spawns in that frame.
            if (isFirst)
            {//场景刚开始  所有都显示出来
                creatCount = int.MinValue;
                isFirst = false;
            }
            else
            {//跑图模式 只显示一部分
                // On every other frame the count restarts at 0, which allows three spawns.
                creatCount = 0;
            }
            // Records are walked in sorted order, so under the cap the ones earliest in the sort
            // get spawned first each frame.
            for (int i = 0; i < obstacleInfoList.Length; i++)
            {
                tempObstaclePosition = Self.TransformPoint(obstacleInfoList[i].localPosition);//障碍坐标

                if (!obstacleInfoList[i].isSpawned)
                {
                    // Uses continue rather than break, so already spawned records later in the
                    // array still get their hide checks this frame.
                    if (creatCount > CREAT_MAX)
                        continue;
                    // 逆向模式检查pos到人物坐标的相对距离，出现和消失的距离不一样，
                    if (GroundManager.Instance.isReverse)
                    {
                        // The dot product of (player minus obstacle) with the player's forward is
                        // how far behind the player the obstacle lies. For example, 30 behind
                        // gives 30 < 40 and spawns, while 50 behind does not. Any obstacle ahead
                        // gives a negative value and passes.
                        if (Vector3.Dot(playerTrans.position - tempObstaclePosition, playerTrans.forward) < ReverseShowDistance)
                        {
                            creatCount++;
                            ShowObstacleByInfo(i);
                        }
                    }
                    else
                    {//否则检查pos到人物坐标的距离小于创出距离produceDis，则生成障碍组
						// Uses the record's own showDistance when useOwnShowDistance is set, and
						// the shared 140 otherwise.
						if (IsShowObstacle(tempObstaclePosition, playerTrans.position, obstacleInfoList[i].useOwnShowDistance, obstacleInfoList[i].showDistance))
						{
                            creatCount++;
                            ShowObstacleByInfo(i);
                        }
                    }
                }
                else
                {
                    // Once a record is hidden, whether its object was returned or the random roll
                    // skipped it, it stays out of this branch until PutbackObstacles clears
                    // isSpawned and a later show spawns it again.
                    if (!obstacleInfoList[i].isHide)
                    {
                        // A null component means the spawn returned nothing or the prefab has no
                        // ObstacleComponent. That record then gets no hide handling, and only
                        // put-back returns its object.
                        if (obstacleComps[i] != null)
                        {
                            if (obstacleComps[i].isRecycle)
                            {
                                // isHide is set together with the pool return and the slot is
                                // nulled, so PutbackObjects does not return the same
                                // object a second time.
                                obstacleInfoList[i].isHide = true;
                                UResourceManager.ReSpawn(obstacleObjs[i]);
                                obstacleObjs[i] = null;
                            }
                            else if(!obstacleComps[i].isPause)
                            {
                                tempObstaclePosition = obstacleComps[i].ObstacleTrans.position;//障碍物坐标

                                // The first gate uses distance 0: the obstacle must be behind the
                                // player before either hide rule is tried. In reverse mode it must
                                // be ahead instead, and in run-after levels more than 200 behind.
                                if (CheckRecycle(tempObstaclePosition, 0))
                                {
                                    //后消失判定
                                    if (obstacleComps[i].obstacleRecycle != null)
                                    {
                                        // An attached recycle setting replaces the straight-line
                                        // rule. For example, distance 15 hides the obstacle once
                                        // it is more than 15 units behind along the player's
                                        // forward. In run-after levels CheckRecycle ignores the
                                        // distance, so this becomes the same 200-unit test.
                                        if (CheckRecycle(tempObstaclePosition, obstacleComps[i].obstacleRecycle.distance))
                                        {
                                            obstacleInfoList[i].isHide = true;
                                            UResourceManager.ReSpawn(obstacleObjs[i]);
                                            obstacleObjs[i] = null;
                                        }
                                    }
                                    else
                                    {
										// Without a recycle setting, the straight-line distance
										// decides: over 40 units normally, over 120 in reverse
										// mode and over 140 in run-after levels.
										if (IsHideObstacle(tempObstaclePosition, playerTrans.position))
										{
                                            obstacleInfoList[i].isHide = true;
                                            UResourceManager.ReSpawn(obstacleObjs[i]);
                                            obstacleObjs[i] = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Pickup groups get their own budget of three per frame, independent of isFirst.
            if (pickupGroups != null)
            {
                creatCount = 0;
                for (int i = 0; i < pickupGroups.Length; i++)
                {
                    if (creatCount > CREAT_MAX)
                    {
                        break;
                    }
                    // Groups created by triggers, or whose type is 触发器激活, are skipped here. Only
                    // distance-activated groups are spawned in this loop.
                    if (!pickupGroups[i].isSpawned && !pickupGroups[i].isTriggerCreate && pickupGroups[i].spawnGroupTriggerType != SpawnGroupTriggerType.触发器激活)
                    {
                        tempObstaclePosition = pickupGroups[i].StartPickupPosition();
                        // Groups of type 自定义距离激活 use their own distance; every other type uses
                        // ShowDistance. For example, 140 is compared as 19600 against the squared
                        // distance from the player to the group's start pickup.
                        tempdistance = (pickupGroups[i].spawnGroupTriggerType == SpawnGroupTriggerType.自定义距离激活 ? pickupGroups[i].distance : ShowDistance);
                        if (Vector3.SqrMagnitude(tempObstaclePosition - playerTrans.position) < tempdistance * tempdistance)
                        {
                            pickupGroups[i].ShowPickup();
                            // PutbackObjects calls HidePickup only for groups carrying
                            // this flag, then clears it.
                            pickupGroups[i].isSpawned = true;
                            creatCount++;
                        }
                    }
                }

            }
        }

    }

    /// <summary>
    /// The record is marked spawned before the roll, so a failed roll is not retried. isHide is
    /// then true, which keeps Update from looking for an object.
    /// </summary>
    private void ShowObstacleByInfo(int index)
    {
        //创建障碍物
        ObstacleComponentFieldInfo info = obstacleInfoList[index];
        info.isSpawned = true;
        info.isHide = false;
        // Range(0, 101) yields an integer from 0 to 100. With randomRate 0.3, the values 31 to 100
        // skip the obstacle, so it appears 31 times in 101.
        if (info.random && UnityEngine.Random.Range(0, 101) / 100F > info.randomRate)
        {
            info.isHide = true;
            return;
        }

        // Obstacles come from the asset pool, keyed by the obstacle group name and the obstacle id
        // as text.
        GameObject obstacle = AssetManager.instance.Spawn(PrefabGroupNameConfig.ObstacleName, info.obstacleID.ToString());

        if (obstacle != null)
        {
            obstacle.SetActive(true);
            // Passing true makes a moving container hand out its spline child. Without a matching
            // container, the obstacle sits directly under the group.
            Transform parent = GetObstacleContainerTrans(info.containerId, true);
            obstacle.transform.parent = parent == null ? transform : parent;
            ObstacleComponent component = obstacle.GetComponent<ObstacleComponent>();
            // The component is stored before its null check. A prefab without ObstacleComponent
            // therefore leaves a null slot here, while obstacleObjs still holds the object for
            // put-back.
            obstacleComps[index] = component;
            if (component != null)
            {
                if (info != null)
                    component.Deserialize(info, true);
                component.Init();
            }
            obstacleObjs[index] = obstacle;
        }
    }

    /// <summary>
    /// Run-after levels measure only the offset along the player's forward, so anything behind the
    /// player, or less than the show distance ahead, passes. Other levels compare squared
    /// straight-line distance; for example, an own distance of 60 is checked against 3600.
    /// </summary>
    private bool IsShowObstacle(Vector3 obstaclePosition, Vector3 playerPosition, bool useOwnShowDistance, float showDis)
    {
        if (LevelModelManager.Instance && LevelModelManager.Instance.IsRunAfterLevel())
        {
            return Vector3.Dot(PlayerControl.Instance.trans.forward, obstaclePosition - playerPosition) < (useOwnShowDistance ? showDis : ShowDistance);
        }
        else
        {
			return Vector3.SqrMagnitude(obstaclePosition - playerPosition) < (useOwnShowDistance ? showDis * showDis : sqrtShowDistance);
        }
    }

    /// <summary>
    /// The second hide rule, used only when an obstacle has no recycle setting. It compares squared
    /// distances against squares that were computed earlier.
    /// </summary>
    private bool IsHideObstacle(Vector3 obstaclePosition, Vector3 playerPosition)
    {
        // The check uses Unity's object test, so a destroyed LevelModelManager counts as
        // absent.
        if (LevelModelManager.Instance && LevelModelManager.Instance.IsRunAfterLevel())
        {//跑图
            return Vector3.SqrMagnitude(obstaclePosition - playerPosition) > sqrtShowDistance;
        }
        else
        {
            if (GroundManager.instance.isReverse)
            {//逆向模式 方向相反
				return Vector3.SqrMagnitude(obstaclePosition - playerTrans.position) > sqrtReverseHideDistance;
            }
            else
			return Vector3.SqrMagnitude(obstaclePosition - playerPosition) > sqrtHideDistance;
        }
    }

    /// <summary>
    /// Projects the obstacle's offset onto the player's forward, where a positive value means
    /// ahead. Normal mode needs the value below -|dis|, reverse mode above |dis|, and run-after
    /// levels below -200 whatever dis is. Abs makes a negative distance act like a positive one.
    /// </summary>
    private bool CheckRecycle(Vector3 obstaclePos, float dis)
    {
        if (IsRunAfterLevel())
        {
            return Vector3.Dot(obstaclePos - playerTrans.position, playerTrans.forward) < -200f;
        }
        else if (GroundManager.instance.isReverse)
        {
            return Vector3.Dot(obstaclePos - playerTrans.position, playerTrans.forward) > Mathf.Abs(dis);
        }
        else
            return Vector3.Dot(obstaclePos - playerTrans.position, playerTrans.forward) < -Mathf.Abs(dis);
    }

    /// <summary>
    /// Uses the same Unity-object test as the distance helpers, so it returns false when no
    /// LevelModelManager exists.
    /// </summary>
    protected bool IsRunAfterLevel()
    {
        return LevelModelManager.Instance && LevelModelManager.Instance.IsRunAfterLevel();
    }

    /// <summary>
    /// Initialises the pickup with true and keeps it for RemoveObstacles, which destroys it only if
    /// it is still under this group.
    /// </summary>
    public void AddDropItem(PickupSpawn spawn)
    {
        dropItemList.Add(spawn);
        spawn.Init(true);
    }

    /// <summary>
    /// Hands the obstacle the ClearDropObs callback so it can drop itself from the list.
    /// RemoveObstacles pools any obstacle still listed and still parented here.
    /// </summary>
    public void AddDropObstacles(ObstacleComponent obj)
    {
        dropObsList.Add(obj);
        obj.SetClearDropObs(ClearDropObs);
    }

    /// <summary>
    /// Ignored while RemoveObstacles runs, since that loop would otherwise see the list shrink
    /// under it.
    /// </summary>
    private void ClearDropObs(ObstacleComponent obj)
    {
        if (isClear) return;
        dropObsList.Remove(obj);
    }

    /// <summary>
    /// 离开场景时清除道具组掉落的物品
    /// </summary>
    private void RemoveObstacles()
    {
        // Set before the loops so that ClearDropObs callbacks stop removing entries from
        // dropObsList while it is being iterated and cleared, and reset after them.
        isClear = true;
        // Items moved under another parent are only forgotten, not destroyed.
        for (int i = 0; i < dropItemList.Count; i++)
        {
            var obstacle = dropItemList[i];
            if (obstacle != null && obstacle.Self.parent == Self)
            {
                obstacle.DestroyFormGroup();
            }
        }
        dropItemList.Clear();
        for (int i = 0; i < dropObsList.Count; i++)
        {
            var obstacle = dropObsList[i];
            if (obstacle != null && obstacle.Self.parent == Self)
            {
                UResourceManager.ReSpawn(obstacle.gameObject);
            }
        }
        dropObsList.Clear();
        isClear = false;
    }
    #region Sort
    /// <summary>
    /// Orders obstacleInfoList by the squared distance from the ground's start point to each
    /// record's world position: nearest first, or farthest first when reversed. It is skipped while
    /// CurrGround is unset.
    /// </summary>
    private void SortGroupObjects(bool isReverse = false)
    {
        if (obstacleInfoList != null && obstacleInfoList.Length > 0)
        {
            if (CurrGround == null) return;
            if (!isSorted || isReverse != sortOrder)
            {
                Vector3 startPos = CurrGround.StartPoint.position;
                // Reverse mode compares p2 with p1, which gives descending order. For example,
                // distances 10, 50 and 30 become 50, 30, 10 instead of 10, 30, 50.
                if (isReverse)
                    Array.Sort(obstacleInfoList, (p1, p2) => Vector3.SqrMagnitude((Self.TransformPoint(p2.localPosition) - startPos)).CompareTo(Vector3.SqrMagnitude(Self.TransformPoint(p1.localPosition) - startPos)));
                else
                    Array.Sort(obstacleInfoList, (p1, p2) => Vector3.SqrMagnitude((Self.TransformPoint(p1.localPosition) - startPos)).CompareTo(Vector3.SqrMagnitude(Self.TransformPoint(p2.localPosition) - startPos)));
                isSorted = true;
                sortOrder = isReverse;
            }
        }
    }
    #endregion
    /// <summary>
    /// 显示本组所有障碍物
    /// </summary>
    public void ShowObstacles()
    {
        // Sorts before Update starts walking the records, so the per-frame cap favours obstacles
        // nearest the ground's start, or farthest from it in reverse mode.
        showAllContainer = true;
        SortGroupObjects(GroundManager.Instance.isReverse);
        if (obstacleInfoList != null && obstacleInfoList.Length > 0)
        {
            // Fresh arrays drop any slots left from a previous show.
            obstacleObjs = new GameObject[obstacleInfoList.Length];
            obstacleComps = new ObstacleComponent[obstacleInfoList.Length];
            startShow = true;
        }

        if (propSpawnInfos != null)
        {
            props = new GameObject[propSpawnInfos.Length];
            for (int i = 0; i < propSpawnInfos.Length; i++)
            {
                // Each prop is rolled once per show; a showRate of 0.25 shows it about one show in
                // four. Skipped props leave a null slot, which PutbackObjects ignores.
                if (UnityEngine.Random.Range(0.0f, 1.0f) < propSpawnInfos[i].showRate)
                {
                    GameObject propObj = UResourceManager.Spawn(PrefabGroupNameConfig.PropName, propSpawnInfos[i].spawnID.ToString());

                    if (propObj != null)
                    {
                        propObj.transform.parent = transform;
                        PropSpawn spawn = propObj.GetComponent<PropSpawn>();
                        spawn.DeSerialize(propSpawnInfos[i]);
                        propObj.SetActive(true);
                        props[i] = propObj;
                    }
                }
            }
        }

        // Pickup groups alone are enough to start Update, even when there are no obstacle records.
        if (pickupGroups != null && pickupGroups.Length > 0)
        {
            startShow = true;
        }

        // Enemies, bosses and NPCs are set up all at once here, not by distance.
        if (enemys != null)
        {
            for (int i = 0; i < enemys.Length; i++)
			{
				enemys[i].Init ();
			}
        }
        if (bossList != null)
        {
            for (int i = 0; i < bossList.Length; i++)
			{
				bossList[i].Init ();
			}
        }
        if (plebs != null)
        {
            for (int i = 0; i < plebs.Length; i++)
            {
                plebs[i].OnShowObstacles();
            }
        }
        // A new array is built from the data on every show, with one pooled object per record
        // under the group root. PutbackObjects returns these objects and nulls the slots.
        if (defendEnemyObstacleData != null)
        {
            defendEnemyObstacle = new DefendEnemyObstacle[defendEnemyObstacleData.Length];
            for (int i = 0; i < defendEnemyObstacleData.Length; i++)
            {
                GameObject obj = UResourceManager.Spawn(PrefabGroupNameConfig.DefendObstacleName, defendEnemyObstacleData[i].obstacleID.ToString());
                obj.transform.parent = transform;
                defendEnemyObstacle[i] = obj.GetComponent<DefendEnemyObstacle>();
                ObstacleGroupTransition.TransDefendEnemyObstacle(defendEnemyObstacle[i], defendEnemyObstacleData[i]);
                defendEnemyObstacle[i].Init();
            }
        }

        if (gamePushItem != null)
        {
            for (int i = 0; i < gamePushItem.Length; i++)
            {
                gamePushItem[i].Init();
            }
        }

        if (cameraBlurTriggers != null)
        {
            for (int i = 0; i < cameraBlurTriggers.Length; i++)
            {
                cameraBlurTriggers[i].Init();
            }
        }

        if (forceRollTriggers != null)
        {
            for (int i = 0; i < forceRollTriggers.Length; i++)
            {
                forceRollTriggers[i].Init();
            }
        }

        if (obstacleTriggers != null)
        {
            for (int i = 0; i < obstacleTriggers.Length; i++)
            {
                obstacleTriggers[i].Init();
            }
        }
    }

    /// <summary>
    /// 隐藏本组所有障碍物
    /// </summary>
    public void PutbackObstacles()
    {
        // Stopping Update first means no spawn or hide check runs during put-back. Clearing
        // isSpawned lets the next show spawn every record again; ShowObstacleByInfo resets isHide
        // per record.
        startShow = false;
        for (int i = 0; i < obstacleInfoList.Length; i++)
            obstacleInfoList[i].isSpawned = false;
        if (gamePushItem != null)
        {
            for (int i = 0; i < gamePushItem.Length; i++)
            {
                gamePushItem[i].Recycle();
            }
        }
        // Drops are cleared before the group's own pooled objects. RemoveObstacles and
        // PutbackObjects each skip objects that are no longer parented to this group.
        RemoveObstacles();
        PutbackObjects();
    }

    /// <summary>
    /// Slots already nulled by Update are skipped, so each pooled obstacle is returned only once.
    /// The array itself is replaced at the next show.
    /// </summary>
    private void PutbackObjects()
    {
        if (obstacleObjs != null && obstacleObjs.Length > 0)
        {
            for (int i = obstacleObjs.Length - 1; i >= 0; i--)
            {
                if (obstacleObjs[i] != null)
                {
                    UResourceManager.ReSpawn(obstacleObjs[i]);
                }
            }
        }
        if (props != null)
        {
            for (int i = 0; i < props.Length; i++)
            {
                if (props[i] != null && props[i].transform.parent == Self)
                {
                    UResourceManager.ReSpawn(props[i]);
                }
            }
        }
        if (pickupGroups != null)
        {
            for (int i = 0; i < pickupGroups.Length; i++)
            {
                if (pickupGroups[i].isSpawned)
                {
                    pickupGroups[i].HidePickup();
                }
                pickupGroups[i].isSpawned = false;
            }
        }
        // Destroys the registered pickups that are still under this group and forgets the rest.
        if (addPickupSpawnList.Count > 0)
        {
            int count = addPickupSpawnList.Count;
            for (int i = 0; i < count; i++)
            {
                var add = addPickupSpawnList[i];
                if (add != null && add.transform.parent == Self)
                {
                    add.GetComponent<PickupSpawn>().DestroyFormGroup();
                }
            }
            addPickupSpawnList.Clear();
        }

        if (defendEnemyObstacle != null)
        {
            for (int i = 0; i < defendEnemyObstacle.Length; i++)
            {
                if (defendEnemyObstacle[i] != null)
                {
                    UResourceManager.ReSpawn(defendEnemyObstacle[i].gameObject);
                    defendEnemyObstacle[i] = null;
                }
            }
        }

    }

    /// <summary>
    /// With isSetParent false the object keeps its parent. PutbackObjects then destroys it only if
    /// it happens to be a direct child of this group.
    /// </summary>
    public void addPickupSpawnToList(GameObject spawn, bool isSetParent = true)
    {
        if (isSetParent) spawn.transform.parent = transform;
        addPickupSpawnList.Add(spawn);
    }
    #region Serialize
    /// <summary>
    /// An editor menu action. It scans all children, inactive ones included, and stops at the first
    /// obstacle with id 0 before any child is destroyed or any field is changed.
    /// </summary>
    [ContextMenu("SerializeObstacles")]
    public void SerializeObstacles()
    {//把障碍序列化
        List<ObstacleComponent> list = new List<ObstacleComponent>();
        ObstacleComponent[] obstacleList = transform.GetComponentsInChildren<ObstacleComponent>(true);

        if (obstacleList != null)
        {
            for (int i = 0; i < obstacleList.Length; i++)
            {
                if (obstacleList[i].obstacleID == 0)
                {
                    DortanorLog.Error(obstacleList[i].name + " 的 ObstacleID == 0");
                    return;
                }
                list.Add(obstacleList[i]);
            }
        }

        if (list != null && list.Count > 0)
        {
            obstacleInfoList = new ObstacleComponentFieldInfo[list.Count];
            // Records keep the order in which the components were found. Each obstacle child is
            // destroyed right after it is serialised, leaving only the data.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                obstacleInfoList[i] = list[i].Serialized();
                DestroyImmediate(list[i].gameObject);
            }
        }

        // Props are flattened the same way. When no props are found, propSpawnInfos keeps its
        // previous contents, just as obstacleInfoList does when no obstacles are found.
        PropSpawn[] propSpawns = GetComponentsInChildren<PropSpawn>(true);

        if (propSpawns != null && propSpawns.Length > 0)
        {
            propSpawnInfos = new PropSpawnInfo[propSpawns.Length];
            for (int i = propSpawns.Length - 1; i >= 0; i--)
            {
                propSpawnInfos[i] = propSpawns[i].Serialize();
                DestroyImmediate(propSpawns[i].gameObject);
            }
        }
        // Pickup groups stay in the scene. Each one records the id of its direct parent container,
        // or 0, so CreateObstacleGroup can re-parent it.
        pickupGroups = GetComponentsInChildren<PickupSpawnGroup>(true);

        if (pickupGroups != null)
        {
            for (int i = 0; i < pickupGroups.Length; i++)
            {
                ObstacleContainer component = pickupGroups[i].transform.parent.GetComponent<ObstacleContainer>();
                pickupGroups[i].containerId = component == null ? 0 : component.containerId;
                pickupGroups[i].Serialize();
            }
        }

        // Each container's serialised form goes to the same index. A null container leaves a null
        // entry, which keeps the two arrays aligned for Update.
        if (obstacleContainers != null)
        {
            obstacleContainerList = new ObstacleContainerFieldInfo[obstacleContainers.Length];
            for (int i = 0; i < obstacleContainers.Length; i++)
            {
                if (obstacleContainers[i] != null)
                {
                    obstacleContainerList[i] = obstacleContainers[i].Serialized();
                }
            }
        }

        cameraParmRecord = GetComponentsInChildren<CameraParameterRecorder>(true);
        if (cameraParmRecord != null && cameraParmRecord.Length > 0)
        {
            // RemoveAt(i--) steps the index back, so the element that slides into slot i is
            // checked next.
            List<CameraParameterRecorder> parms = new List<CameraParameterRecorder>();
            parms.AddRange(cameraParmRecord);
            for (int i = 0; i < parms.Count; i++)
            {
                if (parms[i].GetComponent<ObstacleComponent>())
                    parms.RemoveAt(i--);
            }
            cameraParmRecord = parms.ToArray();
        }
        // The remaining component arrays are re-gathered from the children, replacing whatever
        // these fields held.
        enemys = GetComponentsInChildren<EnemyControl>(true);
        bossList= GetComponentsInChildren<BossControl>(true);
        plebs = GetComponentsInChildren<PlebObstacle>(true);
        roadModes = GetComponentsInChildren<SwitchRoadMode>(true);
        storyControl = GetComponentsInChildren<StoryControl>(true);
        tutorialShow = GetComponentsInChildren<TutorialShow>(true);
        shakeCameraTriggers = GetComponentsInChildren<ShakeCameraTrigger>(true);
        if (shakeCameraTriggers != null)
        {
            for (int i = 0; i < shakeCameraTriggers.Length; i++)
            {
                ObstacleContainer component = shakeCameraTriggers[i].transform.parent.GetComponent<ObstacleContainer>();
                shakeCameraTriggers[i].containerId = component == null ? 0 : component.containerId;
            }
        }
        defendEnemyStop = GetComponentsInChildren<DefendEnemyStop>(true);
        defendEnemyObstacle = GetComponentsInChildren<DefendEnemyObstacle>(true);
        gamePushItem = GetComponentsInChildren<GamePushItem>(true);
        cameraBlurTriggers = GetComponentsInChildren<CameraBlurTrigger>(true);
        forceRollTriggers = GetComponentsInChildren<ForceRollTrigger>(true);
        obstacleTriggers = GetComponentsInChildren<ObstacleTrigger>(true);        
        // Finally mirrors everything into the proxy's ObstacleGroupData. Nothing is written when
        // the group has no DataSerializableProxyBehavior.
        TransObstacleGroupData(GetComponent<DataSerializableProxyBehavior>());
    }

    /// <summary>
    /// A resource pool cached across editor calls by DeserializeObstacles and CreateObstacleGroup.
    /// </summary>
    UResourcePool uResPool;
    /// <summary>
    /// An editor menu action that instantiates prefabs for the stored records so they can be
    /// edited, the reverse of SerializeObstacles. It logs an error and stops when no pool is found.
    /// </summary>
    [ContextMenu("DeserializeObstacles")]
    public void DeserializeObstacles()
    {
        if (uResPool == null)
            uResPool = AssetManager.GetResPool();

        if (uResPool == null)
        {
            Debug.LogError("没有找到场景中的UResourceManager");
            return;
        }
        UResourceItem[] obstacleResourceItems = uResPool.GetInspectorItemsByGroup(PrefabGroupNameConfig.ObstacleName);

        if (obstacleInfoList != null && obstacleInfoList.Length > 0)
        {
            // Runs only when no active ObstacleComponent is under the group, so running it twice
            // does not duplicate obstacles.
            if (GetComponentsInChildren<ObstacleComponent>() == null || GetComponentsInChildren<ObstacleComponent>().Length == 0)
            {
                for (int i = 0; i < obstacleInfoList.Length; i++)
                {
                    UResourceItem item = obstacleResourceItems.FindByKey(obstacleInfoList[i].obstacleID.ToString());
                    if (item == null || item.prefab == null)
                    {
                        // A missing prefab throws, ending the rebuild with the earlier obstacles
                        // already created.
                        throw new Exception("缺少障碍物:" + obstacleInfoList[i].obstacleID);
                    }

                    GameObject obj = Instantiate(item.prefab);
                    if (obj != null)
                    {
                        // Passing false returns the container's own transform even for a moving
                        // container, so the saved local position, rotation and scale apply
                        // relative to it.
                        Transform parent = GetObstacleContainerTrans(obstacleInfoList[i].containerId, false);
                        obj.transform.parent = parent == null ? transform : parent;
                        obj.transform.localPosition = obstacleInfoList[i].localPosition;
                        obj.transform.localRotation = obstacleInfoList[i].localRotation;
                        obj.transform.localScale = obstacleInfoList[i].localScale;
                        ObstacleComponent component = obj.GetComponent<ObstacleComponent>();
                        component.Deserialize(obstacleInfoList[i],false);
                    }
                }
            }
        }

        // Defend obstacles and props are rebuilt under the group root behind the same kind of
        // guard.
        obstacleResourceItems = uResPool.GetInspectorItemsByGroup(PrefabGroupNameConfig.DefendObstacleName);
        if (defendEnemyObstacleData != null && defendEnemyObstacleData.Length > 0)
        {
            if (GetComponentsInChildren<DefendEnemyObstacle>() == null || GetComponentsInChildren<DefendEnemyObstacle>().Length == 0)
            {
                for (int i = 0; i < defendEnemyObstacleData.Length; i++)
                {
                    GameObject obj = Instantiate(obstacleResourceItems.FindByKey(defendEnemyObstacleData[i].obstacleID.ToString()).prefab);
                    if (obj != null)
                    {
                        obj.transform.parent = transform;
                        ObstacleGroupTransition.TransDefendEnemyObstacle(obj.GetComponent<DefendEnemyObstacle>(), defendEnemyObstacleData[i]);
                    }
                }
            }
        }

        obstacleResourceItems = uResPool.GetInspectorItemsByGroup(PrefabGroupNameConfig.PropName);
        if (propSpawnInfos != null)
        {
            if (GetComponentsInChildren<PropSpawn>() == null || GetComponentsInChildren<PropSpawn>().Length == 0)
            {
                for (int i = 0; i < propSpawnInfos.Length; i++)
                {
                    GameObject obj = Instantiate(obstacleResourceItems.FindByKey(propSpawnInfos[i].spawnID.ToString()).prefab);
                    if (obj != null)
                    {
                        obj.transform.parent = transform;
                        obj.GetComponent<PropSpawn>().DeSerialize(propSpawnInfos[i]);
                    }
                }
            }
        }

        // Pickup groups rebuild their own pickups when there is no PickupSpawn under the group.
        if (pickupGroups != null)
        {
            if (GetComponentsInChildren<PickupSpawn>() == null || GetComponentsInChildren<PickupSpawn>().Length == 0)
            {
                for (int i = 0; i < pickupGroups.Length; i++)
                {
                    pickupGroups[i].Deserialize();
                }
            }
        }
    }

    /// <summary>
    /// Returns the first container whose containerId matches, or null when none does; every caller
    /// then parents to the group root. RefreshObstacleContainer numbers containers from 1, so the
    /// id 0 written for objects outside any container matches none of those.
    /// </summary>
    public Transform GetObstacleContainerTrans(int id, bool isPlaying)
    {
        if (obstacleContainers != null)
        {
            for (int i = 0; i < obstacleContainers.Length; i++)
            {
                if (obstacleContainers[i] != null && obstacleContainers[i].containerId == id)
                {
                    // In play mode, a container whose type is not MOTION_TYPE.NONE supplies its
                    // Child after AddChildInSplineMode. In the editor the container itself is
                    // used.
                    if (obstacleContainers[i].type == MOTION_TYPE.NONE || !isPlaying)
                    {
                        return obstacleContainers[i].transform;
                    }
                    else
                    {
                        obstacleContainers[i].AddChildInSplineMode();
                        return obstacleContainers[i].Child;
                    }
                }
            }
        }
        return null;
    }
    #endregion
    #region Create Event
    /// <summary>
    /// 添加一个金币插件
    /// </summary>
    public void CreateCoinSpline()
    {
        // An editor helper. It adds a pickup group on the Item layer at the group origin and
        // appends it to pickupGroups. SpawnCreater is attached by its type name through
        // Type.GetType.
        GameObject coin = new GameObject("金币");
        coin.transform.parent = transform;
        coin.transform.localPosition = Vector3.zero;
        coin.transform.localRotation = Quaternion.identity;
        coin.transform.localScale = Vector3.one;
        coin.layer = LayerMask.NameToLayer("Item");
        PickupSpawnGroup spawnGroup = coin.AddComponent<PickupSpawnGroup>();
        coin.AddComponent(Type.GetType("SpawnCreater"));

        List<PickupSpawnGroup> spawnList = new List<PickupSpawnGroup>();
        if (pickupGroups != null && pickupGroups.Length > 0)
        {
            spawnList.AddRange(pickupGroups);
        }
        spawnList.Add(spawnGroup);
        pickupGroups = spawnList.ToArray();
    }
    /// <summary>
    /// 创建一个镜头记录器
    /// </summary>
    public void CreateCameraParameterRecored()
    {
        // Copies the field of view and far clip plane, plus the camera target's local position and
        // rotation, from the object named CameraBox. That object must exist in the scene with a
        // CameraFollow and a child Camera. The recorder is not added to cameraParmRecord here;
        // SerializeObstacles gathers it later.
        GameObject cameraParameter = new GameObject("替换相机参数");
        cameraParameter.transform.parent = transform;
        cameraParameter.layer = LayerMask.NameToLayer("Obstacle");
        cameraParameter.transform.localPosition = Vector3.zero;
        cameraParameter.transform.localRotation = Quaternion.identity;
        cameraParameter.transform.localScale = Vector3.one;
        CameraParameterRecorder cameraParameterRecordor = cameraParameter.AddComponent<CameraParameterRecorder>();
        CameraFollow cf = GameObject.Find("CameraBox").GetComponent<CameraFollow>();
        Camera mycamera = cf.GetComponentInChildren<Camera>();
        cameraParameterRecordor.fieldOfView = mycamera.fieldOfView;
        cameraParameterRecordor.farClipPlane = mycamera.farClipPlane;
        cameraParameterRecordor.targetPos = cf.target.localPosition;
        cameraParameterRecordor.targetRot = cf.target.localEulerAngles;

        SphereCollider collider = cameraParameter.AddComponent<SphereCollider>();
        collider.isTrigger = true;
    }
    /// <summary>
    /// 障碍物容器
    /// </summary>
    public void CreateObstacleContainer()
    {
        // Creates an unnamed trigger container; RefreshObstacleContainer then names and numbers
        // it.
        GameObject containerObj = new GameObject();
        containerObj.transform.parent = transform;
        containerObj.transform.localPosition = Vector3.zero;
        containerObj.transform.localRotation = Quaternion.identity;
        containerObj.transform.localScale = Vector3.one;
        BoxCollider collider = containerObj.AddComponent<BoxCollider>();
        containerObj.layer = LayerMask.NameToLayer("Obstacle");
        collider.isTrigger = true;
        ObstacleContainer container = containerObj.AddComponent<ObstacleContainer>();
        RefreshObstacleContainer(container);
    }

    /// <summary>
    /// Appends the container and renumbers every entry so that containerId equals its position plus
    /// one; a third container becomes id 3. Records match containers by this number, so ids stay
    /// put only while containers are appended.
    /// </summary>
    public void RefreshObstacleContainer(ObstacleContainer container)
    {
        List<ObstacleContainer> containerList = new List<ObstacleContainer>();
        if (obstacleContainers != null && obstacleContainers.Length > 0)
        {
            containerList.AddRange(obstacleContainers);
        }
        containerList.Add(container);
        obstacleContainers = containerList.ToArray();
        for (int i = 0; i < obstacleContainers.Length; i++)
        {
            containerList[i].name = "障碍组容器" + (i + 1);
            containerList[i].containerId = i + 1;
        }

    }

    /// <summary>
    /// 添加怪物
    /// </summary>
    public void CreateEnemy()
    {
        // Fills every enemy data block so none is null. It also adds start and end markers at the
        // enemy's origin, with start turned 180 degrees about the vertical axis.
        GameObject enemy = new GameObject("怪物");
        enemy.transform.parent = transform;
        enemy.transform.localPosition = Vector3.zero;
        enemy.transform.localRotation = Quaternion.identity;
        enemy.transform.localScale = Vector3.one;
        EnemyControl enemyControl = enemy.AddComponent<EnemyControl>();
        enemyControl.meetEnemyData = new MeetEnemyData();
        enemyControl.dontMeetEnemyData = new DontMeetEnemyData();
        enemyControl.runAfterEnemyData = new RunAfterEnemyData();
        enemyControl.backEnemyData = new BackEnemyData();
        enemyControl.staticEnemyData = new StaticEnemyData();
        enemyControl.defendEnemyData = new DefendEnemyData();
        enemyControl.start = new GameObject("start").transform;
        enemyControl.start.parent = enemy.transform;
        enemyControl.start.localPosition = Vector3.zero;
        enemyControl.start.localRotation = Quaternion.Euler(0, 180, 0);
        enemyControl.end = new GameObject("end").transform;
        enemyControl.end.parent = enemy.transform;
        enemyControl.end.localPosition = Vector3.zero;
        enemyControl.end.localRotation = Quaternion.identity;
    }
    /// <summary>
    /// 添加切换道路
    /// </summary>
    public void CreateRoadMode()
    {
        // Like the trigger helpers below, this builds a child at the group origin with a trigger
        // collider. These helpers do not add to the component arrays; SerializeObstacles gathers
        // the new objects later.
        GameObject roadMode = new GameObject("道路切换");
        roadMode.transform.parent = transform;
        roadMode.transform.localPosition = Vector3.zero;
        roadMode.transform.localRotation = Quaternion.identity;
        roadMode.transform.localScale = Vector3.one;
        roadMode.layer = LayerMask.NameToLayer("Obstacle");
        roadMode.AddComponent<SwitchRoadMode>();
        BoxCollider collider = roadMode.AddComponent<BoxCollider>();
        collider.isTrigger = true;
    }
    /// <summary>
    /// 创建剧情控制器
    /// </summary>
    public void CreateStoryControl()
    {
        GameObject story = new GameObject("剧情");
        story.transform.parent = transform;
        story.transform.localPosition = Vector3.zero;
        story.transform.localRotation = Quaternion.identity;
        story.transform.localScale = Vector3.one;
        story.layer = LayerMask.NameToLayer("Obstacle");
        story.AddComponent<StoryControl>();
        BoxCollider collider = story.AddComponent<BoxCollider>();
        collider.isTrigger = true;

    }
    /// <summary>
    /// 创建新手教学
    /// </summary>
    public void CreateTutorialShow()
    {
        // Tutorial objects use the Item layer and a sphere trigger, unlike the box triggers on the
        // Obstacle layer.
        GameObject tutorial = new GameObject("新手教学");
        tutorial.transform.parent = transform;
        tutorial.transform.localPosition = Vector3.zero;
        tutorial.transform.localRotation = Quaternion.identity;
        tutorial.transform.localScale = Vector3.one;
        tutorial.layer = LayerMask.NameToLayer("Item");
        tutorial.AddComponent<TutorialShow>();
        SphereCollider collider = tutorial.AddComponent<SphereCollider>();
        collider.isTrigger = true;
    }

    /// <summary>
    /// 创建Boss
    /// </summary>
    public void CreateBoss()
    {
        // The boss, NPC and stop-point helpers add no collider and set no layer.
        GameObject Boss = new GameObject("Boss");
        Boss.transform.parent = transform;
        Boss.transform.localPosition = Vector3.zero;
        Boss.transform.localRotation = Quaternion.identity;
        Boss.transform.localScale = Vector3.one;
        Boss.AddComponent<BossControl>();
    }

    /// <summary>
    /// 创建NPC
    /// </summary>
    public void CreatNPC()
    {
        GameObject npc = new GameObject("NPC");
        npc.transform.parent = transform;
        npc.transform.localPosition = Vector3.zero;
        npc.transform.localRotation = Quaternion.identity;
        npc.transform.localScale = Vector3.one;
        npc.AddComponent<PlebObstacle>();
    }

    /// <summary>
    /// 创建震屏触发器
    /// </summary>
    public void CreateCameraShaker()
    {
        GameObject shakeCamera = new GameObject("震屏触发器");
        shakeCamera.transform.parent = transform;
        shakeCamera.transform.localPosition = Vector3.zero;
        shakeCamera.transform.localRotation = Quaternion.identity;
        shakeCamera.transform.localScale = Vector3.one;
        shakeCamera.AddComponent<ShakeCameraTrigger>();
        BoxCollider collider = shakeCamera.AddComponent<BoxCollider>();
        collider.isTrigger = true;
        shakeCamera.layer = LayerMask.NameToLayer("Obstacle");
    }

    public void CreateDefendEnemyStop()
    {
        GameObject defendEnemyStop = new GameObject("主角停止点");
        defendEnemyStop.transform.parent = transform;
        defendEnemyStop.transform.localPosition = Vector3.zero;
        defendEnemyStop.transform.localRotation = Quaternion.identity;
        defendEnemyStop.transform.localScale = Vector3.one;
        defendEnemyStop.AddComponent<DefendEnemyStop>();
    }

    public void CreateCameraBlurTrigger()
    {
        GameObject cameraBlur = new GameObject("镜头模糊控制器");
        cameraBlur.transform.parent = transform;
        cameraBlur.transform.localPosition = Vector3.zero;
        cameraBlur.transform.localRotation = Quaternion.identity;
        cameraBlur.transform.localScale = Vector3.one;
        cameraBlur.AddComponent<CameraBlurTrigger>();
        BoxCollider collider = cameraBlur.AddComponent<BoxCollider>();
        collider.isTrigger = true;
        cameraBlur.layer = LayerMask.NameToLayer("Obstacle");
    }

    public void CreateForceRollTrigger()
    {
        GameObject forceRoll = new GameObject("强制下滑控制器");
        forceRoll.transform.parent = transform;
        forceRoll.transform.localPosition = Vector3.zero;
        forceRoll.transform.localRotation = Quaternion.identity;
        forceRoll.transform.localScale = Vector3.one;
        forceRoll.AddComponent<ForceRollTrigger>();
        BoxCollider collider = forceRoll.AddComponent<BoxCollider>();
        collider.isTrigger = true;
        forceRoll.layer = LayerMask.NameToLayer("Obstacle");
    }


    /// <summary>
    /// Game push objects get a sphere trigger on the Obstacle layer.
    /// </summary>
    public void CreateGamePushItem()
    {
        GameObject gamePush = new GameObject("游戏推送");
        gamePush.transform.parent = transform;
        gamePush.transform.localPosition = Vector3.zero;
        gamePush.transform.localRotation = Quaternion.identity;
        gamePush.transform.localScale = Vector3.one;
        gamePush.AddComponent<GamePushItem>();
        SphereCollider collider = gamePush.AddComponent<SphereCollider>();
        collider.isTrigger = true;
        gamePush.layer = LayerMask.NameToLayer("Obstacle");
    }
    public void CreateObstacleTrigger()
    {
        GameObject complexEvent = new GameObject("复杂事件触发器");
        complexEvent.transform.parent = transform;
        complexEvent.transform.localPosition = Vector3.zero;
        complexEvent.transform.localRotation = Quaternion.identity;
        complexEvent.transform.localScale = Vector3.one;
        complexEvent.AddComponent<ObstacleTrigger>();
        BoxCollider collider = complexEvent.AddComponent<BoxCollider>();
        collider.isTrigger = true;
        complexEvent.layer = LayerMask.NameToLayer("Obstacle");
    }
    #endregion
    #region Trans data
    /// <summary>
    /// 保留该障碍组的所有运行类的数据 供策划查看 bug检测系统使用
    /// </summary>
    /// <param name="target"></param>
    public void TransObstacleGroupData(DataSerializableProxyBehavior target)
    {
        // Copies this group's state into the proxy's ObstacleGroupData one array at a time, each
        // as a fresh array the size of its source. A null source array leaves that data field
        // untouched. Null obstacle or container entries leave null slots.
        if (target == null)
            return;

        // The cast throws if the proxy holds some other data type.
        ObstacleGroupData runData = (ObstacleGroupData)target.GetDataSerializable();
        runData.canUseDriver = canUseDriver;
        runData.obstacleTag = obstacleTag;
        if (obstacleInfoList != null)
        {
            runData.obstacleInfoList = new ObstacleComponentFieldInfoData[obstacleInfoList.Length];
            for (int i = 0; i < obstacleInfoList.Length; i++)
            {
                if (obstacleInfoList[i] != null)
                {
                    runData.obstacleInfoList[i] = new ObstacleComponentFieldInfoData();
                    ObstacleGroupTransition.TransObstacleComponentFieldInfoData(runData.obstacleInfoList[i], obstacleInfoList[i]);
                }
            }
        }
        if (obstacleContainerList != null)
        {
            runData.obstacleContainerList = new ObstacleContainerFieldInfoData[obstacleContainerList.Length];
            for (int i = 0; i < obstacleContainerList.Length; i++)
            {
                if (obstacleContainerList[i] != null)
                {
                    runData.obstacleContainerList[i] = new ObstacleContainerFieldInfoData();
                    ObstacleGroupTransition.TransObstacleContainerFieldInfoData(runData.obstacleContainerList[i], obstacleContainerList[i]);
                }
            }
        }
        if (propSpawnInfos != null)
        {
            runData.propSpawnInfos = new PropSpawnInfoData[propSpawnInfos.Length];
            for (int i = 0; i < propSpawnInfos.Length; i++)
            {
                runData.propSpawnInfos[i] = new PropSpawnInfoData();
                ObstacleGroupTransition.TransPropSpawnInfoData(runData.propSpawnInfos[i], propSpawnInfos[i]);
             
            }
        }
        if (pickupGroups != null)
        {
            runData.pickupGroups = new PickupSpawnGroupData[pickupGroups.Length];
            for (int i = 0; i < pickupGroups.Length; i++)
            {
                runData.pickupGroups[i] = new PickupSpawnGroupData();
                ObstacleGroupTransition.TransPickupGroupData(runData.pickupGroups[i], pickupGroups[i]);
            }
        }
        if (cameraParmRecord != null)
        {
            runData.cameraParameterRecord = new CameraParameterRecorderData[cameraParmRecord.Length];
            for (int i = 0; i < cameraParmRecord.Length; i++)
            {
                runData.cameraParameterRecord[i] = new CameraParameterRecorderData();
                // Each recorder must have a SphereCollider, whose center and radius are stored
                // alongside its settings.
                SphereCollider collider = cameraParmRecord[i].GetComponent<SphereCollider>();
                runData.cameraParameterRecord[i].colliderCenter = collider.center;
                runData.cameraParameterRecord[i].colliderRadius = collider.radius;
                ObstacleGroupTransition.TransCameraParamRecordData(runData.cameraParameterRecord[i], cameraParmRecord[i]);

            }
        }
        if (enemys != null)
        {
            runData.enemys = new EnemyControlData[enemys.Length];
            for (int i = 0; i < enemys.Length; i++)
            {
                runData.enemys[i] = new EnemyControlData();
                ObstacleGroupTransition.TransEnemyControlData(runData.enemys[i], enemys[i]);
            }
        }
        // boss
        if (bossList != null)
        {
            runData.bossList = new BossControlData[bossList.Length];
            for (int i = 0; i < bossList.Length; i++)
            {
                // Bosses and NPCs produce their data themselves rather than filling a fresh
                // object.
                runData.bossList[i] = bossList[i].Serialize();
            }
        }
        // npc
        if(plebs!=null)
        {
            runData.plebs =new PlebData[plebs.Length];
			for (int i = 0; i < plebs.Length; i++)
			{
				runData.plebs[i] = ObstacleGroupTransition.TransPlebData(plebs[i]);
			}
        }

        if (roadModes != null)
        {
            runData.roadModes = new SwitchRoadModeData[roadModes.Length];
            for (int i = 0; i < roadModes.Length; i++)
            {
                runData.roadModes[i] = new SwitchRoadModeData();
                ObstacleGroupTransition.TransSwitchRoadModeData(runData.roadModes[i], roadModes[i]);
            }
        }
        if (storyControl != null)
        {
            runData.storyControl = new StoryControlData[storyControl.Length];
            for (int i = 0; i < storyControl.Length; i++)
            {
                runData.storyControl[i] = new StoryControlData();
                ObstacleGroupTransition.TransStoryControlData(runData.storyControl[i], storyControl[i]);
            }
        }

        if (tutorialShow != null)
        {
            runData.tutorialShow = new TutorialShowData[tutorialShow.Length];
            for (int i = 0; i < tutorialShow.Length; i++)
            {
                runData.tutorialShow[i] = new TutorialShowData();
                ObstacleGroupTransition.TransTutorialShowData(runData.tutorialShow[i], tutorialShow[i]);
            }
        }
        if (shakeCameraTriggers != null)
        {
            runData.shakeCameraTriggers = new ShakeCameraTriggerData[shakeCameraTriggers.Length];
            for (int i = 0; i < shakeCameraTriggers.Length; i++)
            {
                runData.shakeCameraTriggers[i] = new ShakeCameraTriggerData();
                ObstacleGroupTransition.TransShakeCameraTriggerData(runData.shakeCameraTriggers[i],shakeCameraTriggers[i]);
            }
        }
        if (defendEnemyStop != null)
        {
            runData.defendEnemyStop = new DefendEnemyStopData[defendEnemyStop.Length];
            for (int i = 0; i < defendEnemyStop.Length; i++)
            {
                runData.defendEnemyStop[i] = new DefendEnemyStopData();
                ObstacleGroupTransition.TransDefendEnemyStopData(runData.defendEnemyStop[i], defendEnemyStop[i]);
            }
        }
        if (defendEnemyObstacle != null)
        {
            runData.defendEnemyObstacle = new DefendEnemyObstacleData[defendEnemyObstacle.Length];
            for (int i = 0; i < defendEnemyObstacle.Length; i++)
            {
                runData.defendEnemyObstacle[i] = new DefendEnemyObstacleData();
                ObstacleGroupTransition.TransDefendEnemyObstacleData(runData.defendEnemyObstacle[i], defendEnemyObstacle[i]);
            }

            // The same conversion also refreshes defendEnemyObstacleData, which ShowObstacles
            // spawns from. Serialising therefore keeps the run-time records in step with the
            // edited components.
            defendEnemyObstacleData = new DefendEnemyObstacleData[defendEnemyObstacle.Length];
            for (int i = 0; i < defendEnemyObstacle.Length; i++)
            {
                defendEnemyObstacleData[i] = new DefendEnemyObstacleData();
                ObstacleGroupTransition.TransDefendEnemyObstacleData(defendEnemyObstacleData[i], defendEnemyObstacle[i]);
            }
        }

        if(gamePushItem != null)
        {
            runData.gamePushItem = new GamePushItemData[gamePushItem.Length];
            for(int i=0;i<gamePushItem.Length;i++)
            {
                runData.gamePushItem[i] = new GamePushItemData();
                ObstacleGroupTransition.TransGamePushItemData(runData.gamePushItem[i], gamePushItem[i]);
            }
        }

        if (cameraBlurTriggers != null)
        {
            runData.cameraBlurTriggers = new CameraBlurTriggerData[cameraBlurTriggers.Length];
            for (int i = 0; i < cameraBlurTriggers.Length; i++)
            {
                runData.cameraBlurTriggers[i] = new CameraBlurTriggerData();
                ObstacleGroupTransition.TransCameraBlurTriggerData(runData.cameraBlurTriggers[i], cameraBlurTriggers[i]);
            }
        }

        if (forceRollTriggers != null)
        {
            runData.forceRollTriggers = new ForceRollTriggerData[forceRollTriggers.Length];
            for (int i = 0; i < forceRollTriggers.Length; i++)
            {
                runData.forceRollTriggers[i] = new ForceRollTriggerData();
                ObstacleGroupTransition.TransForceRollTriggerData(runData.forceRollTriggers[i], forceRollTriggers[i]);
            }
        }
        if (obstacleTriggers != null)
        {
            runData.obstacleTriggers = new ObstacleTriggerData[obstacleTriggers.Length];
            for (int i = 0; i < obstacleTriggers.Length; i++)
            {
                runData.obstacleTriggers[i] = new ObstacleTriggerData();
                ObstacleGroupTransition.TransObstacleTriggerData(runData.obstacleTriggers[i], obstacleTriggers[i]);
            }
        }
    }
    /// <summary>
    /// 将ODB或者runData的数据转换到运行组件中
    /// </summary>
    public void TransObstacleGroup()
    {
        // The editor path back from the proxy. It rebuilds the components with isPlaying false, so
        // containers hand out their own transforms.
        DataSerializableProxyBehavior obData = GetComponent<DataSerializableProxyBehavior>();
        // 转化失败 则不转换
        if (obData == null)
            return;
        ObstacleGroupData runData = (ObstacleGroupData)obData.GetDataSerializable();
        CreateObstacleGroup(runData, false);
    }

    /// <summary>
    /// Rebuilds the group from data, creating a GameObject and a component for each record. Missing
    /// data arrays become empty arrays, so later loops see a length of 0. Containers are built
    /// first because pickup groups, shake triggers and obstacle triggers look up their parent
    /// container by id.
    /// </summary>
    public void CreateObstacleGroup(ObstacleGroupData data, bool isPlaying)
    {
        if (data == null)
            return;
        canUseDriver=data.canUseDriver;
        obstacleTag = data.obstacleTag;
        if (data.obstacleInfoList != null)
        {
            obstacleInfoList = new ObstacleComponentFieldInfo[data.obstacleInfoList.Length];
            for (int i = 0; i < obstacleInfoList.Length; i++)
            {
                obstacleInfoList[i] = new ObstacleComponentFieldInfo();
                ObstacleGroupTransition.TransObstacleComponentFieldInfo(obstacleInfoList[i], data.obstacleInfoList[i]);
            }
        }
        else obstacleInfoList = new ObstacleComponentFieldInfo[0];
        if (data.obstacleContainerList != null)
        {
            obstacleContainerList = new ObstacleContainerFieldInfo[data.obstacleContainerList.Length];
            List<ObstacleContainer> containerList = new List<ObstacleContainer>();
            for (int i = 0; i < obstacleContainerList.Length; i++)
            {
                ObstacleContainer container = null;
                // A null container record still adds a null entry, which keeps obstacleContainers
                // aligned with obstacleContainerList by index.
                if (data.obstacleContainerList[i] != null)
                {
                    obstacleContainerList[i] = new ObstacleContainerFieldInfo();
                    ObstacleGroupTransition.TransObstacleContainerFieldInfo(obstacleContainerList[i], data.obstacleContainerList[i]);
                    GameObject obj = new GameObject();
                    obj.transform.parent = transform;
                    BoxCollider collider = obj.AddComponent<BoxCollider>();
                    obj.layer = LayerMask.NameToLayer("Obstacle");
                    collider.isTrigger = true;
                    container = obj.AddComponent<ObstacleContainer>();
                    container.name = "障碍组容器" + (i + 1);
                    // The id is copied from the data rather than renumbered, so records that point
                    // at it still match.
                    container.containerId = data.obstacleContainerList[i].containerId;
                    container.moveObstacleAttribute = new MoveObstacleAttribute();
                    container.splineObstacleAttribute = new SplineObstacleAttribute();
                    container.Deserialize(obstacleContainerList[i]);
                }

                containerList.Add(container);
            }
            obstacleContainers = containerList.ToArray();
        }
        else obstacleContainerList = new ObstacleContainerFieldInfo[0];

        if (data.propSpawnInfos != null)
        {
            propSpawnInfos = new PropSpawnInfo[data.propSpawnInfos.Length];
            for (int i = 0; i < propSpawnInfos.Length; i++)
            {
                propSpawnInfos[i] = new PropSpawnInfo();
                ObstacleGroupTransition.TransPropSpawnInfo(propSpawnInfos[i], data.propSpawnInfos[i]);
            }
        }
        else propSpawnInfos = new PropSpawnInfo[0];

        if (data.pickupGroups != null)
        {
            pickupGroups = new PickupSpawnGroup[data.pickupGroups.Length];
            for (int i = 0; i < pickupGroups.Length; i++)
            {
                GameObject coin = new GameObject(data.pickupGroups[i].name);
                // With isPlaying true, a moving container gives its spline child as the parent.
                Transform parent = GetObstacleContainerTrans(data.pickupGroups[i].containerId, isPlaying);
                coin.transform.parent = parent == null ? transform : parent;
                coin.layer = LayerMask.NameToLayer("Item");
                pickupGroups[i] = coin.AddComponent<PickupSpawnGroup>();
                ObstacleGroupTransition.TransPickupGroup(pickupGroups[i], data.pickupGroups[i], isPlaying);
            }
        }
        else pickupGroups = new PickupSpawnGroup[0];

        if (data.cameraParameterRecord != null)
        {
            cameraParmRecord = new CameraParameterRecorder[data.cameraParameterRecord.Length];
            for (int i = 0; i < cameraParmRecord.Length; i++)
            {
                GameObject obj = new GameObject(data.cameraParameterRecord[i].name);
                cameraParmRecord[i] = obj.AddComponent<CameraParameterRecorder>();
                SphereCollider collider = obj.AddComponent<SphereCollider>();
                collider.center = data.cameraParameterRecord[i].colliderCenter;
                collider.radius = data.cameraParameterRecord[i].colliderRadius;

                collider.isTrigger = true;
                ObstacleGroupTransition.TransCameraParamRecord(cameraParmRecord[i], data.cameraParameterRecord[i]);
                // In play mode, recorders of type 适用于所有障碍方案 go under the group's parent instead of
                // the group. The local position, rotation and scale set afterwards are relative to
                // whichever parent was chosen.
                if (isPlaying && cameraParmRecord[i].type == CameraParameterRecorder.CameraRecorderType.适用于所有障碍方案)
                {
                    obj.transform.parent = transform.parent;
                }else
                {
                    obj.transform.parent = transform;
                }
               
                obj.layer = LayerMask.NameToLayer("Obstacle");
                obj.transform.localPosition = data.cameraParameterRecord[i].localPosition;
                obj.transform.localRotation = data.cameraParameterRecord[i].localRotation;
                obj.transform.localScale = data.cameraParameterRecord[i].localScale;
            }
        }
        else cameraParmRecord = new CameraParameterRecorder[0];
        if (data.enemys != null)
        {
            enemys = new EnemyControl[data.enemys.Length];
            for (int i = 0; i < enemys.Length; i++)
            {
                GameObject obj = new GameObject("怪物");
                obj.transform.parent = transform;
                EnemyControl enemy = obj.AddComponent<EnemyControl>();
                ObstacleGroupTransition.TransEnemyControl(enemy, data.enemys[i]);
                enemys[i] = enemy;
            }
        }
        else enemys = new EnemyControl[0];
        if (data.roadModes != null)
        {
            roadModes = new SwitchRoadMode[data.roadModes.Length];
            for (int i = 0; i < roadModes.Length; i++)
            {
                GameObject obj = new GameObject("道路切换");
                obj.transform.parent = transform;
                obj.layer = LayerMask.NameToLayer("Obstacle");
                roadModes[i] = obj.AddComponent<SwitchRoadMode>();
                ObstacleGroupTransition.TransSwitchRoadMode(roadModes[i], data.roadModes[i]);
            }
        }
        else roadModes = new SwitchRoadMode[0];
        if (data.bossList != null)
        {
            bossList = new BossControl[data.bossList.Length];
            for (int i = 0; i < bossList.Length; i++)
            {
                GameObject obj = new GameObject("Boss");
                obj.transform.parent = transform;
                BossControl boss = obj.AddComponent<BossControl>();
                boss.Deserialize(data.bossList[i]);
                bossList[i] = boss;
            }
        }
        else bossList = new BossControl[0];

        if (data.plebs !=null)
        {
            plebs = new PlebObstacle[data.plebs.Length];
            for (int i = 0; i < plebs.Length; i++)
            {
                GameObject obj = new GameObject("NPC");
                obj.transform.parent = transform;
                PlebObstacle npc = obj.AddComponent<PlebObstacle>();
				ObstacleGroupTransition.TransPlebObstacle(npc, data.plebs[i]);
                plebs[i] = npc;
            }
        }
        else plebs = new PlebObstacle[0];
        if (data.storyControl != null)
        {
            storyControl = new StoryControl[data.storyControl.Length];
            for (int i = 0; i < storyControl.Length; i++)
            {
                GameObject obj = new GameObject("剧情");
                obj.transform.parent = transform;
                obj.layer = LayerMask.NameToLayer("Obstacle");
                storyControl[i] = obj.AddComponent<StoryControl>();
                ObstacleGroupTransition.TransStoryControl(storyControl[i], data.storyControl[i]);
            }
        }
        else storyControl = new StoryControl[0];
        if (data.tutorialShow != null)
        {
            tutorialShow = new TutorialShow[data.tutorialShow.Length];
            for (int i = 0; i < tutorialShow.Length; i++)
            {
                GameObject obj = new GameObject("新手教学");
                obj.transform.parent = transform;
                obj.layer = LayerMask.NameToLayer("Item");
                tutorialShow[i] = obj.AddComponent<TutorialShow>();
                ObstacleGroupTransition.TransTutorialShow(tutorialShow[i], data.tutorialShow[i]);
            }
        }
        else tutorialShow = new TutorialShow[0];

        if (data.shakeCameraTriggers != null)
        {            
            shakeCameraTriggers = new ShakeCameraTrigger[data.shakeCameraTriggers.Length];
            for (int i = 0; i < shakeCameraTriggers.Length; i++)
            {
                GameObject obj = new GameObject("震屏触发器");
                Transform parent = GetObstacleContainerTrans(data.shakeCameraTriggers[i].containerId, isPlaying);
                obj.transform.parent = parent == null ? transform : parent;
                ShakeCameraTrigger s = obj.AddComponent<ShakeCameraTrigger>();
                obj.layer = LayerMask.NameToLayer("Obstacle");
                ObstacleGroupTransition.TransShakeCameraTrigger(s, data.shakeCameraTriggers[i]);
                shakeCameraTriggers[i] = s;
            }
        }
        else shakeCameraTriggers = new ShakeCameraTrigger[0];

        if(data.defendEnemyStop!=null)
        {
            defendEnemyStop = new DefendEnemyStop[data.defendEnemyStop.Length];
            for(int i=0;i<defendEnemyStop.Length;i++)
            {
                GameObject obj = new GameObject("主角停止点");
                obj.transform.parent = transform;
                defendEnemyStop[i] = obj.AddComponent<DefendEnemyStop>();
                ObstacleGroupTransition.TransDefendEnemyStop(defendEnemyStop[i], data.defendEnemyStop[i]);
            }
        }
        else defendEnemyStop = new DefendEnemyStop[0];
        if (data.defendEnemyObstacle != null)
        {
            // The data array is kept as it is for ShowObstacles to spawn from at run time. Preview
            // objects are instantiated now only outside play mode.
            defendEnemyObstacleData = data.defendEnemyObstacle;
            if(Application.isPlaying==false)
            {
                if (uResPool == null)
                    uResPool = AssetManager.GetResPool();
                if (uResPool == null)
                {
                    Debug.LogError("没有找到场景中的UResourceManager");
                    // Without a pool this returns from the whole method, so game push items, blur
                    // triggers, roll triggers and obstacle triggers are not rebuilt.
                    return;
                }
                UResourceItem[] obstacleResourceItems = uResPool.GetInspectorItemsByGroup(PrefabGroupNameConfig.DefendObstacleName);
                for (int i = 0; i < defendEnemyObstacleData.Length; i++)
                {
                    GameObject obj = Instantiate(obstacleResourceItems.FindByKey(defendEnemyObstacleData[i].obstacleID.ToString()).prefab);
                    if (obj != null)
                    {
                        obj.transform.parent = transform;
                        ObstacleGroupTransition.TransDefendEnemyObstacle(obj.GetComponent<DefendEnemyObstacle>(), defendEnemyObstacleData[i]);
                    }
                }
            }
        }
        else defendEnemyObstacleData = new DefendEnemyObstacleData[0];

        if(data.gamePushItem != null)
        {
            gamePushItem = new GamePushItem[data.gamePushItem.Length];
            for(int i=0;i<gamePushItem.Length;i++)
            {
                GameObject obj = new GameObject("游戏推送");
                obj.transform.parent = transform;
                gamePushItem[i] = obj.AddComponent<GamePushItem>();
                ObstacleGroupTransition.TransGamePushItem(gamePushItem[i], data.gamePushItem[i]);
            }
        }
        else gamePushItem = new GamePushItem[0];

        if (data.cameraBlurTriggers != null)
        {
            cameraBlurTriggers = new CameraBlurTrigger[data.cameraBlurTriggers.Length];
            for(int i =0;i< cameraBlurTriggers.Length;i++)
            {
                GameObject obj = new GameObject("镜头模糊控制器");
                obj.transform.parent = transform;
                obj.layer = LayerMask.NameToLayer("Obstacle");
                cameraBlurTriggers[i] = obj.AddComponent<CameraBlurTrigger>();
                ObstacleGroupTransition.TransCameraBlurTrigger(cameraBlurTriggers[i], data.cameraBlurTriggers[i]);
            }
        }
        else cameraBlurTriggers = new CameraBlurTrigger[0];

        if (data.forceRollTriggers != null)
        {
            forceRollTriggers = new ForceRollTrigger[data.forceRollTriggers.Length];
            for (int i = 0; i < forceRollTriggers.Length; i++)
            {
                GameObject obj = new GameObject("强制下滑控制器");
                obj.transform.parent = transform;
                obj.layer = LayerMask.NameToLayer("Obstacle");
                forceRollTriggers[i] = obj.AddComponent<ForceRollTrigger>();
                ObstacleGroupTransition.TransForceRollTrigger(forceRollTriggers[i], data.forceRollTriggers[i]);
            }
        }
        else forceRollTriggers = new ForceRollTrigger[0];

        if (data.obstacleTriggers != null)
        {
            obstacleTriggers = new ObstacleTrigger[data.obstacleTriggers.Length];
            for (int i = 0; i < obstacleTriggers.Length; i++)
            {
                GameObject obj = new GameObject("复杂事件触发器");
                obj.layer = LayerMask.NameToLayer("Obstacle");
                obstacleTriggers[i] = obj.AddComponent<ObstacleTrigger>();
                // The parent lookup uses the record's containerId, as for pickup groups and shake
                // triggers.
                Transform parent = GetObstacleContainerTrans(data.obstacleTriggers[i].containerId,isPlaying);
                obj.transform.parent = parent == null ? transform : parent;
                ObstacleGroupTransition.TransObstalceTrigger(obstacleTriggers[i], data.obstacleTriggers[i]);
            }
        }
    }
    #endregion

    #region Get Set

    /// <summary>
    /// 障碍物出现的道路
    /// </summary>
    private Ground mGround;//所在道路
    private Obstacles mObstacles;

    /// <summary>
    /// Must be assigned before ShowObstacles for the records to be sorted, because SortGroupObjects
    /// reads its StartPoint.
    /// </summary>
    public Ground CurrGround
    {
        get { return mGround; }
        set { mGround = value; }
    }

    /// <summary>
    /// Only stored and returned; nothing in this class reads it.
    /// </summary>
    public Obstacles CurrObstacles
    {
        get { return mObstacles; }
        set { mObstacles = value; }
    }
    #endregion

    #region Trans BuildData
    public void SerializeBuilds()
    {
    }
    public void TransBuildGroup()
    {
    }
    #endregion
}
