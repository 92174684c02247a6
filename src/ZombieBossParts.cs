/*
 * Passes a hit on one body part to whatever method is set in damageEventDelegate, adding this
 * part's type. It does so only when the object is tagged ZombieBoss_Head or ZombieBoss.
 */
using UnityEngine;

public class ZombieBossParts : MonoBehaviour {
    public MonsterPartsType partsType;

    public delegate void DamageEventDelegate(MonsterPartsType partsType, Vector3 hitPoint);
    public DamageEventDelegate damageEventDelegate;
    #region [ Performance ]

    public void Damaged(Vector3 hitPoint) {
        // Hits on objects with any other tag are silently dropped.
        if (CompareTag("ZombieBoss_Head") || CompareTag("ZombieBoss"))   {
            // 등록된 피격 델리게이트를 호출합니다.
            if (damageEventDelegate != null) {
                damageEventDelegate(partsType, hitPoint);
            }
        }
    } // func_end : Damaged.
    #endregion

} // class_end : ZombieBossParts.
