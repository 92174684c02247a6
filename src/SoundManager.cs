/*
 * Central audio player kept across scene loads. Callers pick a sound through an enum, and a switch
 * maps it to a clip assigned in the inspector. Music loops on BGMAudio, effects play as one-shots
 * on playerAudio so they can overlap, and SecondAudio carries rain or an intro voice line
 * alongside the music. The Play3DAudio methods instead configure a source the caller owns for
 * positional playback.
 */
using UnityEngine;

/// <summary>
/// Selects what PlaySecond loads into SecondAudio.
/// </summary>
public enum SecondBGMType
{
    Rain,
    Ment
}

/// <summary>
/// Each value picks one clip in PlayBGM; Intro and Intro2 also reset the volume to 1.
/// </summary>
public enum BGMType
{
    /// <summary>
    /// Loby BGM
    /// </summary>
    Sleep,
    /// <Title Logo Fadeout BGM>
    /// </Title Logo Fadeout BGM>
    LineTheme,
    /// <Tutorial BGM>
    /// </Tutorial BGM>
    Outsider,
    /// <summary>
    /// Stage BGM
    /// </summary>
    Intro,
    Intro2
}

/// <summary>
/// Every value except None has a case in PlayUISnd that plays one clip on playerAudio.
/// </summary>
public enum UISoundType
{
    /// <summary>
    /// No sound (TouchObject plays nothing for it)
    /// </summary>
    None,
    /// <summary>
    /// Normal Window Open
    /// </summary>
    NormalWindow,
    /// <summary>
    /// Upgrade Window Open
    /// </summary>
    UpgradeWindow,
    /// <summary>
    /// Normal Button
    /// </summary>
    NormalButton,
    /// <summary>
    /// Upgrade Button
    /// </summary>
    UpgradeButton,
    /// <summary>
    /// Medical Equip
    /// </summary>
    Medical,
    /// <summary>
    /// Normal Pick Up
    /// </summary>
    NormalPickUp,
    /// <summary>
    /// Key Pick Up
    /// </summary>
    Key,
    /// <summary>
    /// LightStick Pick Up
    /// </summary>
    LightPickUp,
    /// <summary>
    /// Box Pick Up
    /// </summary>
    BoxPickUp,
    /// <summary>
    /// Clothes Radiator Pick Up
    /// </summary>
    RadiatorPickUp,
    /// <summary>
    /// WhiteBoard Pick Up
    /// </summary>
    WhiteBoardPickUp,
    /// <summary>
    /// Drawer Pick Up
    /// </summary>
    DrawerPickUp,
    OpenBook,
    /// <summary>
    /// Door Unlock
    /// </summary>
    DoorUnLock,
    /// <summary>
    /// Door Lock
    /// </summary>
    DoorLock,
    CabinetDoor,
    ToiletDoor,
    /// <summary>
    /// Wave Waning Sound
    /// </summary>
    Wave,
    /// <summary>
    /// Result Win or Lose Sound
    /// </summary>
    Result,
    /// <summary>
    /// Chainged Weapon
    /// </summary>
    WeaponChange,
    HandCuff_Unlock,
    HeadShot,
    GetAmmo
}

/// <summary>
/// Each value matches the clip field of the same name, chosen in PlaySFX.
/// </summary>
public enum AudioNames
{
    sound_Upgrad,
    sound_Check,
    sound_FemaleNpc,
    sound_Box,
    sound_Money,
    sound_Heal,
    sound_Steampack,
    sound_BladeGee,
    sound_TapButton,
    sound_GunSelect,
}

public class SoundManager : DontDestroySingleton<SoundManager>
{
    /// <summary>
    /// Plays buttonClick as a one-shot on the shared effects source.
    /// </summary>
    public void BtnClick()
    {
        playerAudio.PlayOneShot(buttonClick);
    }
    [Header("[ AudioSource ]")]
    public AudioSource BGMAudio;
    /// <summary>
    /// Shared effects source; one-shots on it overlap rather than cutting each other off.
    /// </summary>
    public AudioSource playerAudio;
    /// <summary>
    /// Ambient or voice source played by PlaySecond alongside the music.
    /// </summary>
    public AudioSource SecondAudio;

    [Header("[ Clip_BGM ]")]
    public AudioClip mainBGM_Sleep;
    public AudioClip mainBGM_LineTheme;
    public AudioClip mainBGM_Outsider;
    public AudioClip secondBGM;
    public AudioClip introBGM;
    public AudioClip introBGM2;

    [Header("[Clip_Second]")]
    public AudioClip introMent;

    public AudioClip rain;

    [Header("[ Clip_Normal ]")]
    public AudioClip normalWindowSnd;
    public AudioClip normalButtonSnd;

    [Header("[ Clip_Upgrade ]")]
    public AudioClip upgradeWindowSnd;
    public AudioClip upgradeButtonSnd;

