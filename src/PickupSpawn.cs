/*
 * Drives one collectible item from activation until it is handed to UResourceManager.ReSpawn.
 * Setup calls choose its motion. Update then runs, by priority, the spawn effect, the coin fly and
 * shape effects, the PlebManager check, a fall, a delayed auto pull, a magnet-style pull, and a
 * check for being left behind the player. Player contact awards each PickupData entry and applies
 * the PickupSpawnResult, while pleb and troublemaker contact remove the item without reward.
 * curTime, startSpeed and height are shared between the spawn effect, the pull and the fall.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 碰撞后的结果
/// </summary>
[System.Serializable]
public class PickupSpawnResult
{
    /// <summary>
    /// Selects the extra action OnResult runs on player contact; only the 加血 value has one, and it
    /// uses addLifeVal.
    /// </summary>
    public PickupResultType type;
    /// <summary>
    /// 加生命值
    /// </summary>
    public int addLifeVal;
}

/// <summary>
/// 碰撞物品
/// </summary>
public class PickupSpawn : SpawnBase
{
    /// <summary>
    /// Read from the character at OnEnable and Init, and switched on in Update if the character
    /// gains double coins later; doubles 金币 amounts in AddPickupData.
    /// </summary>
    private bool isDoubleCoin = false;
    public Transform Self;
    Transform playerTransform;
    private bool HasHit;
    PlayerControl playerCtrl;
    float distance;
    /// <summary>
    /// When true, Update skips the PlebManager check; OnDisable clears it, so it has to be set
    /// again after each activation.
    /// </summary>
    [HowinInspectorHide]
    public bool isNpcDrop = false;
    public PickupData[] pickupDatas;
    public bool isAbsorb;
    public bool isSkill;
    public bool isFall;
    float absorbDis;
    /// <summary>
    /// Shared timer: the elapsed time of the spawn effect, and afterwards the growing Lerp factor
    /// of the pull toward the player.
    /// </summary>
    float curTime;
    public PickupSpawnResult result = new PickupSpawnResult();
    public string money;
    bool isFly;
	/// <summary>
	/// Run in order by every Init; SetInitAction only appends, so registering the same action twice
	/// runs it twice.
	/// </summary>
	private	List<System.Action> initAction = new List<System.Action>();
    private bool isShowEffect = false;
    public CoinFlyEffect coinFlyEffect;
    public CoinShapeEffect coinShapeEffect;
	private float speed = 10f;
	public string sound;
	/// <summary>
	/// Static, so the 0.05 s gap in PlaySound applies across every pickup rather than per item;
	/// effectTimePre works the same way for PlayEffect.
	/// </summary>
	static private float soundTimePre;
	public string effectName;
	static private float effectTimePre;
    void Awake()
    {
        Self = transform;
        isDoubleCoin = false;
        coinFlyEffect.SetCoinFlyEffect(transform, this);
        coinShapeEffect = new CoinShapeEffect(transform, this);
    }
    Collider col;
    Vector3 tempplayerPos;
    Vector3 moveDirect;
    public bool startMagnet;
    public bool canBeMagnet;
    void OnEnable()
    {
        // Resets the per-use flags and timers so a reused object starts like a new one;
        // playerTransform is cleared in DestroySelf instead.
        isDoubleCoin = PlayerControl.Instance.character.isDoubleCoin;
        canBeMagnet = true;
        startMagnet = false;
        isFly = false;
        HasHit = false;
        isFall = false;
        isAutoToPlayer = false;
        playerCtrl = PlayerControl.Instance;
        speed = 10f;
        velocity = 0;
        curTime = 0;
        col = GetComponent<Collider>();
		Self.localRotation = Quaternion.identity;
    }

    void OnDisable()
    {
        isNpcDrop = false;
    }

    /// <summary>
    /// Makes canMagnet pull the item once it is less than distance ahead along the player's forward
    /// axis and within 25 units in a straight line.
    /// </summary>
    public void SetAbsorbDis(float distance)
    {
        isAbsorb = true;
        absorbDis = distance;
    }
    /// <summary>
    /// Set by SetMusicPickup and not cleared anywhere in this class, so OnTriggerEnter keeps
    /// ignoring player touches on this object.
    /// </summary>
    bool mIsMusicPickup = false;

	/// <summary>
	/// 作为回调（当物品每次从对象池中取出并生成时，由对象池调用，详见PacketInfoPool）
	/// </summary>
	public void SetInitAction(System.Action act)
	{
		initAction.Add(act);
	}
    /// <summary>
    /// 初始化​
    /// </summary>
    /// <param name="enabled">激活​</param>
    public void Init(bool enabled = true)
    {
        // col may still be unset if OnEnable has not run yet.
        if (col == null) col = GetComponent<Collider>();
        // Passing false leaves the item in place but inert: it gets no trigger events and runs no
        // Update logic.
        col.enabled = enabled;
        this.enabled = enabled;
        isDoubleCoin = PlayerControl.Instance.character.isDoubleCoin;
        coinFlyEffect.Reset();
        coinShapeEffect.Reset();
		Self.localRotation = Quaternion.identity;
        isShowEffect = false;
		// The callbacks run last, after all resets have been applied.
		for (int i = 0; i < initAction.Count; i++)
		{
			initAction[i].Invoke();
		}
    }

    void Update()
    {
        if (!enabled)
            return;

        // Spawn effect phase: no other logic, contact checks included, runs until the effect has
        // lasted time seconds.
        if (isShowEffect)
        {
            // Clamps the last frame so that the frame times add up to exactly time: with time 1,
            // curTime 0.98 and a 0.05 s frame, only 0.02 is used.
            float deltaTime = curTime + Time.deltaTime <= time ? Time.deltaTime : time - curTime;
            curTime += Time.deltaTime;
            // Straight drop: height*deltaTime/time summed over the effect is exactly height, which
            // undoes the lift applied in SetParabolaAttribute.
            if (effectType == SpawnGroupEffectType.匀速下落)
            {
                Self.position -= Self.up * height * deltaTime / time;
            }
            else
            {
                // The forward and sideways offsets are undone linearly, while the vertical move
                // takes exact constant-acceleration steps whose total equals -height, given the
                // gravity solved in SetParabolaAttribute.
                Self.position -= Self.right * shift * deltaTime / time + Self.forward * forward * deltaTime / time;
                float rise = this.startSpeed * deltaTime + 0.5f * gravity * Mathf.Pow(deltaTime, 2);
                this.startSpeed += gravity * deltaTime;
                Self.position += Self.up * rise;
            }

            // Resetting curTime to zero lets a later pull start its Lerp factor from zero.
            if (curTime >= time)
            {
                curTime = 0;
                isShowEffect = false;
            }
        }
        else
        {
            // When either effect's Logic returns true, the rest of this frame is skipped.
            if (coinFlyEffect.Logic()) return;
            if (coinShapeEffect.Logic()) return;

            // Except for NPC drops, a true result from PlebManager.HitItem removes the item
            // through OnContackPleb, and no reward is given.
            if (!isNpcDrop && PlebManager.Instance.HitItem(Self.position, spawnID, pickupDatas)) OnContackPleb();
            else
            {
                // Only ever switches the flag on: double coins gained after spawn still count, and
                // losing them before pickup does not undo this.
                if (!isDoubleCoin && playerCtrl.character.isDoubleCoin)
                {
                    isDoubleCoin = true;
                }
                // A falling item is not pulled, and its collider is not re-enabled, until
                // FallLogic clears isFall.
                if (isFall)
                    FallLogic();
                else
                    if (isAutoToPlayer)
                {
                    // On the frame the delay reaches zero the item still does not move; the pull
                    // starts on the next frame.
                    if (delayTimer > 0)
                    {
                        delayTimer -= Time.deltaTime;
                        if (delayTimer <= 0)
                            delayTimer = 0;
                    }
                    else
                    {
                        {
                            // The target is resolved once and cached. It is the pet model when a
                            // pet exists and the skill launcher is PET, and the player otherwise.
                            if (playerTransform == null && playerCtrl != null)
                            {
                                if (playerCtrl.shipsContrl.isHavePet && playerCtrl.character.skillCtrl.skillLauncher == SkillLauncher.PET && playerCtrl.shipsContrl.petModelCtrl != null)
                                {
                                    playerTransform = playerCtrl.shipsContrl.petModelCtrl.transform;
                                }
                                else playerTransform = playerCtrl.transform;
                            }

                            // The collider stays off during the pull, so OnTriggerEnter cannot
                            // fire; the distance check below does the collecting instead.
                            if (col.enabled)
                                col.enabled = false;
                            // The Lerp factor is curTime*speed. When curTime reaches 1/30 the item
                            // snaps onto the target, which takes about 0.067 s at the half rate or
                            // about 0.67 s at the 1/20 rate.
                            speed = 30f;
                            if (isFly)
                            {
                                curTime += Time.deltaTime / 2;
                            }
                            else if (isAbsorb)
                            {
                                curTime += Time.deltaTime / 2;
                            }
                            else
                            {
                                curTime += Time.deltaTime / 20;
                            }
                            tempplayerPos = playerTransform.position;
                            tempplayerPos.y += 1f;
                            Self.position = Vector3.Lerp(Self.position, tempplayerPos, curTime * speed);

                            // Contact happens within 1 unit of the point one unit above the
                            // target.
                            distance = Vector3.Distance(tempplayerPos, Self.position);
                            if (distance < 1f)
                            {
                                OnContackPlayer();
                            }
                        }
                    }
                }
                else if (canMagnet())
                {
                    if (playerTransform == null && playerCtrl != null)
                    {
                        if (playerCtrl.shipsContrl.isHavePet && playerCtrl.character.skillCtrl.skillLauncher == SkillLauncher.PET && playerCtrl.shipsContrl.petModelCtrl != null)
                        {
                            playerTransform = playerCtrl.shipsContrl.petModelCtrl.transform;
                        }
                        else playerTransform = playerCtrl.transform;
                    }

                    if (col.enabled)
                        col.enabled = false;
                    // The magnet pull uses the player's current speed, so the Lerp factor grows
                    // faster when the player moves faster.
                    speed = playerCtrl.speed;
                    if (isFly)
                    {
                        curTime += Time.deltaTime / 2;
                    }
                    else if (isAbsorb)
                    {
                        curTime += Time.deltaTime / 2;
                    }
                    else
                    {
                        curTime += Time.deltaTime / 20;
                    }
                    tempplayerPos = playerTransform.position;
                    tempplayerPos.y += 1f;
                    Self.position = Vector3.Lerp(Self.position, tempplayerPos, curTime * speed);

                    distance = Vector3.Distance(tempplayerPos, Self.position);
                    if (distance < 1f)
                    {
                        OnContackPlayer();
                    }
                }
                else
                {
                    // While the item is not being pulled, the collider is switched back on so that
                    // trigger contact works again.
                    if (!col.enabled)
                        col.enabled = true;
                }
                CheckHide();
            }
        }
    }

    void CheckHide()
    {
        // dis is how far the item lies behind the player along the player's forward axis. For
        // example, with the player at z=50 facing +z and the item at z=20, dis is 30. The item is
        // removed once dis exceeds GroundManager.hideNormalGroundDis.
        float dis = Vector3.Dot(playerCtrl.trans.forward, playerCtrl.trans.position - this.transform.position);
        if (dis > GroundManager.hideNormalGroundDis)
        {
            DestroyFormGroup();
        }

    }

    /// <summary>
    /// Also has a side effect. While the player flies, an item less than 30 units ahead along the
    /// player's forward axis, or anywhere behind, is marked isFly and stays pulled from then on.
    /// </summary>
    bool canMagnet()
    {
        if (playerCtrl == null) playerCtrl = PlayerControl.Instance;
        if (playerCtrl != null)
        {
            if (!isFly && playerCtrl.character.isFly)
            {
                float distance = Vector3.Dot(playerCtrl.trans.forward, Self.position - playerCtrl.trans.position);
                if (distance < 30f)
                {
                    isFly = true;
                    return true;
                }
            }
            else
            {
                // An isFly item stays pulled. Absorb and skill items return their own range test
                // and never reach the magnet check below.
                if (isFly)
                {
                    return true;
                }
                if (isAbsorb)
                {
                    float distance = Vector3.Dot(playerCtrl.trans.forward, Self.position - playerCtrl.trans.position);
                    // With absorbDis 20, an item 18 ahead and 10 to the side (about 20.6 away) is
                    // pulled; one 18 ahead and 20 to the side (about 26.9) is not.
                    return distance < absorbDis && Vector3.Distance(Self.position, playerCtrl.trans.position) < 25f;
                }
                if (isSkill)
                {
                    float distance = Vector3.Dot(playerCtrl.trans.forward, Self.position - playerCtrl.trans.position);
                    return distance < 15f;
                }
            }
            // Reached by plain items, and by any item while the player flies but the item is still
            // 30 or more ahead: it is pulled by the character's magnet within magnetDis, or by a
            // forced startMagnet.
            return (playerCtrl.character.isMagnet && Vector3.Distance(Self.position, playerCtrl.trans.position) < playerCtrl.character.magnetDis) || startMagnet;
        }
        else return false;

    }
    /// <summary>
    /// 仅该类型为音乐任务物品
    /// </summary>
    public void SetMusicPickup()
    {
        mIsMusicPickup = true;
    }
    void OnTriggerEnter(Collider player)
    {
        // An item already being pulled, or one still showing a coin effect, ignores trigger
        // contact.
        if (canMagnet() ||
        coinFlyEffect.ShowEffect() ||
        coinShapeEffect.ShowEffect()) return;

        if (player.CompareTag("Player"))
        {
            // HasHit stops a second award; touches by an object named Cat and touches on music
            // pickups are ignored.
            if (HasHit || player.name.Equals("Cat") || mIsMusicPickup) return;
            HitPlayer(player.transform);
        }
        else if (player.CompareTag("Troublemaker"))
        {
            OnContackTroublemaker();
        }
        else if (player.CompareTag("Skill_Coin") && !isSkill)
        {
            // Skill_Coin contact removes only non-skill items whose spawnID is 1, and only when
            // the troublemaker checks also pass.
            if (spawnID == 1)
            {
                OnContackTroublemaker();
            }
        }
    }
    /// <summary>
    /// Collects the item directly, without the trigger checks, and records the given transform as
    /// the target.
    /// </summary>
    public void HitPlayer(Transform player)
    {
        playerTransform = player;
        OnContackPlayer();
    }
    void OnContackPleb()//被乞丐拿走方法​
    {
        col.enabled = false;
        startMagnet = false;
        canBeMagnet = false;
        HasHit = true;
        DestroyFormGroup();
    }

    public void OnContackPlayer()//被人物吸走方法​
    {
        // HasHit is set before awarding. GoldLineManager is notified only when it exists, and the
        // object is returned to ReSpawn after the result has been applied.
        col.enabled = false;
        startMagnet = false;
        canBeMagnet = false;
        HasHit = true;
        AddPickupData();
        if (GoldLineManager.Instance) GoldLineManager.Instance.HitPickup(spawnID);
        OnResult();
        DestroyFormGroup();
    }

    void OnResult()
    {
        // Only the 加血 case does anything: it heals by addLifeVal and reports the new health to
        // LTUIInterface when one exists. Any other value leaves the switch without effect.
        PickupResultType type = result.type;
        PlayerControl playerCtrl = PlayerControl.Instance;
        switch (type)
        {
            case PickupResultType.空:
                break;
            case PickupResultType.加血:
                playerCtrl.AddHealthy(result.addLifeVal);
                if (LTUIInterface.instance) LTUIInterface.instance.OnPlayerHeal(playerCtrl.character.healthy.HealthyValue);
                break;
        }
    }

    public bool OnContackTroublemaker()
    {
        // Removes the item only when it is neither being pulled nor already hit, and returns true
        // in that case. The canMagnet call may set isFly as a side effect.
        if (!canMagnet() && !HasHit)
        {
            col.enabled = false;
            startMagnet = false;
            canBeMagnet = false;
            HasHit = true;
            DestroyFormGroup();
            return true;
        }
        return false;
    }

	void PlaySound()
	{
		// If any item played a sound less than 0.05 s ago, none is played now; ten coins collected
		// in one frame give one sound.
		if (Time.time < soundTimePre + 0.05f) return;
		soundTimePre = Time.time;
		USoundManager.Play(sound);
	}

	void PlayEffect()
	{
		// Same throttle with a 0.1 s gap; the effect plays at the player's transform.
		if(Time.time < effectTimePre + 0.1f) return;
		effectTimePre = Time.time;
		EffectControl.Play(effectName, PlayerControl.Instance.trans);
	}

    void AddPickupData()
    {
        bool eatFood = false;
        // When FlowerControl is open and takes this spawnID as food, the food is eaten and the
        // sound and effect are skipped; the rewards below are still given.
        if(FlowerControl.IsOpen)
        {
            eatFood = FlowerControl.Instance.CheckEatPickupFood(spawnID);
            if(eatFood)FlowerControl.Instance.EatPickupFood(spawnID);
        }
		if (!QualityManager.isLow && !eatFood)
		{
			PlaySound();
            PlayEffect();
		}
        for (int i = 0; i < pickupDatas.Length; i++)
        {
            if (pickupDatas[i].type == PickUpType.积分)
            {
                // 积分 entries add to RunScore scaled by the player's multiple; for example, num 10
                // with a multiple of 2 adds 20.
                DynamicData.RunScore += pickupDatas[i].num * PlayerControl.Instance.GetRunScoreMultiple();
            }
            else if (pickupDatas[i].type == PickUpType.金币)
            {
                // 金币 entries are doubled when isDoubleCoin is set; every other type adds its plain
                // num.
                UGameDataManager.addVal(GameData.PickUp_Id, (int)pickupDatas[i].type, pickupDatas[i].num * (isDoubleCoin ? 2 : 1));
            }
            else UGameDataManager.addVal(GameData.PickUp_Id, (int)pickupDatas[i].type, pickupDatas[i].num);
        }
        // Adds one unit of progress when the level's target is collecting this spawnID.
        if (LevelModelManager.Instance.CompareTarget(LevelType.获取指定物品, spawnID))
        {
            LevelModelManager.Instance.AddLevelTargetProgress(1f);
        }
    }

    public void DestroySelf()
    {
        // Clearing the cached target makes the next use choose between pet and player again.
        playerTransform = null;
        enabled = false;
        gameObject.SetActive(false);
    }
    public void DestroyFormGroup()
    {
        DestroySelf();
        // Every removal path in this class goes through here, so the object is always deactivated
        // before being passed to ReSpawn.
        UResourceManager.ReSpawn(gameObject);
    }

    float height;
    float velocity;
    float startSpeed;
    float gravity;

    /// <summary>
    /// Makes Update drop the item by height. A positive gravity speeds up the fall, and the item
    /// stops exactly height lower.
    /// </summary>
    public void SetFallAttribute(float startSpeed, float gravity, float height)
    {
        this.startSpeed = startSpeed;
        this.gravity = gravity;
        this.height = height;
        isFall = true;
    }

    void FallLogic()
    {
        // With startSpeed 2, gravity 0 and 0.1 s frames, each step is 0.2. If only 0.15 remains,
        // the step is clamped to 0.15 and the fall ends at exactly height 0.
        float step = this.startSpeed * Time.deltaTime + gravity * Mathf.Pow(Time.deltaTime, 2) / 2;
        step = this.height - step >= 0 ? step : this.height;
        this.height -= step;
        this.startSpeed += gravity * Time.deltaTime;
        transform.position -= Vector3.up * step;

        if (this.height <= 0)
        {
            isFall = false;
        }
    }

    float time;
    private SpawnGroupEffectType effectType;
    private float shift;
    private float forward;
    /// <summary>
    /// Lifts the item off its resting spot so that the Update effect brings it back there over time
    /// seconds. With 原地生成, no effect is shown.
    /// </summary>
    public void SetParabolaAttribute(SpawnGroupEffectType effectType, float startSpeed, float height, float time, float shift, float forward)
    {
        this.effectType = effectType;
        this.startSpeed = startSpeed;
        this.height = height;
        this.time = time;
        this.shift = shift;
        this.forward = forward;
        isShowEffect = !(effectType == SpawnGroupEffectType.原地生成);
        if (effectType == SpawnGroupEffectType.匀速下落)
            transform.position += transform.up * height;
        else if (effectType == SpawnGroupEffectType.抛物线)
        {
            transform.position += transform.up * height + transform.forward * forward + transform.right * shift;
            // Chosen so that startSpeed*time + gravity*time²/2 = -height. For example, height 2,
            // startSpeed 3 and time 1 give gravity -10, and 3 - 5 = -2 brings the item back down.
            gravity = 2 * (-height - startSpeed * time) / (time * time);
        }
    }

    bool isAutoToPlayer;
    float delayTimer;
    /// <summary>
    /// After time seconds the item is pulled to the target at a fixed speed of 30, whatever magnet
    /// state applies; only the effects and a fall take priority over it.
    /// </summary>
    public void SetNeedAutoToPlayer(float time)
    {
        isAutoToPlayer = true;
        delayTimer = time;
    }
}

/// <summary>
/// 拾取物类型
/// </summary>
[System.Serializable]
public class PickupData
{
    /// <summary>
    /// 拾取物数量
    /// </summary>
    public int num = 0;
    public PickUpType type = PickUpType.积分;
    public PickupData()
    { }
    /// <summary>
    /// Copies the type and count from a pleb pickup record.
    /// </summary>
    public PickupData(PlebDataPickupVO pickupVO)
    {
        type = pickupVO.type;
        num = pickupVO.num;
    }
}
