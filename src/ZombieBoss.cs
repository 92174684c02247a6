/*
 * Runs a boss fight driven by hits that its child parts report. Start hooks every ZombieBossParts
 * below this object to Damaged, so all part hits arrive here. A head hit, or the fifth hit on
 * other parts, starts Die, which uses isDead so its effects happen once. Other hits before death
 * pick a left, right or center reaction. Turn and SpiderBoss are entry points for outside callers,
 * such as the animator state behaviour.
 */
using System.Collections;
using UnityEngine;

public class ZombieBoss : MonoBehaviour {
    [Header("[ GameObject ]")]
    public GameObject spiderBoss;

    [Header("[ Count ]")]
    public int hitCount = 0;
    public float dieAnim_ThudTime;

    [Header("[ Condition ]")]
    private bool isDead;
    private bool isTurn;

    [Header("[ Component_Script ]")]
    private ZombieBossParts[] zombieBossParts;

    [Header("[ Component_Animator ]")]
    public Animator zombieBossAnim;
    public Animator chairAnim;
    public Animator maskAnim;
    public Animator sofaAnim;
    public Animator tableAnim;

    [Header("[ Component_Audio ]")]
    public AudioSource audioSource;
    public AudioClip dieAnim_ThudSnd;
    public AudioClip hitSnd;
    #region [ Unity_Message ]

    private void Start() {
        // Parts are collected only once, so parts added later get no callback.
        zombieBossParts = GetComponentsInChildren<ZombieBossParts>();

        for (int i = 0; i < zombieBossParts.Length; i++) {
            // Assigning the delegate, rather than adding to it, makes this boss the part's only
            // listener.
            zombieBossParts[i].damageEventDelegate = Damaged;
        }
    }

    #endregion

    #region [ Performance ]

    public void Damaged(MonsterPartsType partsType, Vector3 hitPoint) {
        if (partsType == MonsterPartsType.Head) {
            StartCoroutine(Die());
        }
        else {
            hitCount++;

            // Equality, not >=, works because Die runs only once; hits after the fifth, or after a
            // head kill, still count up but trigger nothing new.
            if (hitCount == 5) {
                // The guard in Die stops a second run, so a fifth hit after a head kill changes
                // nothing.
                StartCoroutine(Die());
            }
            else if (!isDead) {
                HitAction(hitPoint);
            }
        }

        // 충돌 사운드 재생.
        if (audioSource.isPlaying == false) {
            audioSource.PlayOneShot(hitSnd);
        }
    } // func_end : Damaged.

    // 마스크를 벗는 이벤트 함수.
    void OffMask() {
        maskAnim.enabled = true;
    }

    public void Turn() {
        isTurn = true;

        // 무기를 고정해서 이동을 제한.
        Singleton<WeaponManager>.GetInstance.ChangeWeapon(WeaponManager.lastWeapon);

        // 뒤돌아 앉는 애니메이션 재생.
        zombieBossAnim.SetTrigger("Turn");
        chairAnim.enabled = true;
    }

    void HitAction(Vector3 hitPoint) {
        Vector3 leftHand = zombieBossAnim.GetBoneTransform(HumanBodyBones.LeftHand).position;
        Vector3 rightHand = zombieBossAnim.GetBoneTransform(HumanBodyBones.RightHand).position;

        float distanceA = Vector3.Distance(hitPoint, leftHand);
        float distanceB = Vector3.Distance(hitPoint, rightHand);
        // This is the gap between the two hand distances. For example, 0.40 and 0.30 give 0.10,
        // which is under 0.15, so the hit counts as central.
        float center = Mathf.Abs(distanceA - distanceB);

        // 중앙 피격.
        if (center < 0.15f) {
            zombieBossAnim.SetTrigger("HitCenter");
        }
        // A 지점이 멀수록 오른쪽 피격.
        else if (distanceA > distanceB) {
            zombieBossAnim.SetTrigger("HitRight");
        }
        // B 지점이 멀수록 왼쪽 피격.
        else {
            zombieBossAnim.SetTrigger("HitLeft");
        }
    } // func_end : HitAction.

    public IEnumerator Die() {
        // Both a head hit and the fifth hit start this coroutine, so this check keeps the clear
        // and the message from repeating.
        if (isDead == true) {
            yield break;
        }

        isDead = true;
        OffMask();

        // Die 애니메이션 시작.
        zombieBossAnim.SetTrigger("Die");

        // 챕터1 클리어.
        Singleton<WaveManager>.GetInstance.Condition_ClearChairBoss();

        // The thud plays dieAnim_ThudTime seconds after the Die trigger. The key message follows 3
        // seconds later.
        yield return new WaitForSeconds(dieAnim_ThudTime);
        audioSource.PlayOneShot(dieAnim_ThudSnd);

        yield return new WaitForSeconds(3f);
        Singleton<UIManager>.GetInstance.ShowSystemMessage("Find the door key on his desk", 5f);
    }

    public void SpiderBoss() {
        StartCoroutine(SpiderBossAppear());
    }

    IEnumerator SpiderBossAppear() {
        // Activating the spider boss and enabling the sofa and table animators all happen in the
        // first frame, before the single yield.
        spiderBoss.SetActive(true);

        sofaAnim.enabled = true;
        tableAnim.enabled = true;

        yield return null;
    }
    #endregion
} // class_end : ZombieBoss.