    [Header("[ Clip_Wave ]")]
    public AudioClip waveSnd;

    [Header("[ Clip_Result ]")]
    public AudioClip resultSnd;

    [Header("[ Clip_Medical ]")]
    public AudioClip medicalSnd;

    [Header("[ Clip_PickUp ]")]
    public AudioClip normalPickUpSnd;
    public AudioClip keyPickUpSnd;
    public AudioClip lightPickUpSnd;
    public AudioClip boxPickUpSnd;
    public AudioClip radiatorPickUpSnd;
    public AudioClip whiteBoardPickUpSnd;
    public AudioClip drawerPickUpSnd;
    public AudioClip handCuff_Unlock;

    public AudioClip openBook;

    [Header("[ Clip_Door ]")]
    public AudioClip unlockDoor;
    public AudioClip lockDoor;
    public AudioClip cabinetDoor;
    public AudioClip toiletDoor;

    [Header("[ Clip_Other ]")]
    public AudioClip weaponChangeSnd;
    public AudioClip headShotSnd;
    public AudioClip getAmmoSnd;
    public AudioClip crashSnd;
    public AudioClip buttonClick;

    [Header("[ Clip_Added ]")]
    public AudioClip sound_Upgrad;
    public AudioClip sound_Check;
    public AudioClip sound_FemaleNpc;
    public AudioClip sound_Box;
    public AudioClip sound_Money;
    public AudioClip sound_Heal;
    public AudioClip sound_Steampack;
    public AudioClip sound_BladeGee;
    public AudioClip sound_TapButton;
    public AudioClip sound_GunSelect;

    private void Start()
    {
        // Keeps this object and its audio sources alive across scene loads, so every scene uses
        // the same player.
        DontDestroyOnLoad(this.gameObject);
    }  

    /// <summary>
    /// Only Player Sound
    /// </summary>
    /// <param name="_clip">Player Sound Clip</param>
    public void PlayerAudio(AudioClip _clip)
    {
        // Plays any clip on the shared effects source, for sounds that have no enum value.
        playerAudio.PlayOneShot(_clip);
    }


    /// <summary>
    /// Each call adds a one-shot and never stops a sound that is already playing, unlike PlayBGM.
    /// </summary>
    public void PlayUISnd(UISoundType _uiSoundType)
    {
        switch (_uiSoundType)
        {
            case UISoundType.NormalWindow:
                playerAudio.PlayOneShot(normalWindowSnd);
                break;
            case UISoundType.UpgradeWindow:
                playerAudio.PlayOneShot(upgradeWindowSnd);
                break;
            case UISoundType.NormalButton:
                playerAudio.PlayOneShot(normalButtonSnd);
                break;
            case UISoundType.UpgradeButton:
                playerAudio.PlayOneShot(upgradeButtonSnd);
                break;
            case UISoundType.Medical:
                playerAudio.PlayOneShot(medicalSnd);
                break;
            case UISoundType.NormalPickUp:
                playerAudio.PlayOneShot(normalPickUpSnd);
                break;
            case UISoundType.Key:
                playerAudio.PlayOneShot(keyPickUpSnd);
                break;
            case UISoundType.LightPickUp:
                playerAudio.PlayOneShot(lightPickUpSnd);
                break;
            case UISoundType.BoxPickUp:
                playerAudio.PlayOneShot(boxPickUpSnd);
                break;
            case UISoundType.RadiatorPickUp:
                playerAudio.PlayOneShot(radiatorPickUpSnd);
                break;
            case UISoundType.WhiteBoardPickUp:
                playerAudio.PlayOneShot(whiteBoardPickUpSnd);
                break;
            case UISoundType.DrawerPickUp:
                playerAudio.PlayOneShot(drawerPickUpSnd);
                break;
            case UISoundType.OpenBook:
                playerAudio.PlayOneShot(openBook);
                break;

            case UISoundType.GetAmmo:
                playerAudio.PlayOneShot(getAmmoSnd);
                break;
            case UISoundType.DoorUnLock:
                playerAudio.PlayOneShot(unlockDoor);
                break;
            case UISoundType.DoorLock:
                playerAudio.PlayOneShot(lockDoor);
                break;
            case UISoundType.CabinetDoor:
                playerAudio.PlayOneShot(cabinetDoor);
                break;
            case UISoundType.ToiletDoor:
                playerAudio.PlayOneShot(toiletDoor);
                break;
            case UISoundType.Wave:
                playerAudio.PlayOneShot(waveSnd);
                break;
            case UISoundType.Result:
                playerAudio.PlayOneShot(resultSnd);
                break;
            case UISoundType.WeaponChange:
                playerAudio.PlayOneShot(weaponChangeSnd);
                break;
            case UISoundType.HandCuff_Unlock:
                playerAudio.PlayOneShot(handCuff_Unlock);
                break;
            case UISoundType.HeadShot:
                playerAudio.PlayOneShot(headShotSnd);
                break;
        }
    }

