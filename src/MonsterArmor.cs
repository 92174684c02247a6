/*
 * Manages a detachable armor piece on a monster. It remembers its local pose under parent once,
 * and ShowArmor restores that pose and full armor. Hits reduce the armor, and when it reaches 0
 * the piece is knocked off. Losing it either swaps in a spawned detachObject copy or unparents the
 * piece and throws it with physics.
 */
using UnityEngine;

public class MonsterArmor : MonoBehaviour
{

    [Header("[ For Init ]")]
    public Transform parent;
    Vector3 initPosition;
    Quaternion initRotation;


    Rigidbody armorRigid;

    [Header("[ HitCount ]")]
    public float armorAmount = 0.0f;
    float currentArmorAmount;

    [Header("[ Check Armor ]")]
    public bool isDestroy;


    Transform armorTrans;
    GameObject armorObj;

    public GameObject detachObject;

    bool isInited = false;

    private void Awake()
    {
        InitArmor();
    }

    private void OnEnable()
    {
        InitArmor();
    }

    public void InitArmor()
    {
        if (isInited)
            return;

        armorTrans = transform;
        armorObj = gameObject;
        initPosition = armorTrans.localPosition;
        initRotation = armorTrans.localRotation;

        armorRigid = GetComponent<Rigidbody>();

        isInited = true;
    }

    public void ArmorReposition()
    {
        armorTrans = transform;
        armorTrans.parent = parent;
    }

    public void ShowArmor()
    {
        InitArmor();

        armorObj.SetActive(true);

        armorTrans.parent = parent;

        armorTrans.localPosition = initPosition;
        armorTrans.localRotation = initRotation;

        if (!armorRigid)
            armorRigid = GetComponent<Rigidbody>();

        armorRigid.useGravity = false;
        armorRigid.isKinematic = true;

        currentArmorAmount = armorAmount;
        isDestroy = false;
    }

    public void HideArmor()
    {
        InitArmor();
        armorObj.SetActive(false);
    }

    public void HitArmor(float damage, Vector3 hitPoint)
    {
        // Clamped to 0..armorAmount. With 10 armor, hits of 6 and 6 leave 4, then 0, and the
        // second hit detaches the piece. Only ShowArmor refills the amount.
        currentArmorAmount = Mathf.Clamp(currentArmorAmount - damage, 0, armorAmount);

        if(currentArmorAmount == 0)
        {
            LostArmor(hitPoint);
        }
    }

    public void LostArmor(Vector3 hitPoint)
    {
        // isDestroy makes repeated losses a no-op until ShowArmor resets it.
        if (isDestroy)
            return;

        if(detachObject != null)
        {
            GameObject _parent = null;
            _parent = Instantiate(detachObject, detachObject.transform.position, detachObject.transform.rotation);

            // The copy has no parent, so using the source's lossyScale as its local scale keeps
            // the same world size.
            _parent.transform.localScale = detachObject.transform.lossyScale;
            _parent.GetComponentInChildren<Animator>().enabled = true;


            this.gameObject.SetActive(false);

            isDestroy = true;

            return;
        }

        // A zero hitPoint is treated as none: the direction becomes zero and the impulse goes
        // straight up with 4 to 6 units of force.
        if (hitPoint == Vector3.zero)
            hitPoint = armorTrans.position;

        armorTrans.parent = null;

        Vector3 _dir = (armorTrans.position - hitPoint).normalized;

        armorRigid.useGravity = true;
        armorRigid.isKinematic = false;

        armorRigid.AddForce((Vector3.up + _dir).normalized * Random.Range(4.0f, 6.0f), ForceMode.Impulse);
        
        isDestroy = true;
    }
}
