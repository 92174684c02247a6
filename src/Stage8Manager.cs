/*
 * Enables the door collider, then a coroutine checks useDoor each frame. Once it is set, the
 * coroutine plays the lock sound, waits one second and tells WaveManager to open the stage door.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stage8Manager : Singleton<Stage8Manager>
{
    public GameObject doorColliderObject;
    public bool useDoor;

    public void DoorColliderObjectActive()
    {
        doorColliderObject.SetActive(true);
        StartCoroutine(DoorOpen());
    }

    IEnumerator DoorOpen()
    {
        while(!useDoor)
        {
            yield return null;
        }

        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.DoorLock);

        yield return new WaitForSeconds(1.0f);
        Singleton<WaveManager>.GetInstance.Stage8DoorOpen();
    }
}
