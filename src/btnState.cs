/*
 * Names the button states, from Map at 0 to None at 7.
 */
using UnityEngine;

public enum btnState
{
	Map = 0,
	Unlimited,
	Collection,
	Survivor,
	Store,
	Mission,
	LeaderBoard,
	None
}
