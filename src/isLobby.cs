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
        LobbySoundManager.stateChange((int)LobbyState.LOBBY);
    }

    void OnDisable()
    {
        isInLobby = false;
        // A window turns this view off; a scene that goes leaves it on.
        if (!gameObject.activeSelf)
            LobbySoundManager.stateChange((int)LobbyState.WINDOW);
    }

    // The view goes with its scene, shown or hidden: the lobby sounds play again outside it.
    void OnDestroy()
    {
        LobbySoundManager.stateChange((int)LobbyState.LOBBY);
    }
}
