/*
 * Connects the game to Google Play Games leaderboards through Unity's Social API. Start activates
 * the platform and signs in. The other methods report a score to, or open, either the score
 * leaderboard or the time leaderboard. All result callbacks are empty.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GooglePlay : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
        });
    }

    public void publishNewScore(int newScore)
    {
        Social.ReportScore(newScore, "LEADERBOARD_ID_SCORE", (bool success) =>
        {
        });
    }

    public void publishNewScoreTime(int newScore)
    {
        Social.ReportScore(newScore, "LEADERBOARD_ID_TIME", (bool success) =>
        {
        });
    }
    /// <summary>
    /// The cast relies on Activate in Start having made PlayGamesPlatform the active Social
    /// platform.
    /// </summary>
    public void showLevelboardRush()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_TIME");
    }
    public void showLevelboard()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_SCORE");
    }
    // Update is called once per frame
    void Update()
    {

    }
}
