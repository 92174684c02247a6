/*
 * Blows up a car once it has taken maxHitCount hits: HitExplosionObject sends blast values to
 * every enemy part within radius, plays the particles and sound, pushes the car's own rigidbody
 * and then turns its collider off.
 */
using UnityEngine;

// 자동차 폭발
public class ExplosionObject : MonoBehaviour
{
    private Rigidbody explosionRigid;
    public float damage;
    public float power;
    public float upward;
    public float radius;

    // [ HitCount ]
    [Header("[ HitCount ]")]
    public int maxHitCount;
    public int hitCount;

    // [ Sound ]
    [Header("[ Sound ]")]
    private AudioSource audioSource;

    public AudioClip explosionSnd;
    public ParticleSystem explosionPartice;
    private LayerMask explosionLayer;

    private void Start()
    {
        explosionRigid = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
        // Layer mask with only the Enemy bit set; a layer index of 9 gives 1 << 9 = 512.
        explosionLayer = 1 << LayerMask.NameToLayer("Enemy");
        hitCount = maxHitCount;
    }

    public void HitExplosionObject()
    {
        hitCount--;
        if (hitCount <= 0)
        {
            // Only colliders on the Enemy layer are returned, and only those carrying
            // MonsterDestroyParts receive the blast values.
            Collider[] cols = Physics.OverlapSphere(transform.position, radius, explosionLayer);
            for (int i = 0; i < cols.Length; i++)
            {
                MonsterDestroyParts part = cols[i].GetComponent<MonsterDestroyParts>();
                if (part)
                {
                    part.ExplosionHit(transform.position, damage, power, radius, upward);
                }
            }

            if (explosionPartice)
            {
                explosionPartice.Play();
            }

            // Uses the same power, radius and upward values that were sent to the enemy parts.
            explosionRigid.AddExplosionForce(power, transform.position, radius, upward, ForceMode.Force);
            SoundManager.GetInstance.Play3DAudio(audioSource, explosionSnd);
            Dispose();
        }
    }

    // The blast happens once: the car takes no more hits.
    private void Dispose()
    {
        GetComponent<Collider>().enabled = false;
    }
}