    /// <summary>
    /// Sets the caller's source to full 3D sound with linear falloff, silent beyond 15 units, with
    /// spread 0. It then plays one overlapping shot. A null source or clip is ignored, and the
    /// settings stay on the source afterward.
    /// </summary>
    public void Play3DAudio(AudioSource _AudioSource, AudioClip _clip)
    {
        if (_AudioSource == null || _clip == null) return;

        _AudioSource.spatialBlend = 1;
        _AudioSource.rolloffMode = AudioRolloffMode.Linear;
        _AudioSource.maxDistance = 15;
        _AudioSource.spread = 0;
        _AudioSource.PlayOneShot(_clip);
    }

    /// <summary>
    /// Uses the same setup with a 20-unit range, but the clip becomes the source's looping clip,
    /// replacing and restarting whatever the source played before.
    /// </summary>
    public void Play3DAudio_Loop(AudioSource _AudioSource, AudioClip _clip)
    {
        if (_AudioSource == null || _clip == null) return;

        _AudioSource.spatialBlend = 1;
        _AudioSource.rolloffMode = AudioRolloffMode.Linear;
        _AudioSource.maxDistance = 20;
        _AudioSource.spread = 0;
        // The clip is played as the source's own clip, since PlayOneShot ignores the loop flag.
        _AudioSource.loop = true;
        _AudioSource.clip = _clip;
        _AudioSource.Play();
    }

    /// <summary>
    /// Rain loops quietly at 0.07 volume, while the intro voice plays once at full volume. The
    /// volume is set in every case, so switching back to rain lowers it again.
    /// </summary>
    public void PlaySecond(SecondBGMType bgmType)
    {
        switch (bgmType)
        {
            case SecondBGMType.Rain:
                SecondAudio.clip = rain;
                SecondAudio.loop = true;
                SecondAudio.volume = 0.07f;
                break;

            case SecondBGMType.Ment:
                SecondAudio.clip = introMent;
                SecondAudio.loop = false;
                SecondAudio.volume = 1;
                break;
        }
        // Forces 2D playback so the sound is heard at the same level regardless of listener
        // position.
        SecondAudio.spatialBlend = 0;
        SecondAudio.Play();
    }

    /// <summary>
    /// BGM Play
    /// 
    /// </summary>
    /// <param name="bgmType"></param>
    public void PlayBGM(BGMType bgmType)
    {
        //스텝별 BGM 설정
        switch (bgmType)
        {
            case BGMType.Sleep:
                BGMAudio.clip = mainBGM_Sleep;
                break;

            case BGMType.LineTheme:
                BGMAudio.clip = mainBGM_LineTheme;
                break;

            case BGMType.Outsider:
                BGMAudio.clip = mainBGM_Outsider;
                break;

            // Only the intro tracks set the volume; other tracks keep whatever volume the source
            // already has.
            case BGMType.Intro:
                BGMAudio.clip = introBGM;
                BGMAudio.volume = 1;
                break;
            case BGMType.Intro2:
                BGMAudio.clip = introBGM2;
                BGMAudio.volume = 1;
                break;
        }
        // Play restarts the track from the beginning even when the same clip is already playing,
        // which is why SelectUIManager compares the clip first.
        BGMAudio.loop = true;
        BGMAudio.spatialBlend = 0;
        BGMAudio.Play();
    }

    /// <summary>
    /// Plays the clip named by audioNames as a one-shot on playerAudio; every enum value has a
    /// case.
    /// </summary>
    public void PlaySFX(AudioNames audioNames)
    {
        switch (audioNames)
        {
            case AudioNames.sound_Upgrad:
                playerAudio.PlayOneShot(sound_Upgrad); ;
                break;
            case AudioNames.sound_Check:
                playerAudio.PlayOneShot(sound_Check);
                break;
            case AudioNames.sound_FemaleNpc:
                playerAudio.PlayOneShot(sound_FemaleNpc);
                break;
            case AudioNames.sound_Box:
                playerAudio.PlayOneShot(sound_Box);
                break;
            case AudioNames.sound_Money:
                playerAudio.PlayOneShot(sound_Money);
                break;
            case AudioNames.sound_Heal:
                playerAudio.PlayOneShot(sound_Heal);
                break;
            case AudioNames.sound_Steampack:
                playerAudio.PlayOneShot(sound_Steampack);
                break;
            case AudioNames.sound_BladeGee:
                playerAudio.PlayOneShot(sound_BladeGee);
                break;
            case AudioNames.sound_TapButton:
                playerAudio.PlayOneShot(sound_TapButton);
                break;
            case AudioNames.sound_GunSelect:
                playerAudio.PlayOneShot(sound_GunSelect);
                break;
        }
    }
}
