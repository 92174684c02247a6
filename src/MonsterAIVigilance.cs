using UnityEngine;
using UnityEngine.AI;

// 몬스터의 시야를 체크
public class MonsterAIVigilance : MonoBehaviour
{
    // 경계
    public Vigilance vigilance;

    public float distance;  //거리 값
    public float attackDistance;        //타겟과의 공격 거리 값
    public bool inAttackDistace;        //타겟과의 공격 거리에 있는가?
    public bool inAttackAngle;        //타겟과의 공격 앵글 있는가?

    Transform monsterTrans; //몬스터 자신의 위치
    Transform targetTrans; //타겟의 위치

    Monster monster;


    //적 레이어 마스크
    LayerMask eyeSightMask;
    //충돌 체크
    RaycastHit hit;
    Vector3 directToPlayer; //플레이어 방향
    float angleTotplayer; //정면에서 타겟의 각도

    ProgressHUD progressHUD;

    public bool isDamage = false;

    NavMeshAgent agent;

    public RotationMode rotationMode = RotationMode.Player;
 
    /// <summary>
    /// Ignores vigilanceTargetTrans; the target is the main camera, and stays null without one.
    /// </summary>
    public void SetEyeSight(Transform vigilanceTargetTrans, Monster _monster)
    {
        agent = GetComponent<NavMeshAgent>();
        monsterTrans = transform;

        if (Camera.main)
        {
            targetTrans = Camera.main.transform;
        }

        monster = _monster;

        // The ray hits only Player and WorldCollision layers, so walls block sight and other
        // objects are seen through.
        eyeSightMask = (1 << LayerMask.NameToLayer("Player")) | (1 << LayerMask.NameToLayer("WorldCollision"));

        attackDistance = _monster.attackDistance;

        progressHUD = GetComponent<ProgressHUD>();

        isDamage = false;
    }

    public Vector3 LookTargetPosition
    {
        get
        {
            if (rotationMode == RotationMode.Player)
            {
                return targetTrans.position;
            }
            else
            {
                return transform.position + agent.velocity;
            }
        }
    }

    public Vigilance CheckVigilance()
    {
        if (rotationMode == RotationMode.Player)
        {
            // Both ends shift by the global offsets so distance is measured eye to target body,
            // not pivot to pivot.
            distance = Vector3.Distance(monsterTrans.position + GlobalData.UNITY_SIGHT_OFFSET, targetTrans.position - GlobalData.UNITY_TARGET_OFFSET);
        }
        else
        {
            // In agent mode the "target" is one second ahead along the agent's current velocity.
            distance = Vector3.Distance(monsterTrans.position + GlobalData.UNITY_SIGHT_OFFSET, AgentToWorld() - GlobalData.UNITY_TARGET_OFFSET);
        }

        if (distance > monster.eysSightDistance)
        {
            vigilance = Vigilance.Out;

            inAttackDistace = false;
        }
        else
        {
            Vector3 target;
            if(rotationMode == RotationMode.Player)
            {
                target = targetTrans.position;
            }
            else
            {
                target = AgentToWorld();
            }
            directToPlayer = (target - GlobalData.UNITY_TARGET_OFFSET - (monsterTrans.position + GlobalData.UNITY_SIGHT_OFFSET)).normalized;

            angleTotplayer = Vector3.Angle(monsterTrans.forward, directToPlayer);


            // Uses the same 0.2 margin as the translator's stopping distance so the monster counts
            // as in range once it stops.
            inAttackDistace = distance < attackDistance + 0.2f;

            inAttackAngle = angleTotplayer < monster.attackAngle;

            //시야 각도에 벗어나 있는 상태로 체크
            if (angleTotplayer > monster.eysSightAngle)
            {
                vigilance = Vigilance.Out;
            }
            //시야 각도에 안에 들어와 있는 상태
            else
            {
                //시야 각도에 안에들어와 있는 상태에서 몬스터의 위치와 플레이어 위치에 방향을 ray로 쏜 체크
                if (Physics.Raycast(monsterTrans.position + GlobalData.UNITY_SIGHT_OFFSET,
                    directToPlayer,
                    out hit,
                    monster.eysSightDistance,
                    eyeSightMask))
                {
                    //체크한 타겟 태그를 Player로 맞추기 위해 체크
                    if (hit.transform.CompareTag("Player"))
                    {
                        vigilance = Vigilance.In;

                        // The health bar shows only while the player is seen, on screen, and the
                        // monster has taken damage.
                        if (progressHUD.followTarget.isPosVisible == 1 && isDamage)
                        {
                            NGUITools.SetActive(progressHUD.tempHudChild, true);
                        }
                        else
                        {
                            NGUITools.SetActive(progressHUD.tempHudChild, false);
                        }
                    }
                    else
                    {
                        // A WorldCollision hit blocks the sight: Out, and the health bar is hidden.
                        NGUITools.SetActive(progressHUD.tempHudChild, false);

                        vigilance = Vigilance.Out;
                    }

                    if (distance > monster.eysSightDistance)
                    {
                        vigilance = Vigilance.Out;
                    }
                }
                else
                {
                    vigilance = Vigilance.Out;
                }
            }
        }
        return vigilance;
    }

    private Vector3 AgentToWorld()
    {
        return transform.position + agent.velocity;
    }
}

/// <summary>
/// What the monster looks at and measures its distance to: Player is the main camera.
/// </summary>
public enum RotationMode
{
    Player = 0,
}
