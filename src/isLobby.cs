using UnityEngine;

/// <summary>
/// Sits on the plain lobby screen: isInLobby is true while it is shown, and false while a window
/// has replaced it.
/// </summary>
public class isLobby : MonoBehaviour
{
    public static bool isInLobby;

    void OnEnable()
    {
        isInLobby = true;
    }

    void OnDisable()
    {
        isInLobby = false;
    }
}
