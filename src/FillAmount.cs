using UnityEngine;

/// <summary>
/// A stat bar made of steps: Fill() fills the sprite on this object to Fillindex of maxIndex
/// steps.
/// </summary>
public class FillAmount : MonoBehaviour
{
    public int Fillindex;
    public int maxIndex = 10;

    public void Fill()
    {
        GetComponent<UISprite>().fillAmount = (float)Fillindex / maxIndex;
    }
}
