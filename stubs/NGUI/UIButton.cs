// Stand-in for NGUI's UIButton: UICamera.Click runs its onClick list while the button is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}
