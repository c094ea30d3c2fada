/*
 * Authenticates the local user on Start and, on success, creates a leaderboard with a fixed id,
 * loads its scores and logs each one. ShowUI opens the platform's leaderboard UI and reloads
 * scores once that leaderboard exists. PostScore reports to the same id, but only after
 * authentication has created the leaderboard.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Leaderboard : MonoBehaviour
{
    /// <summary>
    /// Stays null until authentication succeeds; ShowUI and PostScore test it to know whether
    /// DoLeaderboard has run.
    /// </summary>
    private ILeaderboard m_Leaderboard;

    void Awake ()
    {

    }

    // Use this for initialization
    void Start ()
    {
        Social.localUser.Authenticate (ProcessAuthentication);

    }

    void ProcessAuthentication (bool success)
    {
        if (success) {
            Debug.Log ("Authenticated, checking scores...");
            DoLeaderboard ();
        } else
            Debug.Log ("Failed to authenticate");
    }

    void DoLeaderboard ()
    {
        m_Leaderboard = Social.CreateLeaderboard ();
        m_Leaderboard.id = "Leaderboard01";
        m_Leaderboard.LoadScores (result => DidLoadLeaderboard (result));
    }

    void DidLoadLeaderboard (bool result)
    {
        Debug.Log ("Received " + m_Leaderboard.scores.Length + " scores");

        foreach (IScore score in m_Leaderboard.scores)
            Debug.Log (score);
    }

    public void ShowUI ()
    {
        Social.ShowLeaderboardUI ();
        if (m_Leaderboard != null)
            m_Leaderboard.LoadScores (result => DidLoadLeaderboard (result));
    }

    public void PostScore (int score)
    {
        // Until authentication has made the leaderboard there is nothing to report to.
        if (m_Leaderboard == null) {
            Debug.Log ("Failed to report score");
            return;
        }
        Debug.Log ("Reporting score " + score + " on leaderboard " + m_Leaderboard.id);
        Social.ReportScore (score, m_Leaderboard.id, success =>
            {
                Debug.Log (success ? "Reported score successfully" : "Failed to report score");
            });
    }
}
