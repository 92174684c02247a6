/*
 * Drives a monster's movement through its NavMeshAgent. SetTranslator caches the agent, rigidbody,
 * Monster and target (the object named Player, else tTarget), and must run before the movement
 * methods. Callers pass the current MonsterState to three methods: MonsterMove picks a destination
 * and stopping distance, MonsterRotate turns the transform, and MonsterSpeed sets agent speed from
 * the state and move state. MonsterMove records in isMoveBack whether it chose to back away, and
 * MonsterSpeed reads that flag, so MonsterMove has to run first. TranslateStop and TranslateResume
 * toggle isStop, which makes MonsterMove and MonsterRotate return early.
 */
using UnityEngine;
using UnityEngine.AI;

public class MonsterAITranslator : MonoBehaviour
{
    public float moveSpeed;
    public float attackDistance;
    bool isStop = false;

    Transform monsterTrans;
    Transform targetTrans;
    public Monster monster;
    public Transform tTarget;
    Vector3 lookTarget;
    Quaternion lookRotation;

    NavMeshAgent navAgent;

    Rigidbody monsterRigid;

    Transform[] patrolTargets;

    int targetIndex = 0;

    bool logPathLength = true;

    SpawnRepeatMonster spawnPoint;

    /// <summary>
    /// Set by MonsterMove when it sends the monster backwards, which makes MonsterSpeed use a speed
    /// of 1. Every MonsterMove call clears it first, even when stopped.
    /// </summary>
    bool isMoveBack = false;

    /// <summary>
    /// True while the target is within 6 units, so the direction arrow is requested only once per
    /// approach.
    /// </summary>
    public bool isInDist = false;

    public void SetTranslator(Monster _monster, float currentMoveSpeed, SpawnRepeatMonster _spawnPoint)
    {
        navAgent = GetComponent<NavMeshAgent>();
        monsterRigid = GetComponent<Rigidbody>();
        spawnPoint = _spawnPoint;
        monsterTrans = transform;
        moveSpeed = currentMoveSpeed;
        monster = _monster;

        if(spawnPoint != null)
        {
            monsterTrans.rotation = spawnPoint.transform.rotation;
        }
     
        // The agent plans and steers but does not write its position to the transform;
        // ResetNavMesh copies the agent's nextPosition back.
        navAgent.updatePosition = false;

        isInDist = false;

        attackDistance = monster.attackDistance;

        GameObject _playerObj = GameObject.Find("Player");

        if (_playerObj != null)
        {
            targetTrans = _playerObj.transform;
        }
        else
        {
            targetTrans = tTarget;
        }
        

    }

    public void ChangeMoveSpeed(float currentSpeed)
    {
        moveSpeed = currentSpeed;
    }

    public float GetPathLength(NavMeshPath path)
    {
        float lng = 0.0f;

        if ((path.status != NavMeshPathStatus.PathInvalid))
        {
            // Sums the straight segments between consecutive corners; an invalid path, or one with
            // fewer than two corners, gives 0.
            for (int i = 1; i < path.corners.Length; i++)
            {
                lng += Vector3.Distance(path.corners[i - 1], path.corners[i]);
            }
        }

        return lng;
    }

    public void SetPatrolTargets(Transform[] patrolTrans)
    {
        patrolTargets = patrolTrans;
        targetIndex = 0;
    }

    public void MonsterRotate(MonsterState monsterState)
    {
        if (isStop)
            return;



        // lookTarget is a direction: in CHASE toward the target, in PATROL toward the player
        // manager.
        if (monsterState == MonsterState.CHASE)
        {
            if (targetTrans != null)
            {
                lookTarget = (targetTrans.position - monsterTrans.position).normalized;
            }
        }
        else if (monsterState == MonsterState.PATROL && IsHavePatrolPositions)
        {
            lookTarget = (Singleton<PlayerManager>.GetInstance.transform.position - monsterTrans.position).normalized;
        }

        // Rotates only when the direction is non-zero and more than 10 degrees off forward; Lerp
        // by deltaTime times rotationSpeed eases the turn instead of snapping.
        if (lookTarget.sqrMagnitude > 0.0001f && Vector3.Angle(monsterTrans.forward, lookTarget) > 10.0f)
        {
            lookRotation = Quaternion.LookRotation(lookTarget);
            monsterTrans.rotation = Quaternion.Lerp(monsterTrans.rotation, lookRotation, Time.deltaTime * monster.rotationSpeed);
        }
    }

    public void MonsterNonTarget()
    {
        if (navAgent.isActiveAndEnabled)
            navAgent.destination = monsterTrans.position;
    }

    public void MonsterMoveTarget(Vector3 moveTarget)
    {
      
        if (navAgent.isActiveAndEnabled)
            navAgent.destination = moveTarget;
    }

