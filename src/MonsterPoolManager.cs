/*
 * Builds an object pool for each enabled monster entry at startup and parents every instance under
 * that entry's pool base. It can later dispose all active monsters, or move a returned one back
 * under its base, and it disposes the pools on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SuperUI;

public class MonsterPoolManager : DontDestroySingleton<MonsterPoolManager> {

    public List<MonsterPool> monsterPoolList;
    public Dictionary<MONSTERTYPE, ObjectPool<PoolableObject>> monsterBoxPool = new Dictionary<MONSTERTYPE, ObjectPool<PoolableObject>>(); //1. 몬스터 종류 넣어 두는곳

    bool monsterCreateEnd = false;

    void Start() {

        for (int i = 0; i < monsterPoolList.Count; i++) {
            if (monsterPoolList[i].isUse) {
                // The lambda captures the loop variable i itself, not a copy, so it reads i's
                // value when it runs, and lines below may reassign i.
                monsterBoxPool.Add(monsterPoolList[i].monsterType, new ObjectPool<PoolableObject>(monsterPoolList[i].objectCount, (index) => { //2. 몬스터 박스 안에 몬스터를 멤버 오브젝트로 생성

                    if (i + 1 >= monsterPoolList.Count) monsterCreateEnd = true;

                    if (monsterCreateEnd) i = index - 1;


                    GameObject bulletToUse = Instantiate(monsterPoolList[i].monsterPrefab);
                    bulletToUse.gameObject.transform.parent = monsterPoolList[i].poolBase;

                    var item = bulletToUse.GetComponent<PoolableObject>();
                    // The factory looks up this pool by type, so the pool must already be in the
                    // dictionary.
                    item.Create(monsterBoxPool[monsterPoolList[i].monsterType]);

                    return item;
                }));
                // Allocate follows Add because the factory reads this pool back from the
                // dictionary.
                monsterBoxPool[monsterPoolList[i].monsterType].Allocate();
            }
        }
    }

    public IEnumerator CallAllMonsters() {
        for (int i = 0; i < monsterPoolList.Count; i++) {
            if (monsterPoolList[i].isUse) { //1. 사용중이면
                PoolableObject[] monsterArray = monsterPoolList[i].poolBase.GetComponentsInChildren<PoolableObject>();

                for (int b = 0; b < monsterArray.Length; b++) {
                    // Inactive children are skipped.
                    if (monsterArray[b].gameObject.activeSelf) monsterArray[b].Dispose();
                }
            }
        }
        System.GC.Collect(); // GC 가비지컬렉션 강제 실행
        yield return null;
    }

    public void ReturnToBox(MONSTERTYPE _monsterType, PoolableObject bulletCol, Transform obj) { //1. 몬스터 박스로 리턴
        // The enum is cast to a list index, so list order must match MONSTERTYPE values; a value
        // of 2 uses the third entry.
        obj.parent = monsterPoolList[(int)_monsterType].poolBase;
        obj.position = Vector3.zero;
    }
    
    void OnDestroy()
    {
        foreach (var item in monsterBoxPool)
        {
            item.Value.Dispose();
        }
    }

}
