/*
 * Holds an array of gun GameObjects in GunList and declares no behavior.
 */
using UnityEngine;

public class SetHaveGun : MonoBehaviour {

    public GameObject[] GunList;
}
