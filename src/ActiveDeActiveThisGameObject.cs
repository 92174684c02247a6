using UnityEngine;

/// <summary>
/// Shows or hides its own GameObject, for button events.
/// </summary>
public class ActiveDeActiveThisGameObject : MonoBehaviour
{
    public void DoActiveThisGameObject()
    {
        gameObject.SetActive(true);
    }

    public void DoDeActiveThisGameObject()
    {
        gameObject.SetActive(false);
    }
}
