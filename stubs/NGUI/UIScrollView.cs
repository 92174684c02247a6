// Stand-in for NGUI's UIScrollView: the game only turns it on and off (enabled); nothing scrolls here.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}
