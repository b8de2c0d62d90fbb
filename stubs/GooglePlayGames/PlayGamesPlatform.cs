// Stand-in for Google Play Games' platform and its configuration (GooglePlayGames,
// GooglePlayGames.BasicApi), not rebuilt: sign-in succeeds at once as Social's local player, the
// leaderboard and achievement screens only log that they were shown, and SavedGame is the in-memory
// saved-games client when the configuration enables saved games.
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration(false);
        readonly SavedGameClient savedGame = new SavedGameClient();

        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance.configuration = configuration;

        /// <summary>Makes Play Games the platform that Social.Active holds.</summary>
        public static void Activate() => Social.Active = Instance;

        public SavedGameClient SavedGame => configuration.SavedGames ? savedGame
            : throw new InvalidOperationException("Saved games are not enabled in the Play Games configuration.");

        public void Authenticate(Action<bool> callback) => Social.localUser.Authenticate(callback);
        public void ShowLeaderboardUI() => Debug.Log("Play Games: leaderboard UI shown");
        public void ShowAchievementsUI() => Debug.Log("Play Games: achievements UI shown");
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork }

    public class PlayGamesClientConfiguration
    {
        internal readonly bool SavedGames;

        internal PlayGamesClientConfiguration(bool savedGames) => SavedGames = savedGames;

        public class Builder
        {
            bool savedGames;

            public Builder EnableSavedGames() { savedGames = true; return this; }
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration(savedGames);
        }
    }
}
