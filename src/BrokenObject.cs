/*
 * Breaks a box after a set number of hits: Start caches the child rigidbodies, renderers, nested
 * BrokenObject components and item colliders, and HitBrokenObject uses them once the count runs
 * out. Breaking turns off the box collider, unparents the held items and enables their colliders,
 * frees the physics parts, detaches and toggles six renderers, explodes each nested breakable
 * through PlayExplodeObject, and plays the break sound.
 */
using System.Collections.Generic;
using UnityEngine;

// 박스 깨짐
public class BrokenObject : MonoBehaviour
{
    // [ BoxPartsRigid ]
    [Header("[ BoxPartsRigid ]")]
    public GameObject[] item;
    public Rigidbody[] boxPartsRigid;
    public Renderer[] boxPartsRen;
    public BrokenObject[] brokenObject;

    // [ HitCount ]
    [Header("[ HitCount ]")]
    public int maxHitCount;
    public int hitCount;

    // [ Sound ]
    [Header("[ Sound ]")]
    private AudioSource audioSource;

    public AudioClip brokenSnd;
    public ParticleSystem brokenPartice;
    public List<Collider> itemCol = new List<Collider>();
    private int colLength;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        boxPartsRigid = GetComponentsInChildren<Rigidbody>();
        boxPartsRen = GetComponentsInChildren<Renderer>();
        // GetComponentsInChildren also returns this object's own component, first in the array,
        // which is why the explode loop starts at index 1.
        brokenObject = GetComponentsInChildren<BrokenObject>();
        for (int i = 0; i < item.Length; i++)
        {
            itemCol.AddRange(item[i].GetComponentsInChildren<Collider>());
        }
        
        // With maxHitCount 3 the third hit breaks the box; a value of 0 or less breaks it on the
        // first hit.
        hitCount = maxHitCount;
    }

    // 박스 히트
    public void HitBrokenObject()
    {
        hitCount--;
        if (hitCount <= 0)
        {
            if (GetComponent<BoxCollider>())
            {
                GetComponent<BoxCollider>().enabled = false;
            }

            if (item.Length > 0)
            {
                for (int i = 0; i < item.Length; i++)
                {
                    item[i].transform.parent = null;
                }

                for (int j = 0; j < itemCol.Count; j++)
                {
                    itemCol[j].enabled = true;
                }
            }
            
            for (int j = 0; j < boxPartsRigid.Length; j++)
            {
                boxPartsRigid[j].isKinematic = false;
                boxPartsRigid[j].constraints = RigidbodyConstraints.None;
            }
            // Assumes at least six child renderers; each of the first six is detached and its
            // enabled state flipped.
            for (int k = 0; k < 6; k++)
            {
                boxPartsRen[k].transform.parent = null;
                boxPartsRen[k].enabled = !boxPartsRen[k].enabled;
            }
            for (int j = 1; j < brokenObject.Length; j++)
            {
                brokenObject[j].PlayExplodeObject();
            }

            // 파괴 사운드
            SoundManager.GetInstance.Play3DAudio(audioSource, brokenSnd);
        }
    }

    // 박스 파괴 Exploder!!
    public void PlayExplodeObject()
    {
        Exploder.Utils.ExploderSingleton.Instance.ExplodeObject(gameObject);
    }
}