    public void MonsterMove(MonsterState monsterState)
    {
        isMoveBack = false;

        if (isStop)
            return;

        if(navAgent.isActiveAndEnabled)
        {
            if (monsterState == MonsterState.CHASE || monsterState == MonsterState.ATTACK)
            {
                Vector3 dest = monsterTrans.position;

                if (targetTrans != null)
                {
                    // The target is flattened to the monster's height so distance and destination
                    // ignore vertical offset.
                    Vector3 adjustedToTargetPos = new Vector3(targetTrans.position.x, monsterTrans.position.y, targetTrans.position.z);

                    float adjustedDist = Vector3.Distance(monsterTrans.position, adjustedToTargetPos);

                    // Example with attackDistance 2, so the stopping distance is 1.8: at 1.5 units
                    // the monster retreats to a point 2 units behind itself; at 1.9 units dest
                    // stays its own position, so it holds; at 2 or more it walks to the flattened
                    // target and stops 2 units short.
                    if (adjustedDist < monster.attackDistance)
                    {
                        float sDist = attackDistance - 0.2f;
                        navAgent.stoppingDistance = sDist;

                        if (adjustedDist < sDist)
                        {
                            dest = monsterTrans.position - monsterTrans.forward * monster.attackDistance;
                            isMoveBack = true;
                        }
                    }
                    else
                    {
                        navAgent.stoppingDistance = attackDistance;
                        dest = adjustedToTargetPos;
                    }
                    Debug.Log(dest);
                    navAgent.destination = dest;
                    navAgent.angularSpeed = monster.rotationSpeed;

                    // Within 6 units DecisionDirectionArrow is called once per entry; moving
                    // beyond 6 clears isInDist so the next approach calls it again.
                    if(adjustedDist < 6.0f)
                    {
                        if (isInDist)
                            return;

                        isInDist = true;
                        Singleton<PlayerManager>.GetInstance.DecisionDirectionArrow(transform);
                    }
                    else
                    {
                        isInDist = false;
                    }
                }
            }
            else if(monsterState == MonsterState.PATROL && IsHavePatrolPositions == false)
            {
                return;
            }
        }
    }

    /// <summary>
    /// True only when a patrol array was given and it holds entries.
    /// </summary>
    public bool IsHavePatrolPositions
    {
        get
        {
            return patrolTargets != null && patrolTargets.Length > 0;
        }
    }

    public void MonsterSpeed(MonsterState monsterState, MonsterMoveState moveState)
    {
        switch (moveState)
        {
            case MonsterMoveState.Normal:
                if(isMoveBack)
                {
                    navAgent.speed = 1.0f;
                }
                else if (monsterState == MonsterState.CHASE)
                {                                      
                    // For an object with this clone name, chasing writes 5 into moveSpeed, so that
                    // value stays for later patrol until ChangeMoveSpeed or SetTranslator replaces
                    // it.
                    if(name == "Zombie_Tiny_Red_Explosion(Clone)")
                    {
                        moveSpeed = 5.0f;
                    }

                    navAgent.speed = moveSpeed;
                }
                else if (monsterState == MonsterState.PATROL)
                {
                    navAgent.speed = moveSpeed;
                }

                else if (monsterState == MonsterState.ATTACK)
                {
                    navAgent.speed = 0.0f;
                }
                break;

            case MonsterMoveState.Falling:
                navAgent.speed = monster.fallSpeed;
                break;

            case MonsterMoveState.Standing:
                navAgent.speed = monster.standSpeed;
                break;

            case MonsterMoveState.Knockback:
                navAgent.speed = monster.moveSpeed * 4.0f;
                break;
        }
    }

    public Vector3 LookTarget
    {
        get
        {
            return targetTrans.position;
        }
    }

    public void ResetNavMesh()
    {
        // With updatePosition off the transform can lag the agent; while the agent is disabled the
        // transform is moved to nextPosition, then the agent is re-enabled there.
        navAgent.enabled = false;
        monsterTrans.position = navAgent.nextPosition;
        navAgent.enabled = true;
    }

    public void TranslateStop_Attack()
    {
        if(navAgent.enabled)
            navAgent.Stop();
    }

    public void TranslateStop()
    {
        isStop = true;
    }

    public void TranslateResume()
    {
        isStop = false;
    }

    public void UnlockRotation(bool unlock)
    {
        // True: the agent stops steering rotation and the rigidbody freezes only rotation, leaving
        // position free. False: the agent rotates again and the rigidbody freezes both position
        // and rotation.
        if(unlock)
        {
            navAgent.updateRotation = false;
            monsterRigid.constraints = RigidbodyConstraints.FreezeRotation;
        }
        else
        {
            navAgent.updateRotation = true;
            monsterRigid.constraints = RigidbodyConstraints.FreezeAll;
        }
    }

    public void OnOffMeshLink()
    {
        navAgent.autoTraverseOffMeshLink = true;
    }

    public void LockMove(bool isLock)
    {
        // Fetches the agent itself so this works even before SetTranslator; disabling the agent
        // also halts its movement.
        if (!navAgent)
            navAgent = GetComponent<NavMeshAgent>();

        navAgent.updateRotation = !isLock;
        navAgent.enabled = !isLock;
    }

    public NavMeshAgent GetNavAgent()
    {
        if(navAgent == null)
        {
            navAgent = GetComponent<NavMeshAgent>();
        }

        return navAgent;
    }

}
