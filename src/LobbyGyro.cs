using UnityEngine;

/// <summary>
/// Turns the lobby view with the device. SelectSceneManager disables it while a window is open.
/// </summary>
public class LobbyGyro : MonoBehaviour
{
    void Start()
    {
        Input.gyro.enabled = true;
    }

    void Update()
    {
        // The device attitude is right-handed; flipping z and w gives Unity's left-handed rotation.
        Quaternion attitude = Input.gyro.attitude;
        transform.localRotation = new Quaternion(attitude.x, attitude.y, -attitude.z, -attitude.w);
    }
}
