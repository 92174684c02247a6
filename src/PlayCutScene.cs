using UnityEngine;

/// <summary>
/// The cut-scene player of the game scene. isPlayMovie is true while a movie plays; Escape is
/// ignored then (InputControl).
/// </summary>
public class PlayCutScene : MonoBehaviour
{
	public bool isPlayMovie;
}
