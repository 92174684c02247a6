using UnityEngine;

/// <summary>
/// Keeps a HUD object on its target point and tells whether that point is on the main camera's
/// screen: isPosVisible is 1 when it is, 0 when not (ProgressHUD.followTarget).
/// </summary>
public class HUDFollowTarget : MonoBehaviour
{
	public Transform target;
	public int isPosVisible;

	void LateUpdate()
	{
		transform.position = target.position;

		Vector3 screenPos = Camera.main.WorldToScreenPoint(target.position);

		if(screenPos.z > 0f && screenPos.x >= 0f && screenPos.x <= Screen.width && screenPos.y >= 0f && screenPos.y <= Screen.height)
		{
			isPosVisible = 1;
		}
		else
		{
			isPosVisible = 0;
		}
	}
}
