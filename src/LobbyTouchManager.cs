/*
 * Turns a tap or click on a lobby button's collider into a run of that button's UIButton onClick
 * delegates. Update casts a ray from cam at the first touch or the mouse, maps the hit collider's
 * name to a btnState and starts SceneChange. SceneChange shows the label for that state and waits
 * half a second. It then copies the onClick list of the UIButton found by the matching tag into
 * its own list, executes it, hides the label and resets. choiceCount is the shared gate that
 * allows one choice at a time, while TapCheck runs alongside and switches the colliders on or off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LobbyTouchManager : MonoBehaviour
{
	public Camera cam;
	Touch touch;
	public btnState state;

	UIButton btn;
	/// <summary>
	/// Refilled from the chosen button on each choice and cleared first, so delegates never pile up
	/// across choices.
	/// </summary>
	public List<EventDelegate> onClick;
	public GameObject[] label;
	public BoxCollider[] boxCollider;

	/// <summary>
	/// Set to 1 for the whole of a SceneChange run and back to 0 at its end; Update only raycasts
	/// while it is 0.
	/// </summary>
	int choiceCount = 0;

	static Dictionary<string, int> ml;

	// Use this for initialization
	void Start()
	{
		StartCoroutine(TapCheck());
		state = btnState.None;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Touch is checked before the mouse, so on a device with touches the mouse position is
		// ignored.
		// While a choice runs, another tap does not change its state.
		if (choiceCount == 0 && (Input.touchCount > 0 || Input.GetMouseButtonDown(0)))
		{
			RaycastHit hit;
			Ray ray;

			if (Input.touchCount > 0)
				ray = cam.ScreenPointToRay(Input.GetTouch(0).position);
			else
				ray = cam.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray, out hit))
			{
				Debug.Log(hit.collider.name);
				// The hit object's name picks the state; a name not listed here leaves state
				// unchanged.
				switch (hit.collider.name)
				{
					case "MapBtn":
						state = btnState.Map;
						break;
					case "UnlimitedBtn" :
						state = btnState.Unlimited;
						break;
					case "CollectionBtn":
						state = btnState.Collection;
						break;
					case "SurvivorBtn":
						state = btnState.Survivor;
						break;
					case "StoreBtn":
						state = btnState.Store;
						break;
					case "MissionBtn":
						state = btnState.Mission;
						break;
					case "LeaderBoardBtn":
						state = btnState.LeaderBoard;
						break;
				}
				// Started while a touch is held and no choice runs; the choice sets choiceCount at
				// once, so the next frames leave it alone.
				StartCoroutine(SceneChange());
			}
		}
	}

	private IEnumerator TapCheck()
	{
		// Polls every 0.1 s for the lifetime of this component, so a change of isLobby.isInLobby
		// reaches the colliders within about a tenth of a second; Physics.Raycast ignores disabled
		// colliders, so taps then hit no button.
		while (true) {
			for (int i = 0; i < boxCollider.Length; i++)
			{
				boxCollider[i].enabled = isLobby.isInLobby;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	private IEnumerator SceneChange()
	{
		// A second start while one choice runs returns at once, leaving the running choice in
		// charge.
		if (choiceCount > 0)
			yield break;

		++choiceCount;
		Debug.Log((int)state);
		label[(int)state].SetActive(true);

		// state cannot change during this wait because Update skips taps while choiceCount is 1,
		// so the label hidden at the end is the one shown here.
		yield return new WaitForSeconds(0.5f);

		switch (state)
		{
			case btnState.Map:
				{
					// The delegates are copied from the object carrying this tag, so the button
					// must be tagged and active; FindGameObjectWithTag returns null when none is
					// found.
					onClick.Clear();
					foreach (EventDelegate temp in GameObject.FindGameObjectWithTag("MapBtn").GetComponent<UIButton>().onClick)
					{
						onClick.Add(temp);
					}
					EventDelegate.Execute(onClick);
				}
				break;
			case btnState.Unlimited:
				{
					onClick.Clear();
					foreach (EventDelegate temp in GameObject.FindGameObjectWithTag("UnlimitedBtn").GetComponent<UIButton>().onClick)
					{
						onClick.Add(temp);
					}
					EventDelegate.Execute(onClick);
				}
				break;
			case btnState.Collection:
				{
					onClick.Clear();
					foreach (EventDelegate temp in GameObject.FindGameObjectWithTag("CollectionBtn").GetComponent<UIButton>().onClick)
					{
						onClick.Add(temp);
					}
					EventDelegate.Execute(onClick);
				}
				break;
			case btnState.Survivor:
				{
					onClick.Clear();
					foreach (EventDelegate temp in GameObject.FindGameObjectWithTag("CollectionBtn").GetComponent<UIButton>().onClick)
					{
						onClick.Add(temp);
					}
					EventDelegate.Execute(onClick);

					onClick.Clear();
					foreach (EventDelegate temp in GameObject.FindGameObjectWithTag("SurvivorBtn").GetComponent<UIButton>().onClick)
					{
						onClick.Add(temp);
					}
					EventDelegate.Execute(onClick);
				}
				break;
			case btnState.Store:
				{
					onClick.Clear();
					foreach (EventDelegate temp in GameObject.FindGameObjectWithTag("StoreBtn").GetComponent<UIButton>().onClick)
					{
						onClick.Add(temp);
					}
					EventDelegate.Execute(onClick);
				}
				break;
			case btnState.Mission:
				{
					onClick.Clear();
					foreach (EventDelegate temp in GameObject.FindGameObjectWithTag("MissionBtn").GetComponent<UIButton>().onClick)
					{
						onClick.Add(temp);
					}
					EventDelegate.Execute(onClick);
				}
				break;
			case btnState.LeaderBoard:
				{
					onClick.Clear();
					// AddRange makes the same copy as the loops in the other cases.
					onClick.AddRange(GameObject.FindGameObjectWithTag("LeaderBoardBtn").GetComponent<UIButton>().onClick);
					EventDelegate.Execute(onClick);
				}
				break;
		}
		label[(int)state].SetActive(false);

		// Clearing both lets the next tap start a new choice.
		choiceCount = 0;
		state = btnState.None;
	}
}
