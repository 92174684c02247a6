/*
 * Runs the stage-select camera: Start loads the additive lobby scene, ChangeView jumps the camera
 * to a random different view, and the blur switches pause the gyro while the blur is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectSceneManager : MonoBehaviour
{
    public List<Transform> views;

    public Transform cameraTransform;

    private int currentViewNumber = 0;

    public UnityStandardAssets.ImageEffects.BlurOptimized BlurOptimized;

    public LobbyGyro lobbyGyro;

    public string lobbyAddedName = "LobbyAdded";
    
    // Use this for initialization
    void Start ()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(lobbyAddedName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
        currentViewNumber = 1;

    }
	
    public void ChangeView()
    {
        // Picks one of the two views other than the current one among views 0 to 2: from view 1, 0
        // stays 0 and 1 becomes 2.
        int num = UnityEngine.Random.Range(0, 2);
	  
        if(num < currentViewNumber)
        {
            cameraTransform.position = views[num].position;
            // Rotation goes to the camera's first child while position goes to the camera itself.
            cameraTransform.GetChild(0).rotation = views[num].rotation;
            currentViewNumber = num;
        }
        else
        {
            num = num + 1;
            cameraTransform.position = views[num].position;
            cameraTransform.GetChild(0).rotation = views[num].rotation;
            currentViewNumber = num;
        }
    }
	
    public void BlurOn()
    {
        BlurOptimized.enabled = true;
        if (null != lobbyGyro)
        {
            lobbyGyro.enabled = false;
        }
    }

    public void BlurOff()
    {
        BlurOptimized.enabled = false;
        if (null != lobbyGyro)
        {
            lobbyGyro.enabled = true;
        }
    }
}
