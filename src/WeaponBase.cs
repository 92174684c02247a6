/*
 * Runs one equipped weapon. Far weapons spend a magazine backed by a reserve; close weapons spend
 * durability. Both send hits through SelectTarget, which damages whatever the collider's tag
 * names. Each enable or Init_NonEnable clears isReady and runs ReadyDelay, so nothing fires,
 * swings or reloads until endDelay plus readyDelay have passed. Shot, CloseShot and Reload all use
 * the isShot, isReload, isEnd and isReady flags as gates: Update clears isShot after the fire-rate
 * cooldown, and EndWeapon holds isEnd during the put-away animation. ReloadCal computes
 * reloadBullet, which Start and Reload then apply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iRobi;

[System.Serializable]
public class WeaponBase : MonoBehaviour
{
    public WeaponType weaponType;
    public WeaponRangeType weaponRangeType;
    public Animator anim;

    [Header("[ Gun_Effect - Muzzle ]")]
    public Renderer muzzleRen;
    public Light muzzleLight;

    [Header("[ Audio ]")]
    public AudioSource audioSource;
    public AudioClip readySnd;
    public AudioClip shotSnd;
    public AudioClip reloadSnd;
    public AudioClip NeedReload;

    [Header("[ Gun_Bullet Management ]")]
    protected BulletControl bulletControl;
    /// <summary>
    /// Hard upper bound on the magazine count, applied in Shot after the clamp to the buffed
    /// magazine size.
    /// </summary>
    private const int maxBullet = 250;
    /// <summary>
    /// Magazine plus reserve; Shot rebuilds it as currentMagazineBullet + remainMagazineBullet
    /// after each round.
    /// </summary>
    public int currentTotalBullet;
    public int currentMagazineBullet;
    public int remainMagazineBullet;
    public int startBullet;
    /// <summary>
    /// Base magazine size, re-read from save data on enable. The effective capacity everywhere is
    /// (int)(magazineBullet * bufMagazine), e.g. 30 * 1.5 = 45.
    /// </summary>
    public int magazineBullet;

    [Header("[ CloseWeapon_Bullet Management ]")]
    public int durability;
    /// <summary>
    /// Loaded from save data in Start and written back after every shot; if it is zero or less
    /// after a ray shot, Shot calls RemoveGun.
    /// </summary>
    public float gundurability;

    [Header("[ Weapon timer ]")]
    public float readyDelay;
    public float shotDelay;
    public float reloadDelay;
    public float endDelay;
    /// <summary>
    /// Real-time seconds since the current shot, advanced in Update only while isShot is set.
    /// </summary>
    private float timer;

    [Header("[ Weapon Condition ]")]
    public bool isReady;
    public bool isShot;
    public bool isReload;
    public bool isEnd;
    /// <summary>
    /// Rounds the next reload moves from reserve to magazine; written by ReloadCal and read right
    /// after it has run.
    /// </summary>
    protected int reloadBullet;

    /// <summary>
    /// Resets the weapon each time it becomes active. It looks up the Animator only if none is
    /// assigned, always takes the AudioSource from this object, rebinds the animator to its default
    /// state and restarts the ready sequence.
    /// </summary>
    public virtual void OnEnable()
    {
        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }

        audioSource = GetComponent<AudioSource>();

        isReady = false;
        isReload = false;
        anim.Rebind();
        StartCoroutine(ReadyDelay());

        // Only Far weapons (the guns InputControl fires with Shot) show the magazine/reserve pair
        // and the reload controls; close weapons show durability with a zero second value.
        if (weaponRangeType == WeaponRangeType.Far)
        {
            // The magazine size is re-read on every enable, so capacity checks use the current
            // saved value.
            magazineBullet = SaveLoadDataManager.MagazineBullet(weaponType);
            UIManager.GetInstance.BulletLabelUpdate(currentMagazineBullet, remainMagazineBullet, weaponRangeType);
            
            NGUITools.SetActive(UIManager.GetInstance.reloadLabel.gameObject, false);
            NGUITools.SetActive(UIManager.GetInstance.replaceBulletWindowButton, false);
            NGUITools.SetActive(UIManager.GetInstance.ShotBtn, true);
        }
        else
        {
            UIManager.GetInstance.BulletLabelUpdate(durability, 0, weaponRangeType);
        }
    }
    
    /// <summary>
    /// Same reset as OnEnable for a weapon that is not being re-enabled. It does not look up anim
    /// or audioSource, so both must already be set.
    /// </summary>
    public virtual void Init_NonEnable()
    {
        isReady = false;
        isReload = false;
        anim.Rebind();
        StartCoroutine(ReadyDelay());

        if (weaponRangeType == WeaponRangeType.Far)
        {
            magazineBullet = SaveLoadDataManager.MagazineBullet(weaponType);
            UIManager.GetInstance.BulletLabelUpdate(currentMagazineBullet, remainMagazineBullet, weaponRangeType);
            
            NGUITools.SetActive(UIManager.GetInstance.reloadLabel.gameObject, false);
            NGUITools.SetActive(UIManager.GetInstance.replaceBulletWindowButton, false);
            NGUITools.SetActive(UIManager.GetInstance.ShotBtn, true);
        }
        else
        {
            UIManager.GetInstance.BulletLabelUpdate(durability, 0, weaponRangeType);
        }
    }
    
    /// <summary>
    /// Waits endDelay under the "End" label, plays the ready sound, then waits readyDelay under
    /// "Ready". Only after that does it set isReady and show "Idle", so every isReady gate stays
    /// closed for endDelay + readyDelay seconds.
    /// </summary>
    IEnumerator ReadyDelay()
    {
        UIManager.GetInstance.UpdateChainSawLabel("End");
        yield return new WaitForSeconds(endDelay);
        DontDestroySingleton<SoundManager>.GetInstance.Play3DAudio(audioSource, readySnd);
        UIManager.GetInstance.UpdateChainSawLabel("Ready");
        yield return new WaitForSeconds(readyDelay);
        isReady = true;
        UIManager.GetInstance.UpdateChainSawLabel("Idle");
        // The no-ammo notice is shown only when magazine plus reserve is below one.
        UIManager.GetInstance.ShowNoAmmo(currentTotalBullet < 1);
    }

    protected virtual void Start()
    {
        // Starting ammo comes from save data unless the weapon's setting marks isLimitressBullet;
        // in that case the inspector's startBullet stands.
        if (!SaveLoadDataManager.WeaponSetting(weaponType).isLimitressBullet)
        {
            startBullet = SaveLoadDataManager.GetWeaponData(weaponType).Bullets;
        }
        
        gundurability = SaveLoadDataManager.GetWeaponData(weaponType).Gun_durability;

        
        currentTotalBullet = startBullet;
        // The reserve starts as everything not already in the magazine.
        remainMagazineBullet = currentTotalBullet - currentMagazineBullet;
        // StartCoroutine runs ReloadCal synchronously up to its first yield, so reloadBullet is
        // already set when the next line reads it. Example with a live player: startBullet 90,
        // magazine 0 and capacity 30 give reloadBullet 30, leaving a magazine of 30 and a reserve
        // of 60.
        StartCoroutine(ReloadCal());
        currentMagazineBullet += reloadBullet;
        remainMagazineBullet -= reloadBullet;
        // Keeps the reserve within 0..startBullet.
        remainMagazineBullet = Mathf.Clamp(remainMagazineBullet, 0, startBullet);
        
        // Fire and reload delays come from the stat table at the weapon's current upgrade level.
        shotDelay = SaveLoadDataManager.WeaponStat(weaponType, SaveLoadDataManager.GetWeaponData(weaponType).UpgradeIndex).rateofFire;
        reloadDelay = SaveLoadDataManager.WeaponStat(weaponType, SaveLoadDataManager.GetWeaponData(weaponType).UpgradeIndex).rateofReload;
        Debug.Log("message");
        // A close weapon shows its durability, as in OnEnable.
        UIManager.GetInstance.BulletLabelUpdate(weaponRangeType == WeaponRangeType.Far ? currentMagazineBullet : durability, remainMagazineBullet, weaponRangeType);
    }
    
    /// <summary>
    /// Adds whole magazines of the saved magazine size to both the total and the reserve; size 30
    /// with magazineIndex 2 adds 60 to each. The magazine itself changes only at the next reload.
    /// </summary>
    public void AddBullet(int magazineIndex)
    {
        currentTotalBullet += (SaveLoadDataManager.MagazineBullet(weaponType) * magazineIndex);
        remainMagazineBullet += (SaveLoadDataManager.MagazineBullet(weaponType) * magazineIndex);
    }

    /// <summary>
    /// Shot cooldown runs on unscaled time, so Time.timeScale does not stretch it. The limit is
    /// shotDelay times the fire-rate buff, e.g. 0.2 * 0.5 = 0.1 real seconds; after that isShot
    /// clears and Shot accepts input again.
    /// </summary>
    public virtual void Update()
    {
        if(isShot)
        {
            timer += Time.unscaledDeltaTime;

            if (timer > shotDelay * BuffMamager.GetInstance.bufROF)
            {
                isShot = false;
                timer = 0;
            }
        }
    }

    /// <summary>
    /// Fires one round from a far weapon. It refuses while a shot cools down, a reload or put-away
    /// runs, the weapon is not ready, the player is dead, or no ammo remains; in the last case it
    /// also shows the no-ammo notice.
    /// </summary>
    public virtual void Shot(RaycastHit hit, bool isRay)
    {
        if (isShot || isReload || isEnd || currentTotalBullet < 1 || isReady == false || PlayerManager.GetInstance.isLive == false)
        {
            if (currentTotalBullet < 1)
            {
                UIManager.GetInstance.ShowNoAmmo(true);
            }

            return;
        }
        else
        {
            // An empty magazine with ammo still in reserve turns this press into a reload instead
            // of a shot.
            if(currentMagazineBullet < 1)
            {
                StartCoroutine(Reload());
                return;
            }
        }
        isShot = true;
        GameManager.AddShotCount();
       
        StartCoroutine(MuzzleFire());
        currentMagazineBullet --;

        // Shots from every weapon except the pistol are tallied in that weapon's UseBullet counter
        // in ResetItemManager.
        if(weaponType != WeaponType.Pistol)
        DontDestroySingleton<ResetItemManager>.GetInstance.item_WeaponData.Find(x => x.weaponType == weaponType).UseBullet++;

        anim.SetTrigger("Shot");
        // Animation speed is divided by GameTimeScale, so a scale of 0.5 plays the shot animation
        // at speed 2.
        anim.speed = 1f / GameManager.GameTimeScale;

        // Clamps the magazine to the buffed capacity and to maxBullet, then rebuilds the total
        // from magazine plus reserve so the counts agree.
        currentMagazineBullet = Mathf.Clamp(currentMagazineBullet, 0, (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine));
        currentMagazineBullet = Mathf.Clamp(currentMagazineBullet, 0, maxBullet);
        currentTotalBullet = currentMagazineBullet + remainMagazineBullet;

        // Ammo and gun durability are written to save data after every shot.
        SaveLoadDataManager.GetWeaponData(weaponType).Bullets = currentTotalBullet;
        SaveLoadDataManager.GetWeaponData(weaponType).Gun_durability = gundurability;
        DontDestroySingleton<SoundManager>.GetInstance.Play3DAudio(audioSource, shotSnd);
        UIManager.GetInstance.BulletLabelUpdate(currentMagazineBullet, remainMagazineBullet, weaponRangeType);

        // Shotgun pellets are resolved in Shotgun.Shot, so the single ray is not applied for it.
        if (isRay == false || (WeaponManager.GetCurrentWeaponType() == WeaponType.Shotgun) )
        { 
            return;
        }
        //Shot ray
        SelectTarget(hit);

        // Gun durability is checked only on this path; non-ray and shotgun shots return before
        // reaching it.
        if (gundurability <= 0)
        {
            RemoveGun();
            return;
        }
    }
    
    //close shot
    public virtual IEnumerator CloseShot(RaycastHit hit, bool isRay)
    {
        if (isShot || isEnd || durability < 1 || isReady == false || PlayerManager.GetInstance.isLive == false)
        {
            yield break;
        }
        isShot = true;
        
        GameManager.AddShotCount();
        durability--;
        DontDestroySingleton<ResetItemManager>.GetInstance.item_WeaponData.Find(x => x.weaponType == weaponType).UseBullet++;
        anim.speed = 1f / GameManager.GameTimeScale;

        DontDestroySingleton<SoundManager>.GetInstance.Play3DAudio(audioSource, shotSnd);
        UIManager.GetInstance.BulletLabelUpdate(durability, 0, weaponRangeType);

        if(isRay == false || Vector3.Distance(Camera.main.transform.position, hit.transform.position) > 3)
        {
            yield break;
        }

        SelectTarget(hit);
    }

    /// <summary>
    /// Applies a hit according to the collider's tag; a null collider or an unlisted tag does
    /// nothing. Most damage is WeaponManager.bulletDamage plus the damage buff. Every enemy tag
    /// counts a hit, while BrokenObject and ExplosionObject do not.
    /// </summary>
    protected void SelectTarget(RaycastHit hit)
    {
        if (hit.collider == null)
        {
            return;
        }

        switch (hit.collider.tag)
        {
            case "MonsterHead":
            case "Enemy":
            case "MonsterParts":
                // Monster colliders without MonsterDestroyParts are handled as ZombieWoman, found
                // either on the collider itself or on the object its FindTargetObject points to.
                MonsterDestroyParts mstP = hit.collider.GetComponent<MonsterDestroyParts>();

                if(mstP == null)
                {
                    if(hit.collider.GetComponent<ZombieWoman>() != null)
                    {
                        hit.collider.GetComponent<ZombieWoman>().Damaged(WeaponManager.GetInstance.bulletDamage + BuffMamager.GetInstance.bufDamage);
                    }

                    else
                    {
                        hit.collider.GetComponent<FindTargetObject>().targetObject.GetComponent<ZombieWoman>().Damaged(WeaponManager.GetInstance.bulletDamage + BuffMamager.GetInstance.bufDamage);
                    }
                }
                else
                {
                    mstP.Damaged(WeaponManager.GetInstance.bulletDamage + BuffMamager.GetInstance.bufDamage, WeaponManager.GetInstance.bulletPower, hit.point);

                    // A part that still has HP gets the hit particle; a part at zero or below gets
                    // the destroy particle.
                    if(mstP.partsHP > 0)
                    {
                        ParticleManager.GetInstance.PlayBloodHitParticle(hit.point, transform.rotation);
                    }
                    else
                    {
                        ParticleManager.GetInstance.PlayBloodDestroyParticle(hit.point, Quaternion.identity);
                    }
                }
                // Blood decals are painted at most twice per part, tracked by decalCount.
                if(mstP != null && mstP.decalCount < 2)
                {
                    iRobi.UVPaint.DecalColor(ParticleManager.GetInstance.bloodColor);
			        iRobi.UVPaint.AngleInDegrees(UnityEngine.Random.Range(0, 360));
			        iRobi.UVPaint.Create(hit.collider.transform.root.gameObject, hit.point, UnityEngine.Camera.main.transform.rotation, ParticleManager.GetInstance.GetRandomBloodDecal(), iRobi.UVPaint.DecalSize(ParticleManager.GetInstance.BloodDecalSize));
			        mstP.decalCount++;
                }
                GameManager.AddHitCount();
                break;
            case "MonsterArmor":
                hit.collider.GetComponent<MonsterArmor>().HitArmor(WeaponManager.GetInstance.bulletDamage + BuffMamager.GetInstance.bufDamage, hit.point);
                GameManager.AddHitCount();
                break;
            case "BossBoneCollider":
                // Bone colliders take a fixed 1 damage regardless of weapon or buffs; the decal
                // goes on the mesh object named by the root's MeshLink.
                hit.collider.GetComponent<BoneCollider>().Damaged(1);
                ParticleManager.GetInstance.PlayBloodHitParticle(hit.point, Quaternion.identity);
                iRobi.UVPaint.DecalColor(ParticleManager.GetInstance.bloodColor);
			    iRobi.UVPaint.AngleInDegrees(UnityEngine.Random.Range(0, 360));
			    iRobi.UVPaint.Create(hit.collider.transform.root.gameObject.GetComponent<MeshLink>().meshObject, hit.point, UnityEngine.Camera.main.transform.rotation, ParticleManager.GetInstance.GetRandomBloodDecal(), iRobi.UVPaint.DecalSize(ParticleManager.GetInstance.BloodDecalSize));
                GameManager.AddHitCount();
                break;
            case "BossParts":
                hit.collider.GetComponent<BossParts>().Damaged(WeaponManager.GetInstance.bulletDamage + BuffMamager.GetInstance.bufDamage);
                ParticleManager.GetInstance.PlayBloodHitParticle(hit.point, Quaternion.identity);
                iRobi.UVPaint.DecalColor(ParticleManager.GetInstance.bloodColor);
			    iRobi.UVPaint.AngleInDegrees(UnityEngine.Random.Range(0, 360));
			    iRobi.UVPaint.Create(hit.collider.transform.root.gameObject.GetComponent<MeshLink>().meshObject, hit.point, UnityEngine.Camera.main.transform.rotation, ParticleManager.GetInstance.GetRandomBloodDecal(), iRobi.UVPaint.DecalSize(ParticleManager.GetInstance.BloodDecalSize));
                GameManager.AddHitCount();
                break;
            case "ZombieBoss":
                // ZombieBoss parts receive only the hit point; ZombieBossParts decides the damage
                // amount.
                hit.collider.GetComponent<ZombieBossParts>().Damaged(hit.point);
                ParticleManager.GetInstance.PlayBloodHitParticle(hit.point, Quaternion.identity);
                iRobi.UVPaint.DecalColor(ParticleManager.GetInstance.bloodColor);
			    iRobi.UVPaint.AngleInDegrees(UnityEngine.Random.Range(0, 360));
			    iRobi.UVPaint.Create(hit.collider.transform.root.gameObject, hit.point, UnityEngine.Camera.main.transform.rotation, ParticleManager.GetInstance.GetRandomBloodDecal(), iRobi.UVPaint.DecalSize(ParticleManager.GetInstance.BloodDecalSize));
                GameManager.AddHitCount();
                break;
            case "ZombieBoss_Head":
                hit.collider.GetComponent<ZombieBossParts>().Damaged(hit.point);
                ParticleManager.GetInstance.PlayBloodHitParticle(hit.point, Quaternion.identity);
                iRobi.UVPaint.DecalColor(ParticleManager.GetInstance.bloodColor);
			    iRobi.UVPaint.AngleInDegrees(UnityEngine.Random.Range(0, 360));
			    iRobi.UVPaint.Create(hit.collider.transform.root.gameObject, hit.point, UnityEngine.Camera.main.transform.rotation, ParticleManager.GetInstance.GetRandomBloodDecal(), iRobi.UVPaint.DecalSize(ParticleManager.GetInstance.BloodDecalSize));
                GameManager.AddHitCount();
                break;
            case "BrokenObject":
                hit.collider.GetComponent<BrokenObject>().HitBrokenObject();
                break;
            case "ExplosionObject":
                hit.collider.GetComponent<ExplosionObject>().HitExplosionObject();
                break;
        }
    }

    /// <summary>
    /// Refills the magazine from the reserve. It does nothing while already reloading, when not
    /// ready, during put-away, with an empty reserve, with a magazine at buffed capacity, or when
    /// the player is dead.
    /// </summary>
    public IEnumerator Reload()
    {
        if (isReload || isReady == false || isEnd || remainMagazineBullet < 1 || currentMagazineBullet == (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine) || PlayerManager.GetInstance.isLive == false)
        {
            yield break;
        }
        isReload = true;
        // Game data is saved before the refill is applied.
        Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
        
        NGUITools.SetActive(UIManager.GetInstance.reloadLabel.gameObject, true);
        UIManager.GetInstance.reloadLabel.text = ("Reloading");
        anim.SetTrigger("Reload");
        anim.speed = 2f / GameManager.GameTimeScale;

        if (reloadSnd != null)
        {
            DontDestroySingleton<SoundManager>.GetInstance.Play3DAudio(audioSource, reloadSnd);
        }

        // ReloadCal sets reloadBullet first. Shotgun types then also wait for
        // Shotgun.ShotgunReload on this object before the timed delay starts.
        yield return StartCoroutine(ReloadCal());
		switch (WeaponManager.currentWeapon)
		{
            case WeaponType.Shotgun :
			case WeaponType.ShortShotgun:
            case WeaponType.LongShotgun:
                yield return StartCoroutine(gameObject.GetComponent<Shotgun>().ShotgunReload());
				break;
		}
        

        // Reload time is reloadDelay times the reload-rate buff, in scaled seconds.
        yield return new WaitForSeconds(reloadDelay * BuffMamager.GetInstance.bufROR);

        // If the weapon was deactivated during the wait, only the flag is cleared and the counts
        // stay unchanged.
        if(gameObject.activeSelf == false)
        {
            isReload = false;
            yield break;
        }

        currentMagazineBullet += reloadBullet;
        remainMagazineBullet -= reloadBullet;
        UIManager.GetInstance.BulletLabelUpdate(currentMagazineBullet, remainMagazineBullet, weaponRangeType);
        NGUITools.SetActive(UIManager.GetInstance.reloadLabel.gameObject, false);
        isReload = false;
    }

    /// <summary>
    /// Base version only waits one frame.
    /// </summary>
    protected virtual IEnumerator ShotgunReload()
    {
        yield return null;
    }

    /// <summary>
    /// Sets reloadBullet to the rounds that fit into the buffed magazine, limited by the reserve.
    /// With capacity 30: total 20, magazine 5, reserve 15 gives min(25, 15) = 15; magazine 0 with
    /// reserve 12 gives 12; total 40, magazine 5 gives 25.
    /// </summary>
    public IEnumerator ReloadCal()
    {
        reloadBullet = 0;
        if (remainMagazineBullet < 1)
        {
            yield break;
        }
        if (currentTotalBullet < (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine))
        {
            if (currentMagazineBullet > 0)
            {
                if( (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine) - currentMagazineBullet > remainMagazineBullet)
                {
                    reloadBullet = remainMagazineBullet;
                }
                else
                {
                    reloadBullet = (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine) - currentMagazineBullet;
                }
            }
            else
            {
                if (remainMagazineBullet < (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine))
                {
                    reloadBullet = remainMagazineBullet;
                }
                else
                {
                    reloadBullet = (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine);
                }
            }
        }
        else if (currentMagazineBullet > 0)
       {
            reloadBullet = (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine) - currentMagazineBullet;
       }
       else
       {
            reloadBullet = (int)(magazineBullet * BuffMamager.GetInstance.bufMagazine);
       }

        // Counts are moved here only when the player is neither live nor over; otherwise the
        // caller applies reloadBullet.
        if (!PlayerManager.GetInstance.isOver && !PlayerManager.GetInstance.isLive)
        {
            currentMagazineBullet += reloadBullet;
            remainMagazineBullet -= reloadBullet;
            remainMagazineBullet = Mathf.Clamp(remainMagazineBullet, 0, int.MaxValue);
        }
        UIManager.GetInstance.BulletLabelUpdate(currentMagazineBullet, remainMagazineBullet, weaponRangeType);

        yield return null;
    }

    /// <summary>
    /// Shows the muzzle flash for 0.05 / GameTimeScale seconds, turning the flash renderer by a
    /// random 0 to 180 degrees around its forward axis each time. Either the renderer or the light
    /// may be unassigned.
    /// </summary>
    IEnumerator MuzzleFire()
    {
        if (muzzleRen)
        {
            float randomRot = UnityEngine.Random.Range(0f, 180f);
            muzzleRen.transform.Rotate(Vector3.forward, randomRot);
            muzzleRen.enabled = true;
        }
        if (muzzleLight)
        {
            muzzleLight.enabled = true;
        }
        yield return new WaitForSeconds(0.05f / GameManager.GameTimeScale);
        if (muzzleRen)
        {
            muzzleRen.enabled = false;

        }
        if (muzzleLight)
        {
            muzzleLight.enabled = false;

        }
    }

    /// <summary>
    /// Plays the put-away animation and holds isEnd for endDelay seconds. During that time Shot,
    /// CloseShot and Reload refuse, and WeaponSwipeChange ignores clicks.
    /// </summary>
    public IEnumerator EndWeapon()
    {
        isEnd = true;
        anim.SetTrigger("End");
        yield return new WaitForSeconds(endDelay);
        isEnd = false;
    }

    /// <summary>
    /// Once firing stops, only the chainsaw reacts, by running its After coroutine, and only when
    /// the weapon is ready.
    /// </summary>
    public void AfterStopShot()
    {
        if (isReady == false) { return; }
        switch (weaponType)
        {
            case WeaponType.ChainSaw:
                StartCoroutine(GetComponent<ChainSaw>().After());
                break;
        }
    }

    /// <summary>
    /// Shows or hides every Renderer on this weapon and its children.
    /// </summary>
    public virtual void MeshRendererActive(bool isOn)
    {
        Renderer[] child = GetComponentsInChildren<Renderer>();

        for (int i = 0; i < child.Length; i++)
        {
            child[i].enabled = isOn;
        }
    }
    
    /// <summary>
    /// Drops the current weapon: picks the next owned weapon in the saved list, marks the current
    /// one as not owned, lowers changeWeaponCount, switches to the chosen weapon and saves.
    /// </summary>
    public void RemoveGun()
    {
        WeaponType currentWeaponType = WeaponManager.currentWeapon;
        int nextWeapontype = 0;
        List<WeaponData> proHaveWeapons = SaveLoadDataManager.HaveWeapons();
        int index = proHaveWeapons.FindIndex(delegate (WeaponData x)
        {
            return x.weapon == currentWeaponType;
        });
        
        // If the current weapon is last, e.g. index 2 in a list of 3 (4 > 3), selection falls back
        // to weapon type 0 rather than the list's first entry.
        if(index + 2 > proHaveWeapons.Count)
		{
            nextWeapontype = ((int)0);
        }
        else
		{
			nextWeapontype = ((int)proHaveWeapons[index + 1].weapon);
        }
        
        SaveLoadDataManager.GetWeaponData(WeaponManager.GetCurrentWeaponType()).IsHave = false;
        WeaponManager.GetInstance.changeWeaponCount--;
        UIManager.GetInstance.SelectWeapon((WeaponType)nextWeapontype);
        SaveLoadDataManager.GetInstance.SaveGameData();
    }
}
