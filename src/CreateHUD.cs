using System.Collections;
using UnityEngine;

/// <summary>
/// The HUD of a searchable object, weapon or item: shown while the aim is on the object, hidden
/// otherwise. InputControl starts CheckHitThisObject every frame the object is aimed at.
/// </summary>
public class CreateHUD : MonoBehaviour
{
	public GameObject hudObject;
	public bool hit;

	void Start()
	{
		UpdateHUD(false);
	}

	/// <summary>
	/// Shows the HUD; a frame later it is hidden again if the aim has moved on to another object.
	/// </summary>
	public IEnumerator CheckHitThisObject()
	{
		hit = true;
		UpdateHUD(true);

		yield return null;

		if(InputControl.tempCreateHUD != this)
		{
			hit = false;
			UpdateHUD(false);
		}
	}

	public void UpdateHUD(bool isShow)
	{
		NGUITools.SetActive(hudObject, isShow);
	}
}
