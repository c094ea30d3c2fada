// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the local user always
// authenticates, a leaderboard keeps the scores reported to its id in memory, and the leaderboard
// UI only prints.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        long value { get; }
    }

    /// <summary>
    /// Unity's ILeaderboard also has a title, a range, user and time scopes, a loading flag and
    /// SetUserFilter. Likewise, IScore above keeps only value, with no rank, user id or date.
    /// </summary>
    public interface ILeaderboard
    {
        string id { get; set; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static readonly Dictionary<string, List<long>> reported = new Dictionary<string, List<long>>();

        static Social() { Host.OnReset += reported.Clear; }

        public static LocalUser localUser { get; } = new LocalUser();

        public static ILeaderboard CreateLeaderboard() { return new Board(); }

        public static void ShowLeaderboardUI() { Console.WriteLine("Leaderboard UI shown"); }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!reported.ContainsKey(board)) reported[board] = new List<long>();
            reported[board].Add(score);
            callback(true);
        }

        public sealed class LocalUser
        {
            public void Authenticate(Action<bool> callback) { callback(true); }
        }

        sealed class Score : IScore
        {
            public long value { get; set; }
            public override string ToString() { return "score " + value; }
        }

        sealed class Board : ILeaderboard
        {
            public string id { get; set; }
            public IScore[] scores { get; private set; } = new IScore[0];
            public void LoadScores(Action<bool> callback)
            {
                List<long> list;
                scores = reported.TryGetValue(id, out list) ? list.Select(v => (IScore)new Score { value = v }).ToArray() : new IScore[0];
                callback(true);
            }
        }
    }
}
