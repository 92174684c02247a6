/*
 * Declares a Unity component class that has no members.
 */
using UnityEngine;

public class BuyItem : MonoBehaviour {
}
