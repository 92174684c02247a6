/*
 * An empty MonoBehaviour that imports the Advertisements namespace and declares no members.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsRewardManager : MonoBehaviour {
}
