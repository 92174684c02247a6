/*
 * Runs one pooled monster from spawn to death. SpawnMonster resets the state flags and applies the
 * start type, then SetDefault loads data for monsterType and computes level-scaled stats in
 * SetLive. SetDefault also configures the sibling translator, vigilance and attack components and
 * hands health, wake and death callbacks to each destroyable part; isInit turns true only after
 * two end-of-frame waits. Each FixedUpdate then picks PATROL, CHASE or ATTACK and passes movement,
 * sight, attack and animation to those components. Explosion, knockback, falling and stand-up
 * flags interrupt that loop, and Die or MonsterDispose end in DisposeDelay, which resets bones and
 * armor and returns the object to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Expects a Rigidbody, PoolableObject, MonsterAITranslator, MonsterAIVigilance, MonsterAIAnimator,
/// MonsterAIAttack, ProgressHUD and AudioSource on the same GameObject; Awake and AudioSetting
/// fetch them with GetComponent and later code uses them directly.
/// </summary>
public class MonsterAIControl : MonoBehaviour
{
	//몬스터 모델 종류를 결정하는 변수, MONSTERTYPE 종류참고(MonsterObjectTagClass)
	[Header("[ Enemy Infomation ]")]
	public MONSTERTYPE monsterType;
	/// <summary>
	/// Cast to int, this is both the level passed to GetMonsterHealth and the last index of the
	/// scaling loop in SetLive; Level_7 also forces a move speed of 3.5.
	/// </summary>
	public MonsterLevel monsterLevel;
	//몬스터 시작 방식을 결정하는 변수, MONSTERTYPE 종류참고
	public MonsterStartType monsterStartType;

	//유니티에서 설정해주어야 하는 monster 정보 및 모델 상호작용 관련
	public MonsterDataBase monsterDataBase;
	/// <summary>
	/// Overwritten in SetDefault by monsterDataBase.GetByMonsterType(monsterType), so any inspector
	/// value is replaced on every enable and spawn.
	/// </summary>
	public Monster monsterData;

	//몬스터의 레벨 업 정보 참조
	public IncreaseLevelSet incLevelSet;

	//몬스터가 현재 가지고 있는 파츠
	public MonsterParts[] monsterParts;

	//몬스터가 가지고 있는 방어구 파츠
	public ArmorParts[] armorParts;

	/// <summary>
	/// While true, FixedUpdate does nothing and the next hit through LoseHealth wakes the monster
	/// instead of costing health; OnStartSleep sets it and RiseUp clears it.
	/// </summary>
	public bool isFakeDeaded;

	//몬스터가 트리거에 부딛혔는지 여부
	public bool isHitRunner;
	/// <summary>
	/// Makes ChangeToRunner switch speed once per life; DisposeDelay clears it before the object
	/// goes back to the pool.
	/// </summary>
	private bool isTurnedRun = false;

	//열기구 목표몬스터용
	public bool isWaveClearMonster = false;

	public int suddenSwitchNum;

	/// <summary>
	/// When false, OnAnimatorMove stops copying the nav agent position onto the transform; RiseUp
	/// holds it false while the stand-up animation plays.
	/// </summary>
	private bool isTransformSync = true;

	[Header("[ Current Status ]")]
	public bool isInit = false; //초기화여부

	//몬스터의 상태를 나타낸다
	public bool isLive;
	public bool isGrounded;

	/// <summary>
	/// Kept within 0..incLevelSet.incHP by the clamp in LoseHealth; reaching 0 is what kills the
	/// monster.
	/// </summary>
	public float currentHealth;
	public float currentMoveSpeed;
	public float currentAttacPower;
	public float currentAttackDistance;
	private bool isFoundedPlayer;

	/// <summary>
	/// Blocks a second knockback from starting while the 0.5 second KnockBackCoroutine is still
	/// running.
	/// </summary>
	private bool isKnockbacked = false;
	private float knockbackTimer = 0f;

	//몬스터의 상태를 나타낸다
	private bool isAttacking = false;
	/// <summary>
	/// Counts only while isAttacking is set; FixedUpdate clears both once it passes 3 seconds, so
	/// an attack lock cannot last longer than that.
	/// </summary>
	private float attackTimer = 0f;

	private bool isExplosionHitted = false;
	/// <summary>
	/// Set by ExplosionHit to a flat point 2 units from the monster, directly away from the blast;
	/// FixedUpdate steers there until CheckGound lands the monster.
	/// </summary>
	private Vector3 explosionHitMoveTarget = Vector3.zero;

	/// <summary>
	/// Only the first LostLeg call plays the lost-leg animation; later calls still reapply the
	/// reduced speed and the longer attack reach.
	/// </summary>
	private bool isLostLeg;
	private bool isLostArm;

	/// <summary>
	/// Set for the Wait start type; while set, a monster that sees the player but is out of attack
	/// range stays in PATROL instead of CHASE.
	/// </summary>
	private bool isWaiting;

	/// <summary>
	/// True from OnFalling until the trip-end animation finishes; while set, LoseHealth skips hit
	/// animations and UpdateMonsterSpeed skips the normal speed update.
	/// </summary>
	private bool isFallingEvent;

	public float chestInteractDistance = 0.15f;

	/// <summary>
	/// isStanding, isFalling and isStandUpDelay each make FixedUpdate return before any attack or
	/// state logic; isStanding or isStandUpDelay also selects the Standing speed in
	/// UpdateMonsterSpeed.
	/// </summary>
	private bool isStanding;
	private bool recentStanding;
	private bool isFalling;
	private bool isStandUpDelay;
	private bool recentFalling;

	//몬스터의 상태를 나타낸다
	private bool isHitted = false;

	[Header("[ Current Condition ]")]
	public MonsterState monsterState;

	//몬스터의 제어 컨트롤을 담당한다
	private MonsterAITranslator monsterTranslator;
	public MonsterAIVigilance monsterVigilance;
	private MonsterAIAnimator monsterAnimator;
	private MonsterAIAttack monsterAttack;
	private Transform monsterTrans;
	private GameObject monsterObj;
	private Transform playerTrans;
	private Rigidbody monsterRigid;
	private SpawnRepeatMonster spawnPoint;

	private PoolableObject poolableObj;

	//몬스터 체력바 컨트롤
	private ProgressHUD progressHUD;

	public bool offmeshCheck = false;

	/// <summary>
	/// Attack-range result from the previous tick, used so SetFullTime fires only on the tick the
	/// monster enters attack distance.
	/// </summary>
	private bool recentInAttackDistance = false;

	/// <summary>
	/// Walk blend passed to MonsterAnimate_Walk, stepped by 0.1 per LateUpdate and clamped to 0..1,
	/// so a full start or stop takes about 10 frames.
	/// </summary>
	private float amount = 0f;

	#region Monster Behavior

	#region 몬스터 발동 변수
	//현재 몬스터가 가지고 있는 발동 타입
	//ProgressHUD > GetMonsterState에서 값을 받아온다
	[Header("[ Monster Behavior ]")]
	public MonsterBehaviorType monBehaviorType;
	/// <summary>
	/// While false, FixedUpdate only runs CheckMonsterBehaviorType, so the monster stays idle until
	/// its trigger condition is met; SetVariables does not reset it.
	/// </summary>
	public bool isBehaviorTypeCorrect;
	#endregion

	#endregion

	#region Ground Rayarea

	private Ray groundCheckRay;
	/// <summary>
	/// Reassigned in OnEnable to the WorldCollision layer only, replacing any inspector value.
	/// </summary>
	public LayerMask groundCheckLayer;
	private RaycastHit groundHit;
	private float landingTimer;
	/// <summary>
	/// CheckGound runs only after 0.3 seconds airborne or explosion-hit; without this delay the ray
	/// would find the ground on the first tick after ExplosionHit and end the hit at once.
	/// </summary>
	private float landingTime = 0.3f;

	#endregion

	#region Zombie Sound
	//몬스터의 기본 보행 사운드 불러내기
	[Header("[ Zombie Sound ]")]
	public AudioClip[] ordinarySnd;
	//몬스터가 공격할 때 사운드 불러내기
	public AudioClip[] attackSnd;
	public AudioClip[] biteSnd;
	//몬스터가 죽을 때 사운드 불러내기
	public AudioClip[] dieSnd;
	public AudioClip landSnd;
	public AudioClip footSnd;

	/// <summary>
	/// ZombieOrdinarySound plays ambient clips only while this is true; ZombieAttackSound clears
	/// it, and the CHASE and PATROL branches set it again.
	/// </summary>
	public bool isLoop = true;
	private AudioSource audioSource;
	#endregion

	#region Ragdoll Params
	[Header("[ Ragdoll ]")]
	public Transform rootBone;
	private Vector3 rootBoneDefaultPosition;

	private RagdollHelper ragdollHelper;

	/// <summary>
	/// Local rotations of rootBone and of every child with a CharacterJoint, captured once in Awake
	/// and restored by ResetBoneRotations before pooling.
	/// </summary>
	private Dictionary<Transform, Quaternion> boneRotationList;

	//새우모양으로 쓰러지기
	private Transform hipTrans;
	private float fallRagdollBlendSpeedBack = 1.0f;
	private float fallRagdollBlendSpeedFront = 0.5f;
	private float originRagdollBlendSpeed;

	private float standUpDelayTime = 0.3f;
	private float standUpTimer = 0f;

	private bool isFrontFalling = false;
	#endregion

	#region Destroy Params
	[Header("[ Destroy Parts ]")]
	public float headOffset = 0.2f;
	#endregion

	#region NavMesh Rotate
	private bool offmeshLinkProcess;
	private Vector2 smoothDeltaPosition = Vector2.zero;
	private Vector2 velocity = Vector2.zero;
	#endregion

	/// <summary>
	/// Components are cached once; InitBoneRotations runs here so the rest pose is recorded before
	/// any animation or ragdoll moves the bones.
	/// </summary>
	void Awake()
	{
		poolableObj = GetComponent<PoolableObject>();

		monsterRigid = GetComponent<Rigidbody>();

		monsterTranslator = GetComponent<MonsterAITranslator>();
		monsterVigilance = GetComponent<MonsterAIVigilance>();
		monsterAnimator = GetComponent<MonsterAIAnimator>();
		monsterAttack = GetComponent<MonsterAIAttack>();
		progressHUD = GetComponent<ProgressHUD>();

		monsterTrans = transform;
		monsterObj = gameObject;

		InitBoneRotations();
	}

	void OnEnable()
	{
		// Restores the painted UV state each time the pooled object is re-enabled.
		if(monsterObj)
		  	iRobi.UVPaint.FullRestore(monsterObj); 
		// Rigidbody interpolation is on only while enabled; OnDisable switches it off again.
		monsterRigid.interpolation = RigidbodyInterpolation.Interpolate;

		InitGroundLayer();
		AudioSetting();
		// SpawnMonster starts SetDefault too, so a spawn right after enabling runs it twice with
		// the newer start type and level.
		StartCoroutine(SetDefault());
	}

	void OnDisable()
	{
		monsterRigid.interpolation = RigidbodyInterpolation.None;
	}

	/// <summary>
	/// SetVariables must come before the start-type branch, because it clears isWaiting and
	/// isFakeDeaded, which OnStartWait and OnStartSleep then set.
	/// </summary>
	public void SpawnMonster(MonsterStartType monStartType, MonsterLevel monLevel, Transform[] patrolPoints, SpawnRepeatMonster _spawnPoint)
	{
		monsterStartType = monStartType;
		monsterLevel = monLevel;
		spawnPoint = _spawnPoint;

		SetVariables();

		// Caged and Sleep leave the nav agent's enabled state unchanged; the other start types
		// enable it.
		if(monsterStartType == MonsterStartType.Caged)
		{
			OnStartCaged();
		}
		else if(monsterStartType == MonsterStartType.Wait)
		{
			OnStartWait();
			monsterTranslator.GetNavAgent().enabled = true;
		}
		else if(monsterStartType == MonsterStartType.Fall)
		{
			monsterTranslator.GetNavAgent().enabled = true;
			// For the Fall start type the agent does not cross off-mesh links by itself, so
			// OnFalling and FallingCoroutine can move it along the link.
			monsterTranslator.GetNavAgent().autoTraverseOffMeshLink = false;
		}
		else if(monsterStartType == MonsterStartType.Sleep)
		{
			OnStartSleep();
		}
		else
		{
			monsterTranslator.GetNavAgent().enabled = true;
		}

		monsterTranslator.SetPatrolTargets(patrolPoints);

		StartCoroutine(SetDefault());

		progressHUD.SetProgress();
	}

	/// <summary>
	/// Restores data, stats, AI modules and part wiring, then waits one frame before the fake-dead
	/// pose and another before unlocking rotation and resetting the NavMesh.
	/// </summary>
	IEnumerator SetDefault()
	{	
		if(monsterObj)
		  	iRobi.UVPaint.FullRestore(monsterObj); 
		monsterData = monsterDataBase.GetByMonsterType(monsterType);

		SetLive();
		SetAIModules();

		SetDestroyParts();

		SetHip();

		yield return new WaitForEndOfFrame();

		// Only the Sleep start type sets this before the spawn's SetDefault, so only sleeping
		// monsters start in the fake-dead pose.
		if(isFakeDeaded)
		{
			monsterAnimator.MonsterFakeDead();
		}

		yield return new WaitForEndOfFrame();

		monsterTranslator.UnlockRotation(false);

		monsterTranslator.ResetNavMesh();

		if(monsterStartType == MonsterStartType.AttachPlayer_Body || monsterStartType == MonsterStartType.AttachPlayer_Camera)
		{
			// The added collider is destroyed again in Die and MonsterDispose; other start types
			// never get one. SetDefault runs from both OnEnable and SpawnMonster, so the second run
			// keeps the collider the first one added.
			CapsuleCollider col = gameObject.GetComponent<CapsuleCollider>();
			if(col == null)
				col = gameObject.AddComponent<CapsuleCollider>();
			// A 1.5 tall capsule centred at 0.75 puts its bottom at the pivot, with a 0.25 radius.
			col.center = new Vector3(0f, 0.75f, 0f);
			col.radius = 0.25f;
			col.height = 1.5f;

			monsterRigid.constraints = RigidbodyConstraints.None;
			// Attached monsters keep a fixed height and never rotate physically; MonsterDispose
			// and Die loosen this to position Y plus the three rotation axes.
			monsterRigid.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;

			if(monsterStartType == MonsterStartType.AttachPlayer_Camera)
			{
			}
			else if(monsterStartType == MonsterStartType.AttachPlayer_Body)
			{
			}

			// Attached monsters always start in the lost-arm animation state.
			LostArm();

			monsterTranslator.GetNavAgent().enabled = false;
		}

		// Set only after both frame waits, so FixedUpdate and LateUpdate stay idle until the
		// monster is fully set up.
		isInit = true;
	}

	/// <summary>
	/// Sets health from the database per level, and speed and attack from monsterData scaled by
	/// level. The loop reassigns each value, so only the last pass (i = level index) counts: speed
	/// = (level + 0.5)^0.1 × moveSpeed. For example, with base speed 2 at index 2 that is 2.5^0.1 ×
	/// 2 ≈ 2.19. For the listed types, attack = level + constant + base attack; for example,
	/// BIG_BLACK with base 10 at index 2 gives 13.55. Other types keep the base attack.
	/// </summary>
	private void SetLive()
	{
		isLive = true;

		incLevelSet.incHP = monsterDataBase.GetMonsterHealth(monsterType, (int)monsterLevel);
		incLevelSet.incSpeed = monsterData.moveSpeed;
		incLevelSet.incAttackPower = monsterData.normalAttackData.attackPower;

		for(int i=0; i<=(int)monsterLevel; i++)
		{
			incLevelSet.incSpeed = (Mathf.Pow((i+0.5f), 0.1f) * monsterData.moveSpeed);

			switch(monsterType)
			{
				case MONSTERTYPE.BIG_BLACK:
				case MONSTERTYPE.SKULL_BLUE:
				case MONSTERTYPE.SKULL_RED:	
				incLevelSet.incAttackPower = (Mathf.Pow((i+1.55f), 1) + monsterData.normalAttackData.attackPower);
				break;

				case MONSTERTYPE.FAT_SHIRTS:
				case MONSTERTYPE.FAT_NAKED:
				incLevelSet.incAttackPower = (Mathf.Pow((i+1.4f), 1) + monsterData.normalAttackData.attackPower);
				break;

				case MONSTERTYPE.GIRL_SLEEVELESS:
				case MONSTERTYPE.SKULL_BLACK:
				case MONSTERTYPE.TINY_BLUE:
				case MONSTERTYPE.TINY_RED:
				incLevelSet.incAttackPower = (Mathf.Pow((i+1.3f), 1) + monsterData.normalAttackData.attackPower);
				break;
			}
		}

		currentHealth = incLevelSet.incHP;
		currentMoveSpeed = incLevelSet.incSpeed;
		currentAttacPower = incLevelSet.incAttackPower;

		if(monsterLevel == MonsterLevel.Level_7)
		{
			currentMoveSpeed = 3.5f;
		}

		// The animator chooses its movement animation set from this speed, so it must follow the
		// Level_7 override.
		monsterAnimator.SetAnimationType(currentMoveSpeed);
	}

	private void SetAIModules()
	{
		monsterTranslator.SetTranslator(monsterData, currentMoveSpeed, spawnPoint);
		monsterVigilance.SetEyeSight(playerTrans, monsterData);
		monsterAttack.SetAttack(monsterData);

		// Physics moves the body again, which knockback and explosion forces rely on.
		monsterRigid.isKinematic = false;
	}

	#region Setting & Variable

	/// <summary>
	/// Resets per-life flags for a pooled reuse; isBehaviorTypeCorrect, isHitRunner and isTurnedRun
	/// are not touched here.
	/// </summary>
	private void SetVariables()
	{
		isFoundedPlayer = false;

		isKnockbacked = false;
		knockbackTimer = 0f;

		isAttacking = false;
		attackTimer = 0f;

		isGrounded = true;

		isLostLeg = false;
		isLostArm = false;

		isWaiting = false;

		isFallingEvent = false;
		isStanding = false;
		recentStanding = false;
		isFalling = false;
		recentFalling = false;
		isStanding = false;
		isStandUpDelay = false;

		isExplosionHitted = false;

		isFakeDeaded = false;

		isTransformSync = true;

		recentInAttackDistance = false;
	}
	#endregion

	#region Main Control & OnMonsterMove

	/// <summary>
	/// Per-tick order: gates, part-loss death check, behavior trigger, speed, landing, stand-up
	/// pause, attack timeout, then state selection and movement.
	/// </summary>
	void FixedUpdate()
	{
		///오류상황에 대비한 빠져나오기

		if(!isLive || !isInit || isFakeDeaded)
		{
			return;
		}

		// Attached-to-body monsters use the nav agent only to close in; inside attack distance the
		// agent is switched off.
		if(monsterStartType == MonsterStartType.AttachPlayer_Body)
		{
			if(!monsterVigilance.inAttackDistace)
			{
				monsterTranslator.GetNavAgent().enabled = true;
			}
			else
			{
				monsterTranslator.GetNavAgent().enabled = false;
			}
		}

		// Death when every part is destroyed; Array.TrueForAll returns true for an empty array, so
		// a monster with no parts dies on its first active tick.
		if(System.Array.TrueForAll(monsterParts, x => x.destroyParts.isDestroyed))
		{
			Die();
			return;
		}

		if(offmeshCheck)
		{
			Debug.Log("OffmeshLink : " + monsterTranslator.GetNavAgent().isOnOffMeshLink);
		}

		#region Monster Behavior Type

		//몬스터가 발견/피격판정 before 특정 행동을 한다면 return
		//isBehaviorTypeCorrect이 true라면 이 부분은 패스하게 된다
		if(!isBehaviorTypeCorrect)
		{
			CheckMonsterBehaviorType();
			return;
		}

		#endregion

		UpdateMonsterSpeed();

        //땅에 닫기 전 처리
        if (isExplosionHitted || !isGrounded)
        {
            // landingTimer is reset only by ExplosionHit, so for other airborne cases it carries
            // over what was counted before.
            landingTimer += Time.deltaTime;
            if (landingTimer > landingTime)
            {
                CheckGound();
        	}
        }

		//일어나는 도중에 잠시 리턴
		if(isStanding || isFalling || isStandUpDelay)
		{
			// Movement and state changes pause until the fall or stand-up flags clear.
			return;
		}

		//몬스터의 공격 상태를 체크한다
		if(isAttacking)
		{
			attackTimer += Time.deltaTime;
		}

		if(attackTimer > 3.0f)
		{
			isAttacking = false;
			attackTimer = 0f;
		}

		//몬스터의 상태를 체크
		isHitted = monsterAnimator.IsHitted;


		// Priority: an explosion hit steers to the push-back target, a hit animation stops
		// targeting, and only otherwise is vigilance checked.
		if(isExplosionHitted)
		{
			monsterTranslator.MonsterMoveTarget(explosionHitMoveTarget);
		}
		else if(isHitted)
		{
			monsterTranslator.MonsterNonTarget();
		}
		else
		{
			monsterVigilance.CheckVigilance();

			//몬스터가 타겟을 발견하면 MonsterState를 "추적" 으로 변경
			switch(monsterVigilance.vigilance)
			{
				// In sight: attack when both distance and angle allow it; otherwise an attack
				// already in progress keeps ATTACK until attackTimer expires.
				case Vigilance.In:

					#region register foundedTarget Effect

					if(!isFoundedPlayer)
					{
						isFoundedPlayer = true;
					}

					#endregion

					if (monsterVigilance.inAttackDistace && monsterVigilance.inAttackAngle)
					{
						//몬스터가 공격 가능한 거리면 "공격" 상태로
						monsterState = MonsterState.ATTACK;
					}
					else if(!isAttacking)
					{
            			if(isWaiting)
            			{
            				monsterState = MonsterState.PATROL;
            			}
            			else
            			{
							//일정 조건을 넘어서면 "추적" 상태로
							monsterState = MonsterState.CHASE;
            			}
					}
					else
					{
						//공격 조건 미만으로 인해 추적 상태를 취소할 수 없음
						monsterState = MonsterState.ATTACK;
					}
					break;
				case Vigilance.Out:
					//몬스터가 타겟을 놓치면 MonsterState를 다시 "순찰" 으로 변경
					monsterState = MonsterState.PATROL;
					break;
			}

			switch(monsterState)
			{
				case MonsterState.ATTACK:

						// Moves with ATTACK movement but rotates as when chasing, so the monster
						// keeps facing its target.
						monsterTranslator.MonsterMove(MonsterState.ATTACK);
						monsterTranslator.MonsterRotate(MonsterState.CHASE);

						monsterAttack.inAttackDistance = monsterVigilance.inAttackDistace;
						// Refills the attack timer only on the tick the monster enters range, not
						// on every tick it stays there.
						if(!recentInAttackDistance && monsterAttack.inAttackDistance)
						{
							monsterAttack.SetFullTime();
						}

						recentInAttackDistance = monsterAttack.inAttackDistance;

						//몬스터가 공격 딜레이에 있으면 패스
						if(!monsterAttack.IsAttackTime())
						{
							break;
						}

						// No new attack starts while the animator is playing another action.
						if(monsterAnimator.isAction)
						{
							break;
						}

						//몬스터의 공격 유형을 결정
						monsterAttack.Attack(currentAttacPower);

						// Normal and Strong both play Attack01 and set the lock; any other attack
						// type starts neither the lock nor the sound.
						if(monsterAttack.currentMonAttackType == MonsterAttackType.Normal)
						{
							//몬스터 공격 중복 실행 방지
							isAttacking = true;
							//몬스터의 공격 애니메이션을 실행

							monsterAnimator.MonsterTriggerAnimate(MonsterAnimatorStateType.Attack01);

							StartCoroutine(ZombieAttackSound());
						}
						else if(monsterAttack.currentMonAttackType == MonsterAttackType.Strong)
						{
							isAttacking = true;
							monsterAnimator.MonsterTriggerAnimate(MonsterAnimatorStateType.Attack01);

							StartCoroutine(ZombieAttackSound());
						}

						// Random.Range(0, 6) on ints gives 0..5, so there is a 1 in 6 chance of
						// attack variant 1; it is set after the trigger, so it applies to the next
						// attack.
						if(monsterType == MONSTERTYPE.DOG_BLACK)
						{
							int rand = Random.Range(0, 6);

							if(rand == 0)
							{
								monsterAnimator.attackTypeIndex = 1;
							}
							else
							{
								monsterAnimator.attackTypeIndex = 0;
							}
						}
				break;

				case MonsterState.CHASE:

				isLoop = true;

				monsterTranslator.MonsterRotate(MonsterState.CHASE);
				monsterTranslator.MonsterMove(MonsterState.CHASE);

				break;

				case MonsterState.PATROL:

				isLoop = true;

				// Without patrol points a patrolling monster stands still, and LateUpdate winds
				// the walk blend down.
				if(monsterTranslator.IsHavePatrolPositions)
				{
					monsterTranslator.MonsterRotate(MonsterState.PATROL);
					monsterTranslator.MonsterMove(MonsterState.PATROL);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Called by the Animator during its IK pass, which needs an IK-enabled layer.
	/// </summary>
	void OnAnimatorIK(int layerIndex)
	{
		LookPlayer();
	}

	private void LookPlayer()
	{
		if(monsterState == MonsterState.ATTACK || monsterState == MonsterState.CHASE)
		{
			monsterAnimator.monAnim.SetLookAtPosition(monsterVigilance.LookTargetPosition);
			// Full look-at weight with body 0.3, head 0.8, eyes 0.8 and clamp 1; any state other
			// than ATTACK or CHASE sets the weight to zero.
			monsterAnimator.monAnim.SetLookAtWeight(1f, 0.3f, 0.8f, 0.8f, 1f);
		}
		else
		{
			monsterAnimator.monAnim.SetLookAtWeight(0f);
		}
	}
	#endregion

	void LateUpdate()
	{
		if(!isLive || !isInit)
		{
			return;
		}

		if(monsterState == MonsterState.CHASE || (monsterState == MonsterState.PATROL && monsterTranslator.IsHavePatrolPositions))
		{
			// Walk ramps up while chasing or while patrolling with patrol points, and ramps down
			// otherwise.
			monsterAnimator.MonsterAnimate_Walk(amount += 0.1f, isGrounded);
		}
		else
		{
			monsterAnimator.MonsterAnimate_Walk(amount -= 0.1f, isGrounded);
		}
		amount = Mathf.Clamp(amount, 0f, 1f);
	
		// Falling below y = -10 returns the object through PoolableObject.Dispose directly,
		// skipping Die and its rewards.
		if(monsterTrans.position.y < -10.0f)
			poolableObj.Dispose();
	}

	#region Armor Active Control

	/// <summary>
	/// For each requested type, one matching armor entry chosen at random is switched on. In
	/// Wave19.IsDm mode this happens only once TotalKillCount exceeds 140; below that, isHitRunner
	/// is cleared instead. Repeated or duplicate types can switch on more entries.
	/// </summary>
	public void SetArmor(params ArmorPartsType[] partsTypes)
	{
		for(int i=0; i<partsTypes.Length; i++)
		{
			// Array.FindAll returns an empty array when nothing matches, so the Length test does
			// the real filtering.
			ArmorParts[] hasTypeArmors = System.Array.FindAll(armorParts, x => x.partsType == partsTypes[i]);

			if(hasTypeArmors != null && hasTypeArmors.Length > 0)
			{
				if(Wave19.IsDm)
				{
					if(GameManager.TotalKillCount > 140)
					{
						hasTypeArmors[Random.Range(0, hasTypeArmors.Length)].isActive = true;

						ActiveArmors();
					}
					else
					{
						isHitRunner = false;
					}
				}
				else
				{
					hasTypeArmors[Random.Range(0, hasTypeArmors.Length)].isActive = true;

					ActiveArmors();
				}
			}
		}
	}

	/// <summary>
	/// Syncs every armor's visibility with its isActive flag.
	/// </summary>
	private void ActiveArmors()
	{
		for(int i=0; i<armorParts.Length; i++)
		{
			if(armorParts[i].isActive)
			{
				armorParts[i].armor.ShowArmor();
			}
			else
			{
				armorParts[i].armor.HideArmor();
			}
		}
	}

	/// <summary>
	/// On death each active armor is detached through LostArmor.
	/// </summary>
	private void FreeArmors()
	{
		for(int i=0; i<armorParts.Length; i++)
		{
			if(armorParts[i].isActive)
			{
				armorParts[i].armor.LostArmor(Vector3.zero);
			}
		}
	}

	private void DeactiveArmors()
	{
		for(int i=0; i<armorParts.Length; i++)
		{
			armorParts[i].isActive = false;
			armorParts[i].armor.ShowArmor();
		}
	}

	/// <summary>
	/// Lost-delegate for the head part: drops only the active head armor.
	/// </summary>
	private void LostHeadArmor()
	{
		if(armorParts.Length < 1)
		{
			return;
		}

		ArmorParts[] headArmors = System.Array.FindAll(armorParts, x => x.partsType == ArmorPartsType.Head && x.isActive);

		for(int i=0; i<headArmors.Length; i++)
		{
			headArmors[i].armor.LostArmor(Vector3.zero);
		}
	}

	#endregion

	#region Handle Monster State

	//폭탄을 터트려서 몬스터 주변 파편들로 밀림
	public void ExplosionHit(Vector3 explosionPos, float power, float radius, float upward)
	{
		// Ignored while a previous explosion hit is in progress, when dead, or when airborne.
		if(isExplosionHitted || !isLive || !isGrounded)
		{
			return;
		}
		isExplosionHitted = true;
		landingTimer = 0f;

		//폭발 지점과의 거리 만큼의 지점으로 이동하며 애니를 재생
		explosionHitMoveTarget = monsterTrans.position + (monsterTrans.position - explosionPos).normalized * 2.0f;
		// Keeping the current height makes the target flat; for example, a monster at (0,0,0) hit
		// from (1,0,0) moves toward (-2,0,0).
		explosionHitMoveTarget.y = monsterTrans.position.y;

		// With the agent off, the impulse moves the rigidbody freely; CheckGound re-enables the
		// agent on landing.
		monsterTranslator.GetNavAgent().enabled = false;
		monsterTranslator.UnlockRotation(true);
		monsterAnimator.MonsterExplosionHitAnimate();

		monsterRigid.AddExplosionForce(power, explosionPos, radius, upward, ForceMode.Impulse);
	}

	public void KnockBack(Vector3 hitPoint)
	{
		StartCoroutine(KnockBackCoroutine(hitPoint));
	}
	/// <summary>
	/// Pushes the monster backward along its own facing with a velocity change, waits 0.5 seconds,
	/// then resets the NavMesh and relocks rotation if it is still alive.
	/// </summary>
	IEnumerator KnockBackCoroutine(Vector3 hitPoint)
	{
		if(isKnockbacked || !isLive || !isGrounded)
		{
			yield break;
		}
		isKnockbacked = true;

		monsterTranslator.UnlockRotation(true);
		monsterAnimator.MonsterHitAnimate();
		monsterRigid.AddForce(-monsterTrans.forward * 200.0f, ForceMode.VelocityChange);

		yield return new WaitForSeconds(0.5f);

		monsterTranslator.ResetNavMesh();

		if(isLive) 
		{
			monsterTranslator.UnlockRotation(false);
		}

		isKnockbacked = false;
		yield break;
	}

	//다리 잃으면
	private void LostLeg()
	{
		// Lost-delegate for leg parts.
		if(!isLive)
		{
			return;
		}

		if(!isLostLeg)
		{
			monsterAnimator.MonsterLostLegAnimate();
		}
		isLostLeg = true;

		progressHUD.UpdatePivottransDown();
		// Uses the unscaled data speed: moveSpeed / 3 × 2.5 is five sixths of it, for example 3
		// becomes 2.5; attack reach becomes 1.5 times the base, copied into vigilance.
		currentMoveSpeed = monsterData.moveSpeed / 3 * 2.5f;

		monsterTranslator.ChangeMoveSpeed(currentMoveSpeed);
		monsterTranslator.attackDistance = monsterTranslator.monster.attackDistance * 1.5f;

		monsterVigilance.attackDistance = monsterTranslator.attackDistance;
	}

	//팔
	private void LostArm()
	{
		// Lost-delegate for arm parts; SetDefault also calls it for attached monsters.
		if(!isLive)
		{
			return;
		}

		isLostArm = true;
		monsterAnimator.MonsterLostArmAnimate();
	}

	public void ChangeToRunner()
	{
		// Switches to running at 3.5 only if marked as a runner, not yet switched, not tripping,
		// and still with a leg.
		if(isHitRunner && !isTurnedRun && !monsterAnimator.monAnim.GetBool("IsTrip") && monsterAnimator.monAnim.GetBool("HaveLeg"))
		{
			isTurnedRun = true;

			float runnerSpeed = 3.5f;
			monsterAnimator.SetAnimationType(runnerSpeed);
			monsterTranslator.ChangeMoveSpeed(runnerSpeed);
		}
	}

	/// <summary>
	/// Health delegate handed to every part. It returns true only on the hit that kills; a
	/// fake-dead monster wakes without losing health.
	/// </summary>
	bool LoseHealth(float losingHealthValue, Vector3 hitPoint, MonsterPartsType partsType, PartsSide partsSide)
	{
		if(!isLive)
		{
			return false;
		}
	
		if(isFakeDeaded)
		{
			OnWake();
			return false;
		}

		//몬스터의 전투력 감소처리
		currentHealth = Mathf.Clamp(currentHealth - losingHealthValue, 0f, incLevelSet.incHP);

		progressHUD.UpdateProgress(currentHealth, MaxHealth());

		//몬스터의 생사를 판단
		isLive = currentHealth > 0f;

		//몬스터의 체력이 하락하면 속도가 높아짐
		monsterVigilance.isDamage = currentHealth < MaxHealth();

		if(!isLive)
		{
			//isLive가 false면 몬스터가 죽는다
			Die();

			return true;//die
		}

		//눕는 중에는 피격 애니메이션이 실행되지 않고 버틴다
		if(!isFallingEvent)
		{
			// Becoming a runner on a hit applies only on stages above 7.
			if(SaveLoadDataManager.SelectStageSetting.stageNum > 7)
			{
				ChangeToRunner();
			}

			if(partsType == MonsterPartsType.Body)
			{
				Vector3 leftArmPos = monsterAnimator.monAnim.GetBoneTransform(HumanBodyBones.LeftUpperArm).position;
				Vector3 rightArmPos = monsterAnimator.monAnim.GetBoneTransform(HumanBodyBones.RightUpperArm).position;

				float distanceLeft = Vector3.Distance(hitPoint, leftArmPos);
				float distanceRight = Vector3.Distance(hitPoint, rightArmPos);

				// A body hit whose distances to the two upper arms differ by under 0.2 plays the
				// centre reaction; otherwise the arm farther from the hit names the side. For
				// example, left 0.5 and right 0.2 gives the Right arm reaction.
				float compareValue = Mathf.Abs(distanceLeft - distanceRight);

				if(compareValue < 0.2f)
				{
					monsterAnimator.MonsterHitAnimate(MonsterPartsType.Body, PartsSide.Center);
				}
				else
				{
					if(distanceLeft > distanceRight)
					{
						monsterAnimator.MonsterHitAnimate(MonsterPartsType.Arm, PartsSide.Right);
					}
					else
					{
						monsterAnimator.MonsterHitAnimate(MonsterPartsType.Arm, PartsSide.Left);
					}
				}
			}
			else
			{
				monsterAnimator.MonsterHitAnimate(partsType, partsSide);
			}

			return false;//not die - knockback
		}

		return false;//falling
	}

	#endregion

	#region Dispose

	/// <summary>
	/// Ends the monster like Die, but without rewards, armor release, death animation or sound, and
	/// returns it to the pool after 0.01 seconds.
	/// </summary>
	public IEnumerator MonsterDispose()
	{
		isLive = false;
		monsterAttack.isLive = false;
		isFakeDeaded = false;

		transform.parent = null;

		if(monsterStartType == MonsterStartType.AttachPlayer_Body || monsterStartType == MonsterStartType.AttachPlayer_Camera)
		{
			Destroy(gameObject.GetComponent<CapsuleCollider>());
			monsterRigid.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}

		monsterTranslator.UnlockRotation(false);

		StopCoroutine("DisposeDelay");
		yield return StartCoroutine(DisposeDelay(0.01f));
	}

	/// <summary>
	/// Kill path: marks the monster dead, releases armor, plays the death animation and sound,
	/// grants gold, exp and kill count, drops items in IsDm mode, hides the HUD and pools the
	/// monster after 3 seconds.
	/// </summary>
	private void Die()
	{
		isLive = false;
		monsterAttack.isLive = false;
		isFakeDeaded = false;

		transform.parent = null;

		if(monsterStartType == MonsterStartType.AttachPlayer_Body || monsterStartType == MonsterStartType.AttachPlayer_Camera)
		{
			Destroy(gameObject.GetComponent<CapsuleCollider>());
			monsterRigid.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}

		FreeArmors();

		monsterAnimator.MonsterDieAnimate();
		ZombieDieSound();

		monsterTranslator.UnlockRotation(false);

		// Only wave-clear monsters count toward the wave's remaining monsters.
		if(isWaveClearMonster)
		{
			WaveManager.ReduceMonsterCount();
		}

		GameManager.AddRewardGold(monsterData.gold);
		GameManager.AddRewardExp(monsterData.exp);
		GameManager.AddKillCount(monsterType);
		GameManager.UpdateTotalMonsterCount();

		if(Wave19.IsDm)
		{
			// Needs a scene object named DropItems with a DropItemManager.
			GameObject.Find("DropItems").GetComponent<DropItemManager>().ItemDrop(transform);
		}

		NGUITools.SetActive(progressHUD.tempHudChild, false);

		StartCoroutine(DisposeDelay(3f));
	}

	/// <summary>
	/// Disables the agent at once, then after the delay marks parts dead, restores the bone pose,
	/// hides and repositions all armor, returns the monster to the pool box, and clears isInit and
	/// isTurnedRun before PoolableObject.Dispose.
	/// </summary>
	public IEnumerator DisposeDelay(float delay)
	{
		monsterTranslator.GetNavAgent().enabled = false;

		yield return new WaitForSeconds(delay);

		SetDestroyPartDead();
		
		ResetBoneRotations();

		for(int i=0; i<armorParts.Length; i++)
		{
			armorParts[i].armor.ArmorReposition();

			armorParts[i].isActive = false;
			armorParts[i].armor.HideArmor();
		}

		ObjectPoolManager.GetInstance.MonsterReturnToBox(monsterType, monsterTrans);

		isInit = false;
		isTurnedRun = false;
		poolableObj.Dispose();
	}

	#endregion

	#region Get Monster Status

	#region Target Center Type
	//원거리 공격 타겟 판단을 위한 Head 위치를 전달
	public Vector3 GetAutoTargetPosition()
	{
		// Requires a part of type Head; Array.Find returns null otherwise, and reading
		// destroyParts from null throws.
		return System.Array.Find(monsterParts, x => x.destroyParts.partsType == MonsterPartsType.Head).destroyParts.transform.position + (Vector3.up * headOffset);
	}
	#endregion

	#endregion

	#region Destroyable Part Active Control

	/// <summary>
	/// Each part gets currentHealth × hpPercentage / 100, for example 200 × 30% = 60, plus the
	/// health, max-health, fake-dead and alive callbacks. Head, arm, leg and body parts also get
	/// their own loss or explosion handlers.
	/// </summary>
	private void SetDestroyParts()
	{
		for(int i=0; i<monsterParts.Length; i++)
		{
			monsterParts[i].destroyParts.SetHP(currentHealth * (monsterParts[i].hpPercentage * 0.01f), LoseHealth, MaxHealth, FakeDead, IsLive);
			monsterParts[i].destroyParts.AddKnockbackDelegate(KnockBack);

			switch(monsterParts[i].destroyParts.partsType)
			{
				//머리 제거
				case MonsterPartsType.Head:
				monsterParts[i].destroyParts.AddLostDelegate(LostHeadArmor);
				break;

				//팔 제거
				case MonsterPartsType.Arm:
				monsterParts[i].destroyParts.AddLostDelegate(LostArm);
				break;

				//다리 제거
				case MonsterPartsType.Leg:
				monsterParts[i].destroyParts.AddLostDelegate(LostLeg);
				break;

				case MonsterPartsType.Body:
				monsterParts[i].destroyParts.AddExplosionDelegate(ExplosionHit);
				break;
			}
		}
	}

	private void SetDestroyPartDead()
	{
		for(int i=0; i<monsterParts.Length; i++)
		{
			monsterParts[i].destroyParts.SetDead();
		}
	}

	#endregion

	#region Monster Behavior Function

	/// <summary>
	/// Decides whether the idle pre-trigger phase has ended; FoundedByPlayer and PlayerInDistance
	/// end it on the first check.
	/// </summary>
	private void CheckMonsterBehaviorType()
	{
		switch (monBehaviorType)
		{
			//#1 몸에 피격 행동
			case MonsterBehaviorType.TakeDamage:
				// Compares against the level-scaled maximum, so any damage triggers it.
				if (currentHealth < MaxHealth())
				{
					isBehaviorTypeCorrect = true;
				}
				break;
    
			//#2 특정 각도 이내에 포착될 때 행동
			case MonsterBehaviorType.FindPlayer:
				Vector3 playerTargetPos = playerTrans.transform.position;
				playerTargetPos.y = transform.position.y;
				// Both points get the same sight offset and the player point is flattened to the
				// monster's height, so this is the horizontal direction to the player.
				Vector3 rayDir = ((playerTargetPos + GlobalData.UNITY_SIGHT_OFFSET) - (transform.position + GlobalData.UNITY_SIGHT_OFFSET)).normalized;

				float hitAngle = Vector3.Angle(transform.forward, rayDir);

				// FindPlayer ends the phase once the player is within behaviorEyeSightAngle of the
				// monster's forward; for example, 50° against a limit of 60° ends it.
				if (hitAngle > monsterData.behaviorEyeSightAngle)
				{
					isBehaviorTypeCorrect = false;
				}
				else
				{
					isBehaviorTypeCorrect = true;
				}
				break;

			//#3 외부권 피격시 행동
			case MonsterBehaviorType.FoundedByPlayer:
				isBehaviorTypeCorrect = true;
				break;

			//#4 특정 거리 이내에 포착될 때 행동
			case MonsterBehaviorType.PlayerInDistance:
				isBehaviorTypeCorrect = true;
				break;
		}
	}
	#endregion

	#region Ground Rayarea
	void InitGroundLayer()
	{
		groundCheckLayer = 1 << LayerMask.NameToLayer("WorldCollision");
	}

	/// <summary>
	/// The ray starts GROUND_CHECK_OFFSET above the pivot and reaches 0.05 below it. A dead monster
	/// counts as landed so the explosion state ends, but only a living one gets its agent and
	/// rotation lock back.
	/// </summary>
	void CheckGound()
    {
        groundCheckRay = new Ray(
                                monsterTrans.position + GlobalData.GROUND_CHECK_OFFSET, Vector3.down);

        if (Physics.Raycast(groundCheckRay, out groundHit, GlobalData.GROUND_CHECK_OFFSET.y + 0.05f, groundCheckLayer) || !isLive)
        {
        	isExplosionHitted = false;
            isGrounded = true;

            //죽은건 넘겨서 넘어가도록 유도하기 때문에 !isLive조건을 통해서 살아있지 않은 것을 확인
            if(isLive)
            {
                monsterTranslator.GetNavAgent().enabled = true;
                monsterTranslator.UnlockRotation(false);
            }

        }
        else
        {
        	isGrounded 	= false;
        }
    }
    #endregion

    #region Zombie Sound Params

    //사운드 컨트롤러 생성
    void AudioSetting()
    {
		// Full 3D sound with linear falloff to silence at 10 units; each enable also starts
		// another ambient-sound loop.
		isLoop = true;
		audioSource = GetComponent<AudioSource>();
		audioSource.spatialBlend = 1.0f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.maxDistance = 10.0f;
		audioSource.spread = 0.0f;

		StartCoroutine(ZombieOrdinarySound());
    }

    //몸에 남아있는 애니메이션 시퀀스 길이에 따라 좀비 소리 발생 시간을 지정하는 코루틴
    public IEnumerator ZombieOrdinarySound()
    {
    	if(ordinarySnd.Length < 1)
    	{
    		yield break;
    	}

        while (true)
        {
	        if(isLoop)
	        {
                int rnd = Random.Range(0, ordinarySnd.Length);
                if(!isFakeDeaded)
					audioSource.PlayOneShot(ordinarySnd[rnd]);

                // Waits for the clip plus 0.2 s per index; for example, index 3 with a 1.5 s clip
                // waits 2.1 s. While fake-dead the clip is skipped but the wait still happens.
                yield return new WaitForSeconds(ordinarySnd[rnd].length + rnd * 0.2f);
                
                if(!isLive) 
                { 
		            yield break; 
        		}
		    }

		    // Polls every frame while isLoop is off, and resumes ambient sound once chasing or
		    // patrolling sets it again.
		    yield return null;

        }
    }
    IEnumerator ZombieAttackSound()
    {
    	// Only guards the case where both arrays are empty; an empty bite array falls back to the
    	// attack sounds below, an empty attack array can still be indexed.
    	if(biteSnd.Length < 1 && attackSnd.Length < 1)
    	{
    		yield break;
    	}

    	// Mutes the ambient loop, then waits for the attack's colliderDelay so the sound lines up
    	// with the attack data's timing.
    	isLoop = false;
        //애니메이션의 공격 실행 관련
        yield return new WaitForSeconds(monsterAttack.currentMonAttackData.colliderDelay);

        if(!isLive)
        {
        		yield break;
        }

        int rnd;

        // Bite sounds, when there are any, are used for the higher attack variants or whenever an
        // arm or leg is missing.
        if(biteSnd.Length > 0 && (monsterAnimator.attackTypeIndex > 2 || !monsterAnimator.monAnim.GetBool("HaveArm") || !monsterAnimator.monAnim.GetBool("HaveLeg")))
        {
            rnd = Random.Range(0, biteSnd.Length);

            audioSource.PlayOneShot(biteSnd[rnd]);
        }
        else
        {
            rnd = Random.Range(0, attackSnd.Length);

            audioSource.PlayOneShot(attackSnd[rnd]);
        }

    }
    /// <summary>
    /// Needs footSnd assigned.
    /// </summary>
    public void ZombieRunSound()
    {
        //다리의 한쪽을 제거하였을 때 한쪽 다리를 이용해서 기어가는 보행 사운드
        audioSource.PlayOneShot(footSnd);
    }
    /// <summary>
    /// Needs at least one dieSnd clip, because Random.Range(0, 0) returns 0 and index 0 would then
    /// be out of range.
    /// </summary>
    void ZombieDieSound()
    {
        int rnd = Random.Range(0, dieSnd.Length);
        audioSource.PlayOneShot(dieSnd[rnd]);
    }
    /// <summary>
    /// Plays landSnd through SoundManager on this monster's AudioSource.
    /// </summary>
    void DieAnimSnd()
    {
		SoundManager.GetInstance.Play3DAudio(audioSource, landSnd);
    }
    #endregion

    #region Ragdoll Bone Rotatioin

	/// <summary>
	/// Only rotations are recorded; rootBone itself must not carry a CharacterJoint, because
	/// GetComponentsInChildren includes the root and Dictionary.Add rejects a duplicate key.
	/// </summary>
	void InitBoneRotations()
	{
		if(!rootBone)
		{
			return;
		}

		//모든 capsulCollider가 None으로 설정되어 있고 관절은 characterJoint 만을 가진다
		//이 규칙을 바탕으로 작업하여 캐릭터의 본 회전값을 캐싱한다
		rootBoneDefaultPosition = rootBone.localPosition;

		boneRotationList = new Dictionary<Transform, Quaternion>();
		boneRotationList.Add(rootBone, rootBone.localRotation);

		CharacterJoint[] allChildJoints = rootBone.GetComponentsInChildren<CharacterJoint>();

		for(int i=0; i<allChildJoints.Length; i++)
		{
			Transform joint = allChildJoints[i].transform;

			boneRotationList.Add(joint, joint.localRotation);
		}
	}

	void SetHip()
	{
		// Cached from the Animator's humanoid hip bone on every SetDefault.
		hipTrans = monsterAnimator.monAnim.GetBoneTransform(HumanBodyBones.Hips);
	}

	/// <summary>
	/// 일어날 때 자세를 전부 초기화한다
	/// </summary>
	void ResetBoneRotations()
	{
		// Restores local rotations only; the root bone's position is not reapplied here.
		if(!rootBone)
		{
			return;
		}

		foreach(KeyValuePair<Transform, Quaternion> elem in boneRotationList)
		{
			elem.Key.localRotation = elem.Value;
		}
	}

	#endregion

	#region Event Or GamePlay

	/// <summary>
	/// Wake-up delegate for parts: each of the Sleep, Caged and Wait start types has its own end
	/// handler, and other start types do nothing.
	/// </summary>
	public void OnWake()
	{
		if(monsterStartType == MonsterStartType.Sleep)
		{
			OnEndSleep();
		}
		else if(monsterStartType == MonsterStartType.Caged)
		{
			OnEndCaged();
		}
		else if(monsterStartType == MonsterStartType.Wait)
		{
			OnEndWait();
		}
	}

	void OnStartCaged()
	{
		// A caged monster stops translating and is locked in place until OnEndCaged.
		monsterAnimator.MonsterCagedStart();
		monsterTranslator.TranslateStop();
		monsterTranslator.LockMove(true);
	}

	void OnEndCaged()
	{
		monsterAnimator.MonsterCagedEnd();
		monsterTranslator.TranslateResume();
		monsterTranslator.LockMove(false);
	}

	void OnStartWait()
	{
		isWaiting = true;
	}

	void OnEndWait()
	{
		isWaiting = false;
	}

	bool FakeDead()
	{
		return isFakeDeaded;
	}

	void OnStartSleep()
	{
		isFakeDeaded = true;
	}

	void OnEndSleep()
	{
		// Unlike the other end handlers, waking from sleep runs over several frames.
		StartCoroutine(RiseUp());
	}

	/// <summary>
	/// Stops position sync and movement, plays the fake-dead-end or stand-up animation, then waits
	/// for IsStanding to turn true and back to false. It stops early if the monster dies, leaving
	/// the lock in place.
	/// </summary>
	IEnumerator RiseUp()
	{
		if(!isLive)
		{
			yield break;
		}

		isTransformSync = false;

		monsterTranslator.LockMove(true);

		//본 회전값에 의해서 몬스터가 앞으로 넘어졌는지 여부를 판단
		isFrontFalling = monsterAnimator.monAnim.GetBoneTransform(HumanBodyBones.RightUpperArm).forward.y < 0;

		// A sleeping monster uses its own wake animation; otherwise the stand-up variant follows
		// the fall direction taken from the right upper arm's forward.
		if(isFakeDeaded)
		{
			monsterAnimator.MonsterFakeDeadEnd();
		}
		else
		{
			monsterAnimator.ResetAnimation();

			monsterAnimator.MonsterStanding(isFrontFalling);
		}

		while(!monsterAnimator.IsStanding)
		{
			if(!isLive)
			{
				yield break;
			}

			yield return null;
		}

		while(monsterAnimator.IsStanding)
		{
			if(!isLive)
			{
				yield break;
			}

			yield return null;
		}

		isFakeDeaded = false;

		isTransformSync = true;
		// Resyncing the agent to the transform stops OnAnimatorMove from snapping the body to a
		// stale agent position once sync resumes.
		monsterTranslator.GetNavAgent().nextPosition = monsterTrans.position;
		monsterTranslator.LockMove(false);
	}

	/// <summary>
	/// A monster in the middle of a fall does not enter the caged pose.
	/// </summary>
	public void OnMirror()
	{
		if(!isFalling)
		{
			monsterAnimator.MonsterCagedStart();
		}
	}

	#region Offmesh link

	/// <summary>
	/// Starts only once per fall and only while the agent is on an off-mesh link.
	/// </summary>
	public void OnFalling()
	{
		if(isFallingEvent || !monsterTranslator.GetNavAgent().isOnOffMeshLink)
		{
			return;
		}

		isFalling = true;
		isFallingEvent = true;

		StartCoroutine(FallingCoroutine());
	}

	/// <summary>
	/// Moves the transform along the link while the agent speed accelerates quadratically: 0.05,
	/// then 0.0508, 0.0524, 0.0548, and so on. It then locks movement until the trip-end animation
	/// finishes.
	/// </summary>
	IEnumerator FallingCoroutine()
	{
		monsterTranslator.OnOffMeshLink();

		monsterAnimator.MonsterCagedEnd();
		monsterAnimator.ResetAnimation();
		monsterAnimator.SetAnimationType(currentMoveSpeed);
		monsterAnimator.MonsterTripped();

		monsterAnimator.monAnim.SetBool("IsTrip", true);

		float startSpeed = 0.05f;
		float addSpeed = 0.0008f;
		float addSpeedIncrease = 0.0008f;

		monsterTranslator.GetNavAgent().speed = startSpeed;
		Vector3 endPos = monsterTranslator.GetNavAgent().currentOffMeshLinkData.endPos;

		while(monsterTranslator.GetNavAgent().isOnOffMeshLink)
		{
			monsterTranslator.GetNavAgent().speed += addSpeed;
			addSpeed += addSpeedIncrease;

			monsterTrans.position = monsterTranslator.GetNavAgent().nextPosition;

			yield return null;
		}

		monsterTrans.position = monsterTranslator.GetNavAgent().nextPosition;
		isFalling = false;

		// Movement stays locked until IsTripped clears, and only then does isFallingEvent clear.
		monsterTranslator.LockMove(true);
		monsterAnimator.MonsterTrippedEnd();

		while(monsterAnimator.IsTripped)
		{
			yield return null;
		}

		monsterTranslator.LockMove(false);
		isFallingEvent = false;
	}

	#endregion

	#endregion

	/// <summary>
	/// Defining this hands root motion to the script: the transform follows the agent's
	/// nextPosition unless sync is off, a hit is playing, or an explosion is moving the rigidbody.
	/// </summary>
	void OnAnimatorMove()
	{
		if(!isTransformSync || isHitted)
		{
			return;
		}

		if(!isExplosionHitted)
			monsterTrans.position = monsterTranslator.GetNavAgent().nextPosition;
	}

	/// <summary>
	/// During a falling event, speed is set only while standing up; an explosion hit uses the
	/// Knockback speed, and everything else uses Normal.
	/// </summary>
	private void UpdateMonsterSpeed()
	{
		//move state
		if(isFallingEvent)
		{
			if(!isFalling)
			{
				if(isStanding || isStandUpDelay)
				{
					monsterTranslator.MonsterSpeed(monsterState, MonsterMoveState.Standing);
				}
			}
		}
		else if(isExplosionHitted)
		{
			monsterTranslator.MonsterSpeed(monsterState, MonsterMoveState.Knockback);
		}
		else
		{
			monsterTranslator.MonsterSpeed(monsterState, MonsterMoveState.Normal);
		}
	}

	/// <summary>
	/// 최대 체력값을 돌려받는다
	/// </summary>
	public float MaxHealth()
	{
		// The level-scaled maximum from SetLive, also passed to parts as a delegate.
		return incLevelSet.incHP;
	}

	/// <summary>
	/// 몬스터의 생사 결과값을 돌려받는다
	/// </summary>
	public bool IsLive()
	{
		return isLive;
	}

	public void TurnRagdoll(bool _isRagdoll)
	{
	}
}

/// <summary>
/// A destroyable part of the monster and its share of the monster's health in percent.
/// </summary>
[System.Serializable]
public class MonsterParts
{
	public MonsterDestroyParts destroyParts;
	/// <summary>
	/// Percent of the monster's current health given to this part at setup.
	/// </summary>
	public float hpPercentage;
}

/// <summary>
/// An armor piece; a class, because SetArmor switches isActive on the entries Array.FindAll
/// returns.
/// </summary>
[System.Serializable]
public class ArmorParts
{
	public ArmorPartsType partsType;
	/// <summary>
	/// Set by SetArmor and cleared in DisposeDelay; ActiveArmors and FreeArmors act on it.
	/// </summary>
	public bool isActive;
	public MonsterArmor armor;
}
