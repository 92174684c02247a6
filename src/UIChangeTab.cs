using UnityEngine;

/// <summary>
/// A tab group: ChangeTab(n) shows tab n and hides the others. nowTab is the tab shown last.
/// </summary>
public class UIChangeTab : MonoBehaviour
{
    public static int nowTab;

    public GameObject[] tabs;

    public void ChangeTab(int tabIndex)
    {
        nowTab = tabIndex;
        for (int i = 0; i < tabs.Length; i++)
        {
            NGUITools.SetActive(tabs[i], i == tabIndex);
        }
    }
}
