/*
 * Both public methods post or show at once when signed in; otherwise they ask the platform to sign
 * in and act only in its success callback, so a failed sign-in drops the request. Scores go
 * through ReportScore to the board named by leaderboardID.
 */
using UnityEngine;

/// <summary>
/// The platform leaderboard through Social: signs the player in when needed, posts scores and
/// opens the leaderboard screen.
/// </summary>
public class LeaderboardManager : DontDestroySingleton<LeaderboardManager>
{
    public string leaderboardID = "score";

    public void ShowLeaderBoard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
            return;
        }

        Social.localUser.Authenticate(delegate (bool success)
        {
            if (success)
            {
                Social.ShowLeaderboardUI();
            }
        });
    }

    public void ScoreUpdate(long score)
    {
        if (Social.localUser.authenticated)
        {
            ReportScore(score);
            return;
        }

        // The callback captures score, so the value posted is the one passed in, even if sign-in
        // finishes later.
        Social.localUser.Authenticate(delegate (bool success)
        {
            if (success)
            {
                ReportScore(score);
            }
        });
    }

    void ReportScore(long score)
    {
        // The result is only logged; a failed report is not tried again.
        Social.ReportScore(score, leaderboardID, delegate (bool success)
        {
            Debug.Log("ReportScore " + score + (success ? " done" : " failed"));
        });
    }
}
