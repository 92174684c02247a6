using UnityEngine;

/// <summary>
/// The crosshair. isAutoTargetting chooses how InputControl places the aim ray, and fixRatio2
/// turns the crosshair's UI offset into screen pixels.
/// </summary>
public class AimControl : MonoBehaviour
{
	public bool isAutoTargetting;

	public static Vector2 fixRatio2 = Vector2.one;
}
