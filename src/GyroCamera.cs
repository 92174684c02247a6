using UnityEngine;
using System.Collections;

/// <summary>
/// Turns the player's view (the main camera) from the gyro: the view is the heading, a yaw that
/// starts at 0 and that WaveRotate turns, followed by Input.gyro.attitude, taken as the device's
/// look rotation. With gyro use off and touch use on in the settings, the touch pad's look angles
/// take the attitude's place; with both off the view is left as it is.
/// </summary>
public class GyroCamera : MonoBehaviour
{
	// In the ending the gyro may only look 60 degrees to either side of the heading.
	public bool isEndingAngleLimit;
	public TouchPadController touchPad;

	float headingYaw;

	void Start()
	{
		Input.gyro.enabled = true;
	}

	void Update()
	{
		if (!SaveLoadDataManager.GetUseGyro() && !SaveLoadDataManager.GetUseTouch())
			return;

		// The pad's MoveX turns the view right and its MoveY up.
		Quaternion look = SaveLoadDataManager.GetUseGyro() ? Input.gyro.attitude : Quaternion.Euler(-touchPad.MoveY, touchPad.MoveX, 0f);
		if (isEndingAngleLimit)
		{
			Vector3 angles = look.eulerAngles;
			angles.y = Mathf.Clamp(Mathf.DeltaAngle(0f, angles.y), -60f, 60f);
			look = Quaternion.Euler(angles);
		}

		Camera.main.transform.rotation = Quaternion.Euler(0f, headingYaw, 0f) * look;
	}

	/// <summary>
	/// Turns the heading to eulerAngles.y, moving the given share of the rest each frame, the long
	/// way round if needed so that it turns to the given side.
	/// </summary>
	public IEnumerator WaveRotate(Vector3 eulerAngles, float speed, TurnSide turnSide)
	{
		float target = eulerAngles.y;
		if (turnSide == TurnSide.Left)
			while (target > headingYaw) target -= 360f;
		else
			while (target < headingYaw) target += 360f;

		while (Mathf.Abs(target - headingYaw) > 0.5f)
		{
			headingYaw = Mathf.Lerp(headingYaw, target, speed);
			yield return null;
		}
		headingYaw = target;
	}
}
