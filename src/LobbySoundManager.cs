using UnityEngine;

// It's here to manage pausing/unpausing lobby sound behaviour
public class LobbySoundManager : MonoBehaviour
{
	public static LobbyState state;
	public AudioSource[] lobbyZombie;

	void Update()
	{
		foreach(var zombie in lobbyZombie){
			// Re-evaluated every frame, so a state change takes effect on the next Update without
			// an event.
			zombie.enabled = state == LobbyState.LOBBY;
		}
	}

	public static void stateChange(int i){
		// Any int casts without validation; values outside LobbyState simply leave sounds
		// disabled.
		state = (LobbyState)i;
		Debug.Log((LobbyState)i == LobbyState.LOBBY);
	}
}

/// <summary>
/// LOBBY is 0, the state the static field starts in, so the lobby sounds play until stateChange
/// is called.
/// </summary>
public enum LobbyState
{
	LOBBY = 0,
	// A window has replaced the lobby view (isLobby): the lobby zombies are silent.
	WINDOW = 1,
}
