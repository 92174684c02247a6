/*
 * Wires its UIButton's click to show the leaderboard through the LeaderboardManager singleton.
 */
using UnityEngine;

public class LeaderboardOpen : MonoBehaviour
{
    void Start()
    {
        EventDelegate.Add(GetComponent<UIButton>().onClick, delegate ()
        {
            DontDestroySingleton<LeaderboardManager>.GetInstance.ShowLeaderBoard();
        });
    }
}
