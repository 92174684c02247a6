using UnityEngine;

/// <summary>
/// The monster's health bar. followTarget keeps the bar over pivotTrans and tells whether that
/// point is on screen; tempHudChild is the bar itself, shown by MonsterAIVigilance only while the
/// monster is damaged and in sight, and hidden again on spawn and death.
/// </summary>
public class ProgressHUD : MonoBehaviour
{
	//체력바가 따라다니는 머리 위 지점
	public Transform pivotTrans;
	//다리를 잃고 기어갈 때 지점이 내려가는 높이
	public float pivotDownHeight = 1f;

	public HUDFollowTarget followTarget;
	public GameObject tempHudChild;
	public UISprite progressBar;

	private Vector3 pivotDefaultPosition;

	void Awake()
	{
		pivotDefaultPosition = pivotTrans.localPosition;
		followTarget.target = pivotTrans;
	}

	/// <summary>
	/// On spawn: a full bar at the head, hidden until the monster is damaged.
	/// </summary>
	public void SetProgress()
	{
		pivotTrans.localPosition = pivotDefaultPosition;
		progressBar.fillAmount = 1f;
		NGUITools.SetActive(tempHudChild, false);
	}

	public void UpdateProgress(float current, float max)
	{
		progressBar.fillAmount = current / max;
	}

	/// <summary>
	/// A legless monster crawls, so the bar goes down with it.
	/// </summary>
	public void UpdatePivottransDown()
	{
		pivotTrans.localPosition = pivotDefaultPosition + Vector3.down * pivotDownHeight;
	}
}
