// Stand-in for the Google Play Games plugin and its service: PlayGamesPlatform, the client
// interface, the editor's DummyClient and the device's AndroidClient. No server is reached: the
// Android client signs in a local player and keeps the best score of each leaderboard in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        IPlayGamesClient client;

        PlayGamesPlatform(IPlayGamesClient client)
        {
            this.client = client;
        }

        public static void Activate()
        {
            Social.Active = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback) { client.Authenticate(callback); }

        public void ReportScore(long score, string board, Action<bool> callback) { client.SubmitScore(board, score, callback); }

        public void ShowLeaderboardUI(string leaderboardId) { client.ShowLeaderboardUI(leaderboardId); }
    }
}

namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);

        void SubmitScore(string leaderboardId, long score, Action<bool> callback);

        void ShowLeaderboardUI(string leaderboardId);
    }

    // The editor's client: it signs nobody in and records nothing.
    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback) { callback(false); }

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback) { callback(false); }

        public void ShowLeaderboardUI(string leaderboardId) { }
    }
}

namespace GooglePlayGames.Android
{
    public class AndroidClient : IPlayGamesClient
    {
        bool signedIn;
        Dictionary<string, long> best = new Dictionary<string, long>();

        public void Authenticate(Action<bool> callback)
        {
            // In this stub sign-in always succeeds without any account or server, unlike the real
            // client, where it can fail.
            signedIn = true;
            Console.Error.WriteLine("Play Games: local player signed in");
            callback(true);
        }

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            if (!signedIn)
            {
                callback(false);
                return;
            }
            Console.Error.WriteLine("Play Games: " + leaderboardId + " reported " + score);
            long old;
            if (!best.TryGetValue(leaderboardId, out old) || old < score) best[leaderboardId] = score;
            callback(true);
        }

        /// <summary>
        /// In this stub this writes one console line with the best score held in memory, zero if
        /// none, unlike the real client, which opens a leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardId)
        {
            long score;
            best.TryGetValue(leaderboardId, out score);
            Console.WriteLine("Leaderboard " + leaderboardId + ": best " + score);
        }
    }
}
