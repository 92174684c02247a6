/*
 * Plays the ending sequence as two concurrent coroutines. StartEnding fades the screen out, places
 * the player at the ending spot, turns the gyro camera and fades back in. It then waits until
 * isOpenDoor becomes true before opening the right door and handing control to
 * WaveManager.EndEnding. PlayerMove, which StartEnding starts, eases the player toward the same
 * spot for up to three seconds, then waits on the same flag before triggering both doors.
 */
using UnityEngine;
using System.Collections;

public class EndingManager : Singleton<EndingManager>
{
    public bool isEnding = false;
    public bool isOpenDoor = false;

    private bool isMoving = false;
    private float movingDuration = 3f;
    public GameObject endingBackground;
    public GameObject endingDoorCollider;
    public Transform playerParentPos;
    public Transform playerEndingPos;
    public Animator playerParentAnim;
    public Animator endingDoorAnim_Left;
    public Animator endingDoorAnim_Right;

    private GyroCamera gyroCamera;

	void Start () 
    {
        gyroCamera = Singleton<PlayerManager>.GetInstance.GetComponent<GyroCamera>();
	}

    public IEnumerator StartEnding()
    {
        playerParentAnim.enabled = false;
        endingBackground.SetActive(true);
        // The walk to the ending spot, which opens the left door with the right one.
        StartCoroutine(PlayerMove());

        gyroCamera.isEndingAngleLimit = true;
        yield return StartCoroutine(Singleton<UIManager>.GetInstance.ScreenFadeOut());
        // Snaps to the ending spot's x and z but keeps the player's height, which is the same
        // target PlayerMove eases toward.
        playerParentPos.localPosition = new Vector3(playerEndingPos.localPosition.x, playerParentPos.localPosition.y, playerEndingPos.localPosition.z);
        StartCoroutine(gyroCamera.WaveRotate(new Vector3(0f, 113f, 0f), 0.1f, TurnSide.Left));
        yield return new WaitForSeconds(0.5f);
        yield return StartCoroutine(Singleton<UIManager>.GetInstance.ScreenFadeIn());

        Singleton<UIManager>.GetInstance.ShowSystemMessage("Open the door.", 3f);
        playerParentAnim.enabled = true;
        playerParentAnim.SetTrigger("Ending");
        endingDoorCollider.SetActive(true);
        // Polls once per frame; isOpenDoor is public and is not set in this class, so it has to be
        // set from outside.
        while (!isOpenDoor)
        {
            yield return null;
        }
        endingDoorAnim_Right.SetTrigger("EndingDoor_Right");
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.DoorUnLock);
        yield return new WaitForSeconds(2f);
        Singleton<UIManager>.GetInstance.ShowSystemMessage("You escaped.", 3f);
        yield return new WaitForSeconds(2f);
        isEnding = false;
        Singleton<WaveManager>.GetInstance.EndEnding();
    }

    private IEnumerator PlayerMove()
    {
        isMoving = true;
        playerParentAnim.enabled = false;
        float startTime = Time.time;
        
        while (isMoving && movingDuration > Time.time - startTime)
        {
            // The blend factor is elapsed time over 30 s, so it grows from 0 to 0.1 over the three
            // seconds; at 1.5 s, each frame covers 5% of the remaining distance.
            playerParentPos.localPosition = Vector3.Lerp(playerParentPos.localPosition, new Vector3(playerEndingPos.localPosition.x, playerParentPos.localPosition.y, playerEndingPos.localPosition.z), (Time.time - startTime) / (movingDuration * 10));
            yield return null;
        }
        isMoving = false;

        endingDoorCollider.SetActive(true);
        while(!isOpenDoor)
        {
            yield return null;
        }
        playerParentAnim.enabled = true;
        playerParentAnim.SetTrigger("Ending");
        endingDoorAnim_Left.SetTrigger("EndingDoor_Left");
        endingDoorAnim_Right.SetTrigger("EndingDoor_Right");
        yield return new WaitForSeconds(3f);

        isEnding = false;
    }
}
