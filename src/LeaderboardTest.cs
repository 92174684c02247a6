/*
 * Wires its UIButton so that each click submits a fixed score of 1000 to the leaderboard.
 */
using UnityEngine;

public class LeaderboardTest : MonoBehaviour
{
    void Start()
    {
        EventDelegate.Add(GetComponent<UIButton>().onClick, delegate ()
        {
            long score = 1000;

            DontDestroySingleton<LeaderboardManager>.GetInstance.ScoreUpdate(score);
        });
    }

    void Update()
    {
    }
}
