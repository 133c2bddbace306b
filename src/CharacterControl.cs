/*
 * Drives one runner character. Movement is delegated to whichever CharacterState is current
 * (running, splineRun or pathRun). Touch, mouse and keyboard input becomes either swipe commands
 * for that state or slide-to-attack hits on objects in the "Slide" layer, depending on the level.
 * Trigger contacts decide whether obstacles, props, bombs, death colliders and end doors affect
 * the character. Awake must run before Init because Init needs the tutorial manager, which
 * HandleSwipe later dereferences. LateUpdate only works while the game is Running or
 * LevelComplete, and many On* methods are empty virtual hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PetSystem;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Base runner component; the empty virtual methods below do nothing here and take effect only
/// where a derived class overrides them.
/// </summary>
public class CharacterControl : MonoBehaviour
{

	[HideInInspector]
	public Transform trans;

	/// <summary>
	/// Mount controller; it is dereferenced without null checks in LateUpdate, OnTriggerEnter,
	/// PlayAnim and OnGetObstacle, so it must be assigned.
	/// </summary>
	public ShipsControl shipsContrl;

	#region 控制信息

	/// <summary>
	/// Gesture being tracked by HandleControls; null when no touch is pending or after a direction
	/// has been fired for the current gesture.
	/// </summary>
	[HideInInspector]
	public Swipe currentSwipe;

	#endregion

	#region 角色状态信息

	//当前状态
	[HideInInspector]
	public CharacterState characterState;

	//跑动状态(所有地图都能实现的)
	public Character character;
	// new 添加通用奔跑模式
	public Running running;
	/// <summary>
	/// Becomes the current state through OnCharacterStateChange with a GroundManager whose spline
	/// it follows.
	/// </summary>
	public SplineRun splineRun;

	/// <summary>
	/// Optional: Init only initialises it when assigned, but ResetPathRun and the PathRun case of
	/// OnCharacterStateChange use it directly.
	/// </summary>
	public PathRun pathRun;

	#endregion

	#region 角色参数信息

	//移动相关
	[HowinInspectorLabel("允许持续下滑")]
	public bool allowMultipleRoll = false;

    /// <summary>
    /// HideSlideEffect and UpdateSlidePosition only act on this when it is non-null.
    /// </summary>
    private GameObject slideEffect;

	[HideInInspector]
	public Collider curCollider;



	[HowinInspectorLabel("道路宽度")]
	public float roadWidth = 3f;
	[HowinInspectorLabel("更换当前道路（一般勾上）")]
	public bool changeCurGround = false;

	/// <summary>
	/// Base speed read by GetCurrentSpeed; StopRun(true) sets it to zero, and RestRun does not
	/// restore it.
	/// </summary>
	[HowinInspectorLabel("移动速度")]
	public float speed = 0;
	[HowinInspectorLabel("当前移动速度")]
	public float _currentSpeed = 0f;
	/// <summary>
	/// Plain wrapper over _currentSpeed with no extra logic; StopRun, RestRun and SetMoveSpeed go
	/// through it.
	/// </summary>
	public float currentSpeed
	{
		get
		{
			return _currentSpeed;
		}
		set
		{
			_currentSpeed = value;
		}
	}

	/// <summary>
	/// Added to a base of 100 when slide damage hits an object without an EnemyBase.
	/// </summary>
	[HideInInspector]
	public float weaponAttackForce = 0;
	/// <summary>
	/// Threshold for isCrit, compared against an integer roll from 1 to 99.
	/// </summary>
	[HideInInspector]
	public float petCritRate = 0;

	[HowinInspectorLabel("跳跃上升速度")]
	public float verticalSpeed = 0;
	[HowinInspectorLabel("跳跃时重力加速度")]
	public float gravity = 0;

	[HowinInspectorLabel("是否加速")]
	[HowinInspectorBoxStart(true)]
	[HowinInspectorTag("有坐骑时,下跳改为冲刺")]
	public bool isAccUpRide = true;
	[HowinInspectorLabel("冲刺时修改摄像机参数")]
	[HowinInspectorBoxEnd]
	public CameraParameterRecorder driverRecorder;


	[HowinInspectorLabel("重力感应")]
	public bool isBalanceShift = false;//调整角色X坐标
	[HowinInspectorLabel("检测下落的距离")]
	public float fallDis = 5f;

    //滑动切换道路信息
    public SwipeInfo swipe;

    #region  角色数据

    /// <summary>
    /// Awake calls init on this without a null check, so it must be assigned in the Inspector.
    /// </summary>
    public PlayerDate characterData;

	#endregion

	#region  教程信息

	protected TutorialManager tutorialManager;

	#endregion

	//角色死亡方式
	[HowinInspectorLabel("死亡方式")]
	public DeathType deathType;

	#region 角色模型/部件/特效

	//角色模型
	[HideInInspector]
    public PlayerModelController characterModelCtrl;

	//技能控制器
	[HideInInspector]
	public SkillControl skillControl;
	//角色特效
	[HowinInspectorLabel("加速特效")]
	public GameObject speedUpParticle;
	[HowinInspectorLabel("加速冲刺特效")]
	public GameObject pushParticle;
	[HowinInspectorLabel("钢管火花特效")]
	public GameObject pipeEffect;
	[HowinInspectorLabel("受伤眩晕特效")]
	public GameObject hurtEffectObj;

	#endregion

	/// <summary>
	/// Speed saved by StopRun and restored by RestRun; SetMoveSpeed writes here while stopped so
	/// the new value applies on resume.
	/// </summary>
	float tempSpeed;
    /// <summary>
    /// Also makes LateUpdate destroy a leftover mount immediately.
    /// </summary>
    [HideInInspector]
	public bool isStopRun = false;

	//使场景统一，角色有时需要面对一个方向
	//转弯等
	[HideInInspector]
	public bool changeCharacterState;
	/// <summary>
	/// Last non-zero direction reported by the state; GetMoveDirect falls back to it when the state
	/// reports zero or has just changed.
	/// </summary>
	Vector3 characterStateMoveDirect;

	#endregion

	[HideInInspector]
	public int curRank = 0;
	//大冒险专用

	GameObject lastObstacle = null;
	/// <summary>
	/// Seconds during which the same obstacle collider is ignored; set to 2 on a hit and counted
	/// down to 0 in LateUpdate.
	/// </summary>
	float sameColliderCD = 0f;

	/// <summary>
	/// mouse is the previous pointer sample, with Vector2.zero meaning there is none yet; direction
	/// is the stroke vector at the last registered hit and is used to detect reversals.
	/// </summary>
	Vector2 mouse = Vector2.zero, direction;
	/// <summary>
	/// True while the pointer is not over an enemy, so the next enemy touched counts as a fresh
	/// hit.
	/// </summary>
	bool isFingerExit = true;
	GameObject slideEnemy = null, preSlideEnemy = null;

	bool isEnemySlide = false;
	protected bool isMouseDown = false;

	/// <summary>
	/// Screen position of the last hit, copied from tempScreenPos.
	/// </summary>
	Vector2 damageTextPosInUI = default(Vector2);
	Camera bossCamera;
	float damage;

	Vector3 tempScreenPos;

    /// <summary>
    /// When false, HandleSwipe drops every direction instead of passing it to the state.
    /// </summary>
    [HideInInspector]
    public bool isDirKey = true;

	/// <summary>
	/// Caches the transform and derives isPlayer from the GameObject name, so a player object must
	/// be named exactly "Player".
	/// </summary>
	protected virtual void Awake()
	{
		trans = transform;
        isPlayer = name == "Player";
        characterData.init(this);
	}

	public void Start()
	{
		Init();
	}

	/// <summary>
	/// States are initialised before running is selected. skillControl falls back to a component on
	/// the same object only if none was assigned.
	/// </summary>
	public virtual void Init()
	{
		running.Init();
		splineRun.Init();
        m_isSlideEnemy = true;

        if (pathRun != null)
        {
            pathRun.Init();
        }

		SetCharacterState(running);

		tutorialManager = GameControl.instance.tutorialManager;

		if (skillControl == null)
			skillControl = gameObject.GetComponent<SkillControl>();

		ShowHurtEffect(false);
	}

	public void ShowHurtEffect(bool isShow)
	{
		if (hurtEffectObj != null)
			hurtEffectObj.SetActive(isShow);
	}

	/// <summary>
	/// Base version clears nothing and reports -1 through distanceClear.
	/// </summary>
	public virtual void ClearEnemyAndObstacle(ref float distanceClear)
	{
		distanceClear = -1f;
	}

	private float fixErrorStep = 0;
	private CharacterController charCtrl = null;

	/// <summary>
	/// LateUpdate is used so that this runs after the frame's Update calls.
	/// </summary>
	private void LateUpdate()
	{
		if (Master.GameState == GameState.Running || Master.GameState == GameState.LevelComplete)
		{
			sameColliderCD -= Time.deltaTime;
			if (sameColliderCD <= 0) sameColliderCD = 0;

			UpdateLate();


			//如果场上不存在升骑坐骑的终点，但坐骑存在,则删除
			if (!shipsContrl.isHaveDriver && shipsContrl.Driver != null)
			{
				// trans.forward is unit length, so the dot product is how far the mount lies ahead
				// along the run direction. For example, a mount 12 units behind gives -12, which
				// is below -10, so it is destroyed.
				if (Vector3.Dot(trans.forward, shipsContrl.Driver.transform.position - trans.position) < -10 || isStopRun)
				{
					GameObject.Destroy(shipsContrl.Driver);
					shipsContrl.Driver = null;
				}
			}


			#region 容错机制
			// Only in Running, not LevelComplete, and never during a tutorial, so the timer pauses
			// in those phases.
			if (Master.GameState == GameState.Running)
			{
				if (tutorialManager == null || !tutorialManager.isTutorial)
				{
					errorFix();

				}
			}

			#endregion container
		}
	}

	/// <summary>
	/// Lazily caches the CharacterController. It accumulates time while the controller is disabled
	/// and re-enables it once 5 seconds have built up. At 60 fps that is about 300 consecutive
	/// calls; any call that finds it enabled resets the count.
	/// </summary>
	private void errorFix()
	{
		if (charCtrl == null)
			charCtrl = gameObject.GetComponent<CharacterController>();

		if (charCtrl != null)
		{
			if (!charCtrl.enabled)
			{
				fixErrorStep += Time.deltaTime;
				if (fixErrorStep >= 5f)
				{
					fixErrorStep = 0;
					charCtrl.enabled = true;
				}
			}
			else
				fixErrorStep = 0;
		}
	}

	public void RestRun()
	{
		if (isStopRun)
		{
			isStopRun = false;
			currentSpeed = tempSpeed;
		}
	}

	/// <summary>
	/// The guard stops a second call from overwriting tempSpeed with the already-zeroed speed,
	/// which would make RestRun resume at 0.
	/// </summary>
	public void StopRun(bool isStopNow = false)
	{
		if (!isStopRun)
		{
			isStopRun = true;
			tempSpeed = currentSpeed;
			currentSpeed = 0;
			if (isStopNow)
				speed = 0;
		}
	}

	/// <summary>
	/// The parameter hides the speed field; only currentSpeed or tempSpeed changes, never the base
	/// speed.
	/// </summary>
	public void SetMoveSpeed(float speed)
	{
		if (isStopRun)
		{
			tempSpeed = speed;
		}
		else
		{
			currentSpeed = speed;
		}
	}
	public virtual void UpdateLate() { }



	/// <summary>
	/// Contacts are ignored entirely while the character is climbing.
	/// </summary>
	private void OnTriggerEnter(Collider col)
	{
        if (character.isClimp) return;
        if (col.CompareTag("Obstacle") || col.CompareTag("Obstacle_Interective"))
		{
			// Looks up the obstacle on the collider or its ancestors, then tries the direct parent
			// as a second attempt.
			ObstacleComponent obstacle = col.GetComponentInParent<ObstacleComponent>();
			if (obstacle == null && col.transform.parent != null)
			{
				obstacle = col.transform.parent.GetComponent<ObstacleComponent>();
			}

			// Obstacles for which CheckHitFly returns true are skipped; repeated enters from the
			// same collider within the cooldown are ignored.
			if (obstacle != null && !obstacle.CheckHitFly())
			{
				if (lastObstacle != null && lastObstacle == col.gameObject && sameColliderCD > 0)
					return;

				sameColliderCD = 2;
				lastObstacle = col.gameObject;

				// && binds tighter than ||. The obstacle hits when the character did not make the
				// required move: a slide obstacle while not rolling, or while on a mount even if
				// rolling; a jump obstacle while not jumping; or any normal obstacle.
				if ((
					obstacle.triggerType == TriggerType.下滑 &&
					((!character.isRoll && !character.isRollLoop) || shipsContrl.isHaveDriver)
				) || obstacle.triggerType == TriggerType.上跳 && !character.isJump || obstacle.triggerType == TriggerType.普通)
				{
					// The level target for LevelType.平推距离 progresses when the obstacle ID matches,
					// both on a hit here and on an avoided collision below.
					obstacle.GetObstacle(this);

					// 这个条件不清楚产品为什么把跳跃和滑行分开，不然这里不会这么复杂
					if (LevelModelManager.Instance.CompareTarget(LevelType.平推距离, obstacle.obstacleID))
					{
						LevelModelManager.Instance.AddLevelTargetProgress(1);
					}

					// Obstacles with the backcontrol result are removed right after they hit.
					if (obstacle.triggerResult == TriggerResult.backcontrol)
						obstacle.OnDestroy();
				}
				else
				{
					// Jumping clear of a jump obstacle with the hitfly result knocks it away
					// instead.
					if (obstacle.triggerType == TriggerType.上跳 && character.isJump &&
						obstacle.triggerResult == TriggerResult.hitfly)
					{
						obstacle.DoHitFlyTriggerResult(this);
					}

					// Only the object tagged Player triggers the collision camera and sound for
					// avoided obstacles that carry OnCollideCamera.
					if (CompareTag("Player"))
					{
						OnCollideCamera temp = col.GetComponent<OnCollideCamera>();
						if (temp != null)
						{
							obstacle.PlaySound();

							temp.StartCollide();

							// 这个条件不清楚产品为什么把跳跃和滑行分开，不然这里不会这么复杂
							if (LevelModelManager.Instance.CompareTarget(LevelType.平推距离, obstacle.obstacleID))
							{
								LevelModelManager.Instance.AddLevelTargetProgress(1);
							}
						}
					}
				}
			}
		}
		else if (col.CompareTag("Prop"))
		{

			PropSpawn prop = col.GetComponent<PropSpawn>();
			if (prop != null)
			{

				prop.GetProp(this);

				if (LevelModelManager.Instance.CompareTarget(LevelType.吃金币, prop.spawnID))
				{
					LevelModelManager.Instance.AddLevelTargetProgress(1);
				}
			}
		}
		else if (col.CompareTag("Bomb"))
		{
			// Damage always goes to PlayerControl.Instance, whichever character touched the bomb;
			// the death collider below likewise kills that instance's character.
			PlayerControl.Instance.GetHurt(LevelModelManager.Instance.GetObstacleDamage());
		}
		else if (col.CompareTag("DeathCollider"))
		{
			PlayerControl.Instance.character.healthy.SetDead(DeathType.掉落死亡);
		}
		else if (col.CompareTag("EndDoor"))
		{
			LevelModelManager.Instance.isLevelFinish = true;
		}
	}

	#region 角色状态

	public void SetCharacterState(CharacterState characterState)
	{
		this.characterState = characterState;
	}

	/// <summary>
	/// The path is reset before the state switches, so the state is ready when it first becomes
	/// current.
	/// </summary>
	public void ResetPathRun(PlebObstacle plebObs)
	{
		pathRun.Reset(plebObs);
		characterState = pathRun;
	}

	/// <summary>
	/// 重置角色的状态
	/// </summary>
	public void ResetRunning()
	{
		running.Reset();
		characterState = running;
	}

	/// <summary>
	/// 角色是否在跑动状态
	/// </summary>
	/// <returns></returns>
	public bool IsRuning()
	{
		// All three checks compare references, so each is true only when that exact state instance
		// is current.
		return characterState == running;
	}

	public bool IsSplineRun()
	{
		return characterState == splineRun;
	}

	public bool IsPathRun()
	{
		return characterState == pathRun;
	}

	/// <summary>
	/// For the one call after OnCharacterStateChange, it returns the cached direction and clears
	/// the flag; the new state's direction is used from the next call. A zero direction from the
	/// state also keeps the cached one.
	/// </summary>
	public Vector3 GetMoveDirect()
	{
		if (!changeCharacterState)
		{
			Vector3 direcTemp = characterState.GetMoveDirect();

			if (direcTemp != Vector3.zero)
				return characterStateMoveDirect = direcTemp;
		}
		else
		{
			changeCharacterState = false;
		}

		return characterStateMoveDirect;
	}

	#endregion

	#region 手机控制

	/// <summary>
	/// A single-finger Began touch triggers driverAttack; other finger counts are ignored.
	/// </summary>
	private void UpdateEnemyTouchMount()
	{
		int fingerCount = Input.touchCount;
		if (fingerCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				driverAttack();
			}
		}
	}
	/// <summary>
	/// 输入检测
	/// </summary>
	public void HandleControls()
	{
		// Enemy levels or openSlideTouch use slide-to-attack; otherwise the first touch is read as
		// a swipe.
		if ((LevelModelManager.Instance ? LevelModelManager.Instance.IsEnemyLevel() : false) || openSlideTouch)
		{
			UpdateEnemyTouch();
		}
		else if(Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];

			if (touch.phase == TouchPhase.Began)
			{
				currentSwipe = new Swipe();
				currentSwipe.start = touch.position;
				currentSwipe.startTime = Time.time;
			}

			// A Middle result means the stroke is still too short, so the swipe stays pending and
			// is re-checked on later Moved events. A real direction fires once and clears
			// currentSwipe, so one gesture yields one command.
			if ((touch.phase == TouchPhase.Moved ||
				 touch.phase == TouchPhase.Canceled ||
				 touch.phase == TouchPhase.Ended) &&
				currentSwipe != null)
			{
				currentSwipe.endTime = Time.time;
				currentSwipe.end = touch.position;
				SwipeDir swipeDir = AnalyzeSwipe(currentSwipe);
				if (swipeDir == SwipeDir.Middle)
				{
					// 留空 中断 销毁
				}
				else if (swipeDir != SwipeDir.None)
				{
					//characterState的销毁会导致脚本没有的错误(目标问题)
					InputSwipe(swipeDir);
					currentSwipe = null;
				}
			}

			// Only reached if no direction fired during the gesture; a final result of None is
			// treated as a tap.
			if (touch.phase == TouchPhase.Ended && currentSwipe != null)
			{
				currentSwipe.endTime = Time.time;
				currentSwipe.end = touch.position;
				SwipeDir swipeDir = AnalyzeSwipe(currentSwipe);
				if (swipeDir == SwipeDir.None && characterState != null)
				{
					HandleTap();
				}
			}
		}
	}

	/// <summary>
	/// Zero fingers resets the slide tracking; more than one finger is ignored.
	/// </summary>
	private void UpdateEnemyTouch()
	{

		int fingerCount = Input.touchCount;

		if (fingerCount == 0)
		{
			mouse = Vector2.zero;
			direction = Vector2.zero;
			isFingerExit = true;

			HideSlideEffect();
		}
		else if (fingerCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			// Clearing mouse on Began makes FingerSlideLogic only record the start point, so no
			// stroke is measured from the previous gesture.
			if (touch.phase == TouchPhase.Began) mouse = Vector2.zero;
			FingerSlideLogic(touch.position);

			if (touch.phase == TouchPhase.Began)
			{
				ShowSlideEffect();
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				HideSlideEffect();
			}
			else
			{
				UpdateSlidePosition(touch.position);
			}
		}
	}

    /// <summary>
    /// Debug equivalent of UpdateEnemyTouch. On frames with no press or release, FingerSlideLogic
    /// runs with the cursor position, and the trail follows only while the button is held.
    /// </summary>
    private void UpdateEnemyMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mouse = Input.mousePosition;
            isMouseDown = true;
            ShowSlideEffect();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            mouse = Vector2.zero;
            isFingerExit = true;
            isMouseDown = false;
            HideSlideEffect();
        }
        else
        {
            FingerSlideLogic(Input.mousePosition);
            if (isMouseDown) UpdateSlidePosition(Input.mousePosition);
        }
    }

    public void SetBossCamera(Camera bossCamera)
    {
        this.bossCamera = bossCamera;
    }

	/// <summary>
	/// Each call compares the new pointer position with the previous one. If the pointer moved more
	/// than 1 pixel, it raycasts at the new position, then at the midpoint. For example, previous
	/// (100,100) and current (300,100) also test (200,100). The midpoint test catches enemies
	/// skipped by a fast stroke.
	/// </summary>
	private void FingerSlideLogic(Vector2 position)
	{
		if (mouse != Vector2.zero)//如果是第一次点击鼠标，就不考虑方向了。
		{
			if (slideEnemy) slideEnemy = null;
			//距离大于1像素，才开始更新滑动方向
			isEnemySlide = Vector2.Distance(mouse, position) > 1;
			//2016.11.28:某段手势画得过快，纯屏幕坐标的RayCast扫描不精确，增加路径3D射线投射
			Vector3 hitPoint;
			if (isEnemySlide)
			{
				slideEnemy = GetSlideEnemy(position, out hitPoint);
				if (slideEnemy != null)
				{
					// SlideEnemyLogic runs before mouse is updated, so it can still measure the
					// stroke from the previous position.
					SlideEnemyLogic(slideEnemy, position, hitPoint);
				}
				else
				{
					//如果滑动太快，一次移动不知道是否经过了怪物，则以路径中点进行一次拾取
					//易知此处不会发生死循环	
					slideEnemy = GetSlideEnemy((mouse + position) / 2, out hitPoint);
					if (slideEnemy != null)
					{
						SlideEnemyLogic(slideEnemy, position, hitPoint);
					}
				}
			}
			mouse = position;
			//没有在滑动或者不在敌人头上，则认为手已经离开敌人
			if (slideEnemy == null)
			{
				// With no enemy hit, the finger counts as having left, either because it is moving
				// or because nothing is under a still pointer.
				if (isEnemySlide || GetSlideEnemy(mouse, out hitPoint) == null)
				{
					isFingerExit = true;
					preSlideEnemy = null;
				}
			}
		}
		else
		{
			mouse = position;
		}
	}

    /// <summary>
    /// isLeft is true when the stroke has a leftward component. A hit registers when the finger
    /// arrives fresh or on a different enemy, or when the stroke reverses on the same one. For
    /// example, stored direction (50,0) then movement (-30,0) gives a dot product of -1500, which
    /// counts as a reversal; continuing the same way deals nothing.
    /// </summary>
    private void SlideEnemyLogic(GameObject slideEnemy, Vector2 position, Vector3 hitPoint)
	{
		bool isLeft = Vector2.Dot(Vector2.right, (position - mouse).normalized) < 0;
		if (isFingerExit || preSlideEnemy != slideEnemy)
		{
			OnEnemyHurt(slideEnemy, position, hitPoint, isLeft);
			isFingerExit = false;
			direction = position - mouse;
			preSlideEnemy = slideEnemy;

			ShowEnemyHurtEffect(hitPoint, direction);
		}
		else if (Vector2.Dot(position - mouse, direction) < 0)
		{
			OnEnemyHurt(slideEnemy, position, hitPoint, isLeft);
			direction = position - mouse;
			preSlideEnemy = slideEnemy;

			ShowEnemyHurtEffect(hitPoint, direction);
		}
	}

	private void ShowEnemyHurtEffect(Vector3 position, Vector2 direction)
	{
	}

	/// <summary>
	/// Damage is AttackValue, doubled on a crit, times a random factor from 1.02 to 1.08, then
	/// doubled again if double attack is active. For example, 100 with a crit and factor 1.05 gives
	/// 210, or 420 with double attack. The screen position is recorded only when OnHurt returns
	/// true.
	/// </summary>
	private void OnEnemyHurt(EnemyBase enemy, Vector3 hitPoint, bool isLeft)
	{
		if (isCrit())
		{
			damage = character.healthy.AttackValue * 2 * (1 + UnityEngine.Random.Range(0.02f, 0.08f));
			if (GameControl.instance.skillInf.IsDoubleAttack() )
			{
				damage *= 2f;
			}

			if (enemy.OnHurt(damage, isLeft))
			{
				tempScreenPos = CameraFollow.Instance.cam.WorldToScreenPoint(hitPoint);
				damageTextPosInUI.x = tempScreenPos.x;
				damageTextPosInUI.y = tempScreenPos.y;
			}
		}
		else
		{
			damage = character.healthy.AttackValue * (1 + UnityEngine.Random.Range(0.02f, 0.08f));
			if ( GameControl.instance.skillInf.IsDoubleAttack())
			{
				damage *= 2f;
			}

			if (enemy.OnHurt(damage, isLeft))
			{
				tempScreenPos = CameraFollow.Instance.cam.WorldToScreenPoint(hitPoint);
				damageTextPosInUI.x = tempScreenPos.x;
				damageTextPosInUI.y = tempScreenPos.y;
			}
		}
	}
    	
	private bool m_isSlideEnemy = true;

	private void OnEnemyHurt(GameObject jumpEnemy, Vector2 position, Vector3 hitPoint, bool isLeft)
	{
		// Dead enemies take no damage. Objects without an EnemyBase get the fallback formula based
		// on 100 + weaponAttackForce.
		EnemyBase tmpEnemy = jumpEnemy.GetComponentInParent<EnemyBase> ();
		if(tmpEnemy != null)
		{
			if (!tmpEnemy.isDead ()) 
			{
				OnEnemyHurt (tmpEnemy, hitPoint, isLeft);
			}
		}
		else
		{
			if (isCrit())
			{
				damage = ((100 + weaponAttackForce) * 2f * (1 + UnityEngine.Random.Range(0.02f, 0.08f)));
				if (GameControl.instance.skillInf.IsDoubleAttack() )
				{
					damage *= 2f;
				}

				tempScreenPos = CameraFollow.Instance.cam.WorldToScreenPoint(hitPoint);
				damageTextPosInUI.x = tempScreenPos.x;
				damageTextPosInUI.y = tempScreenPos.y;

				// DontRequireReceiver means objects without an OnHurt or ShowHurtEffect method are
				// simply not notified.
				jumpEnemy.SendMessageUpwards("OnHurt", damage, SendMessageOptions.DontRequireReceiver);
				jumpEnemy.SendMessageUpwards("ShowHurtEffect", hitPoint, SendMessageOptions.DontRequireReceiver);
			}
			else
			{

				damage = ((100 + weaponAttackForce) * (1 + UnityEngine.Random.Range(0.02f, 0.08f)));
				if ( GameControl.instance.skillInf.IsDoubleAttack())
				{
					damage *= 2f;
				}

				tempScreenPos = CameraFollow.Instance.cam.WorldToScreenPoint(hitPoint);
				damageTextPosInUI.x = tempScreenPos.x;
				damageTextPosInUI.y = tempScreenPos.y;

				jumpEnemy.SendMessageUpwards("OnHurt", damage, SendMessageOptions.DontRequireReceiver);
				jumpEnemy.SendMessageUpwards("ShowHurtEffect", hitPoint, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// The integer Random.Range excludes its maximum, so the roll is 1 to 99. For example,
	/// petCritRate 30 passes on 1 to 29, which is 29 of 99 outcomes; 1 or less never crits, and 100
	/// or more always does.
	/// </summary>
	bool isCrit()
	{
		return UnityEngine.Random.Range(1, 100) < petCritRate;
	}

	/// <summary>
	/// Uses bossCamera in slide-touch mode (set by SetBossCamera), otherwise the follow camera. It
	/// casts up to 1000 units against the "Slide" layer only; on a miss it returns null and
	/// hitPoint stays zero.
	/// </summary>
	public GameObject GetSlideEnemy(Vector3 position, out Vector3 hitPoint)
	{
		hitPoint = Vector3.zero;
		Ray ray;
		if (openSlideTouch) {
			ray = bossCamera.ScreenPointToRay (position);
		} else {
			ray = CameraFollow.Instance.cam.ScreenPointToRay (position);
		}
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 1000, 1 << LayerMask.NameToLayer("Slide")))
		{
			hitPoint = hit.point;
			return hit.collider.gameObject;
		}
		return null;
	}
	#endregion

	#region 虚拟输入

    /// <summary>
    /// Grows the list with false entries until the direction's integer value is a valid index. For
    /// example, value 3 on an empty list adds four entries and then sets index 3.
    /// </summary>
    public void SetSwipeDisable(SwipeDir dir, bool isDisable)
    {
        int index = (int)dir;
        while (swipeList.Count <= index)
        {
            swipeList.Add(false);
        }

        swipeList[(int)dir] = isDisable;
    }

	/// <summary>
	/// Indexed by (int)SwipeDir; true blocks that direction, and values beyond the list's length
	/// are allowed.
	/// </summary>
	List<bool> swipeList = new List<bool>();

	/// <summary>
	/// 命令输入
	/// </summary>
	/// <param name="dir"></param>
	public void InputSwipe(SwipeDir dir)
	{
		int index = (int)dir;
		// HandleControl skips this check, so it is not affected by disabled directions.
		if (swipeList.Count > index && swipeList[index])
			return;

		HandleSwipe(dir);
	}

	/// <summary>
	/// 命令处理
	/// </summary>
	/// <param name="dir"></param>
	public void HandleSwipe(SwipeDir dir)
	{
		// During a tutorial only the expected gesture passes: it is stored in inputGesture before
		// Logic runs. Anything else, or any input while tutorial input is disabled, becomes None,
		// and None is still forwarded to the state.
		if (tutorialManager.isTutorial)
		{
			if (tutorialManager.isEnableInput)
			{
				if (tutorialManager.curGesture == Gesture.swipeLeft && dir == SwipeDir.Left)
				{
					tutorialManager.inputGesture = Gesture.swipeLeft;
				}
				else if (tutorialManager.curGesture == Gesture.swipeRight && dir == SwipeDir.Right)
				{
					tutorialManager.inputGesture = Gesture.swipeRight;
				}
				else if (tutorialManager.curGesture == Gesture.swipeUp && dir == SwipeDir.Up)
				{
					tutorialManager.inputGesture = Gesture.swipeUp;
				}
				else if (tutorialManager.curGesture == Gesture.swipeDown && dir == SwipeDir.Down)
				{
					tutorialManager.inputGesture = Gesture.swipeDown;
				}
				else
				{
					dir = SwipeDir.None;
				}

				tutorialManager.Logic();
			}
			else
			{
				dir = SwipeDir.None;
			}
		}


		if (characterState != null && isDirKey)
		{
		    characterState.HandleSwipe(dir);
		}
	}


	void ShowSlideEffect()
	{
	}

	#endregion

	public void PlayAnim(string str)
	{
		if (string.IsNullOrEmpty(str)) return;

		// The same clip plays on the rider, mount and pet models, each only when present with an
		// animation controller.
		if (characterModelCtrl && characterModelCtrl.aniControl) characterModelCtrl.aniControl.Play(str);
		if (shipsContrl.driverModelCtrl && shipsContrl.driverModelCtrl.aniControl) shipsContrl.driverModelCtrl.aniControl.Play(str);
		if (shipsContrl.petModelCtrl && shipsContrl.petModelCtrl.aniControl) shipsContrl.petModelCtrl.aniControl.Play(str);
	}


	/// <summary>
	/// Systems already playing are stopped and cleared first, so every one restarts from the
	/// beginning.
	/// </summary>
	public static void PlayEffect(GameObject particle)
	{
		ParticleSystem[] ps = particle.GetComponentsInChildren<ParticleSystem>();
		if (ps != null)
		{
			for (int i = 0; i < ps.Length; i++)
			{
				if (ps[i] != null)
				{
					if (ps[i].isPlaying)
					{
						ps[i].Stop();
						ps[i].Clear();
					}

					ps[i].Play();
				}
			}
		}
	}

	void HideSlideEffect()
	{
		// GameRunUI.Instance must exist as well as an active trail effect.
		if ((GameRunUI.Instance)&&slideEffect != null && slideEffect.activeSelf)
			slideEffect.SetActive(false);
	}

	void UpdateSlidePosition(Vector3 position)
	{
		if (slideEffect != null)
		{
			// The screen position is converted through the UI camera and local z is then forced to
			// 0, as the existing note explains.
			slideEffect.transform.position = GameRunUI.UICamera.ScreenToWorldPoint(position);
			Vector3 pos = slideEffect.transform.localPosition;
			//因为transform拖上去，它的position就自动加了50，于是这里调回来。这样才能完全用ScreenPoint作为坐标
			pos.z = 0;
			slideEffect.transform.localPosition = pos;
		}
	}

	#region  点击敌人处理

	#region  滑屏

	public void SetDelaSlideMax(float time, float timeStart)
	{
		m_delaSlideMax = time;
		m_delaSlideMaxStart = timeStart;
	}

	float m_delaSlide = 0;
	float m_delaSlideMax = 0;
	float m_delaSlideMaxStart = 0;
	[HideInInspector]
	public bool openSlideTouch = false;

	#endregion

	private void UpdateEnemyMouseMount()
	{
		if (Input.GetMouseButtonDown(0))
		{
			driverAttack();
		}
	}

	protected virtual void driverAttack()
	{
	}

	#endregion

	#region Debug input
	/// <summary>
	/// W, A, S and D go through InputSwipe, so disabled directions and tutorial filtering apply as
	/// for touch. Keys 1 and 2 use skill IDs 0 and 1, and key 3 uses pet skill 0. Keypad 0 pauses
	/// and shows the result screen in game.
	/// </summary>
	public void HandleDebugControls()
	{
		if (characterState != null)
		{
            if ((LevelModelManager.Instance ? LevelModelManager.Instance.IsEnemyLevel() : false) || openSlideTouch)
            {
                UpdateEnemyMouse();
            }
            else
            {
                if (Input.GetKeyDown(KeyCode.W))
                {
                    InputSwipe(SwipeDir.Up);
                }

                if (Input.GetKeyDown(KeyCode.S))
                {
                    InputSwipe(SwipeDir.Down);
                }

                if (Input.GetKeyDown(KeyCode.A))
                {
                    InputSwipe(SwipeDir.Left);
                }

                if (Input.GetKeyDown(KeyCode.D))
                {
                    InputSwipe(SwipeDir.Right);
                }
            }


			if (Input.GetKeyDown(KeyCode.Alpha1))
			{
                SkillV2 skill = new SkillV2();
                skill.gameSkillID = 0;
                GameControl.instance.skillInf.UseSkill(skill);
			}
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                SkillV2 skill = new SkillV2();
                skill.gameSkillID = 1;
                GameControl.instance.skillInf.UseSkill(skill);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                SkillV2 skill = new SkillV2();
                skill.gameSkillID = 0;
                GameControl.instance.skillInf.UsePetSkill(skill);
            }
            else if (Input.GetKeyDown(KeyCode.Keypad0))
			{
                if (GameHelper.isGame)
                {
                    Master.GameState = GameState.Pause;
                    UIGameResult.Show(null, true);
                
                }
			}
		}

	}

	#endregion


	/// <summary>
	/// Returns true only when the pointer is over UI and some raycast hit has a Button on itself or
	/// a parent. Other UI under the pointer returns false.
	/// </summary>
	public static bool CheckUIEventSystem(Vector3 screenPos, int fingerId)
	{
		if (EventSystem.current != null && EventSystem.current.IsPointerOverGameObject(fingerId))
		{
			Vector2 pos = screenPos;
			PointerEventData eventData = new PointerEventData(EventSystem.current);
			eventData.position = pos;
			List<RaycastResult> results = new List<RaycastResult>();

			EventSystem.current.RaycastAll(eventData, results);

			for (int i = 0; i < results.Count; i++)
			{
				if (results[i].gameObject.GetComponentInParent<Button>())
					return true;
			}
		}

		return false;
	}

	#region 基本动作


    /// <summary>
    /// 切换轨道
    /// </summary>
    /// <param name="trackId"></param>
    // 玩家到达目标轨道
    public virtual void changeTargetTrackId(int trackId)
    {
    }

    /// <summary>
    /// 转换到新的轨道,因为在这里所有面向都是右边,才使用了左右两个词.
    /// </summary>
    /// <param name="targetTrackId"></param>
    /// <param name="turnSpeed"></param>
    // 玩家转向目标轨道
    public virtual void MoveToTargetTrack(int targetTrackId, float turnSpeed = 15f)
    {
    }
	#endregion

	/// <summary>
	/// Uses the base speed, not currentSpeed, times the static multiplier shared by all states. For
	/// example, 8 × 1.5 gives 12.
	/// </summary>
	public float GetCurrentSpeed()
	{
        return this.speed * CharacterState.speedMultiplier;
	}

	//事件命令方式

    public virtual void OnFlyOver()
    {
    }

    public virtual void OnJump()
    {
    }

    public virtual void OnRoll()
    {
    }

    public virtual void OnTurnLeft(bool isTurnBack)
    {
    }

    public virtual void OnTurnRight(bool isTurnBack)
    {
    }

    public virtual void OnStartAcc()
    {
    }

    public virtual void OnBounceJump(int id)
    {
    }

    public virtual void OnJumpSpecial(int id)
    {
    }

    public virtual void OnGround()
    {
    }

    public virtual void OnHurt()
    {
    }

    public virtual void OnFall()
    {
    }

    public virtual void OnDead(DeathType deathType = DeathType.普通陆地死亡)
    {
    }

    public virtual void OnResurrect()
    {
        // Clears the remembered obstacle so the cooldown cannot suppress the first contact after
        // reviving.
        lastObstacle = null;
    }

	/// <summary>
	/// 摧毁障碍物时进行的操作
	/// </summary>
	/// <param name="isHurt">是否受伤</param>
	/// <param name="isEffect">是否播放特效</param>
	/// <param name="trackId">摧毁障碍物的轨道id</param>
    public virtual void OnDestroyObstacle(bool isHurt, bool isEffect, int trackId)
    {
    }

	//键盘指令
	public virtual void HandleControl(SwipeDir swipeDir)
	{
		// Unlike HandleSwipe, this bypasses the tutorial filter, the disable list and isDirKey.
		if (characterState != null)
		{
			characterState.HandleSwipe(swipeDir);
		}
	}

	/// <summary>
	/// Both endpoints are projected to world space 2 units in front of the follow camera. Strokes
	/// shorter than distanceMin there return Middle.
	/// </summary>
	SwipeDir AnalyzeSwipe(Swipe swipe)
	{
		Vector3 curPosWorld = CameraFollow.Instance.cam.ScreenToWorldPoint(new Vector3(swipe.start.x, swipe.start.y, 2f));

		if (Vector3.Distance(CameraFollow.Instance.cam.ScreenToWorldPoint(new Vector3(swipe.end.x, swipe.end.y, 2f)), curPosWorld) < this.swipe.distanceMin)
		{
			return SwipeDir.Middle;
		}
		else
		{
			Vector3 dirVec = swipe.end - swipe.start;

			SwipeDir dir = SwipeDir.None;
			// Chooses the screen axis with the largest positive dot product; strict > means ties
			// keep the earlier of Up, Down, Left, Right. For example, (60,30) gives Right, while
			// (50,50) gives Up.
			float bestDot = 0;

			float dot = Vector3.Dot(dirVec, Vector3.up);
			if (dot > bestDot)
			{
				bestDot = dot;
				dir = SwipeDir.Up;
			}

			dot = Vector3.Dot(dirVec, Vector3.down);
			if (dot > bestDot)
			{
				bestDot = dot;
				dir = SwipeDir.Down;
			}

			dot = Vector3.Dot(dirVec, Vector3.left);
			if (dot > bestDot)
			{
				bestDot = dot;
				dir = SwipeDir.Left;
			}

			dot = Vector3.Dot(dirVec, Vector3.right);
			if (dot > bestDot)
			{
				bestDot = dot;
				dir = SwipeDir.Right;
			}

			return dir;
		}
	}

	void HandleTap()
	{
	}

	bool isPlayer = false;
	public bool IsPlayer()
	{
        return isPlayer;
	}


    public virtual bool IsPleb()
    {
		return false;
    }

	#region  加速技能  需要使用的达到加速效果的功能集合


    /// <summary>
    /// Stopping by name before starting restarts the timer, so a new call replaces any running
    /// display instead of overlapping it.
    /// </summary>
    public void showSpeedupParticle(float dur)
    {

        if (speedUpParticle != null)
        {
			StopCoroutine("doSpeedupParticle");
            StartCoroutine("doSpeedupParticle", dur);
        }
    }

    IEnumerator doSpeedupParticle(float dur)
    {
		if (speedUpParticle)
			speedUpParticle.SetActive(true);

        if (pushParticle)
            pushParticle.SetActive(true);




        if (GameHelper.isGame)
        {
            GameRunUI.Instance.m_normalUI.SetAccelParticle(true);
        }


        // The effects and the UI accelerate particle turn off together after dur seconds unless
        // StopSpeedParticle cancels the wait first.
        yield return new WaitForSeconds(dur);

        if (speedUpParticle)
            speedUpParticle.SetActive(false);

        if (pushParticle)
            pushParticle.SetActive(false);


        if (GameHelper.isGame)
        {
            GameRunUI.Instance.m_normalUI.SetAccelParticle(false);
        }
    }

	public void StopSpeedParticle()
	{
		StopCoroutine("doSpeedupParticle");
		if (speedUpParticle) speedUpParticle.SetActive(false);
		if (pushParticle) pushParticle.SetActive(false);
		if (GameHelper.isGame) GameRunUI.Instance.m_normalUI.SetAccelParticle(false);
	}

    /// <summary>
    /// A targetSpeed or dampSpeed of 0 or less leaves that setting unchanged. The current state
    /// then starts the acceleration, so a state must be set.
    /// </summary>
    public void OnAcc(float accTime, bool speedUp, float targetSpeed = 0, float dampSpeed = 0, int accType = 0)
    {
        if (targetSpeed > 0)
            character.SetAccTargetSpeed(speedUp, targetSpeed);

        if (dampSpeed > 0)
            character.SetAccDampSpeed(dampSpeed);

        characterState.StartAcc(accTime, speedUp, accType);
    }
	#endregion

	/// <summary>
	/// 处理参加到点击障碍物不进行减血操作，进行摧毁操作
	/// </summary>
	/// <param name="obj">障碍物</param>
	/// <param name="type">障碍物类型:坑洞/"普通障碍物"</param>
    public void OnGetObstacle(object obj, int type, int trackId = 0)
    {
        if (Master.GameState != GameState.Running) return;
        if (character.isClimp) return;
        if ((character.isInvicinble || character.isDriverTiger || (shipsContrl.isHaveDriver && character.isRoll) || Master.GameState == GameState.LevelComplete))
        {
            if (obj is ObstacleComponent)
            {
                OnDestroyObstacle(false, false, trackId);

				(obj as ObstacleComponent).OnHitFly(trans.forward, trans.up);
            }
        }
        else if (character.isShield)
        {
			skillControl.DestroyShield();
            character.healthy.SetInvincible(1.5f, true);

            if (obj is ObstacleComponent)
            {
                OnDestroyObstacle(false, true, trackId);
                (obj as ObstacleComponent).OnDestroy();
            }
        }
        else if (characterData != null && characterData.canHitBuyOtherCharacter() == false)
        {
            //护驾的时候破坏障碍物
            if (obj is ObstacleComponent)
            {
                OnDestroyObstacle(true, true, trackId);
                (obj as ObstacleComponent).OnDestroy();
            }
        }
        else if (character.healthy != null)
        {
            // Type 2 empties health and calls OnDead at once, whatever HasHit would say.
            if (type == 2)
            {
                character.healthy.HealthyValue = 0;
				//血量为0时,现将黑边关闭,UI界面黑边开启
                if (LTUIInterface.instance != null) LTUIInterface.instance.OnPlayerHurt(0);

                OnDead();
            }
            else
            {
                // Damage applies only when HasHit(2) returns true. The player goes through
                // PlayerControl so all linked characters are hurt; any other character loses
                // health locally and then gets the hurt or dead hook.
                if (character.healthy.HasHit(2))
                {
					//新的调用方式
					if(IsPlayer())
					{
						PlayerControl.Instance.OnHurtAll(LevelModelManager.Instance.GetObstacleDamage());
					}
					else
					{
                        USoundManager.Play(new string[] { "受伤音效" });
						character.healthy.LostBlood(LevelModelManager.Instance.GetObstacleDamage());
						if (character.healthy.HealthyValue > 0)
							OnHurt();
						else
							OnDead();
					}

				}
			}

			// When the player dies on an obstacle, its custom resurrection point is passed on if
			// it uses one, and null otherwise.
			if (IsPlayer() && character.healthy.HealthyValue <= 0)
			{
				if (obj is ObstacleComponent)
				{
					ObstacleComponent obs = obj as ObstacleComponent;
					Transform rpt = null;
					if(obs.resurrentType == ResurrectionType.自定义点复活)
					{
						rpt = obs.resurrectionPoint.transform;
					}

					PlayerControl.Instance.SetResurrectDistance(rpt);
				}
			}

			// Only type 0 destroys the obstacle in this branch.
			if (type == 0)
            {
                if (obj is ObstacleComponent)
                {
                    (obj as ObstacleComponent).OnDestroy();
                }
            }

            OnDestroyObstacle(false, true, trackId);
        }
    }

    public void OnCharacterStateChange(CharacterStateType characterStateType, object obj)
    {
        switch (characterStateType)
        {
            // Running is reset only when it is not already current. Spline and path states reset
            // every time, and a wrong obj type reaches Reset as null.
            case CharacterStateType.Running:
                if (characterState != running)
                {
                    characterState = running;
                    running.Reset();
                    Master.gameMode = GameMode.NormalRun;
                }
                break;
            case CharacterStateType.SplineRun:
                characterState = splineRun;
                splineRun.Reset((obj as GroundManager).spline);
                Master.gameMode = GameMode.SplineRun;
                break;
            case CharacterStateType.PathRun:
                pathRun.Reset(obj as PlebObstacle);
                characterState = pathRun;
                Master.gameMode = GameMode.SplineRun;
                break;
        }

        // Set for every call, including unlisted types, so GetMoveDirect keeps the old direction
        // for one call.
        changeCharacterState = true;
    }

	[System.Serializable]
	public class SwipeInfo
	{
		/// <summary>
		/// Measured in world units at the 2-unit depth that AnalyzeSwipe projects to, not in
		/// pixels.
		/// </summary>
		[HowinInspectorLabel("手指屏幕滑动最小距离")]
		public float distanceMin = 0.1f;
	}
}
