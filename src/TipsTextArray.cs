using UnityEngine;

/// <summary>
/// The tips shown at random on the loading screen.
/// </summary>
public class TipsTextArray : MonoBehaviour
{
    public string[] tipsText;
}
