// Stand-in for Google Play Games' saved games (GooglePlayGames.BasicApi.SavedGame), not rebuilt: the
// saved games live in memory by file name for the life of the process, and every callback runs at
// once. The slot picker picks a new slot when it may create one, else the slot written last. With
// one store there is no cache and no conflict, so the data source and the strategy change nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus { SavedGameSelected, UserClosedUI }
    public enum SavedGameRequestStatus { Success, BadInputError }
    public enum ConflictResolutionStrategy { UseLongestPlaytime }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
    }

    /// <summary>One saved game: its metadata and its bytes.</summary>
    public class SavedFile : ISavedGameMetadata
    {
        public string Filename { get; }
        public string Description { get; internal set; } = "";
        public TimeSpan TotalTimePlayed { get; internal set; }
        public byte[] Data { get; internal set; } = new byte[0];
        internal long written;

        internal SavedFile(string filename) => Filename = filename;
    }

    public class SavedGameMetadataUpdate
    {
        internal string description;
        internal TimeSpan? playedTime;

        public class Builder
        {
            string description;
            TimeSpan? playedTime;

            public Builder WithUpdatedDescription(string description) { this.description = description; return this; }
            public Builder WithUpdatedPlayedTime(TimeSpan playedTime) { this.playedTime = playedTime; return this; }
            public SavedGameMetadataUpdate Build() => new SavedGameMetadataUpdate { description = description, playedTime = playedTime };
        }
    }

    public class SavedGameClient
    {
        /// <summary>The saved games by file name.</summary>
        public static readonly Dictionary<string, SavedFile> Files = new Dictionary<string, SavedFile>();
        static long writes;

        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            if (showCreateSaveUI)
            {
                int n = 1;
                while (Files.ContainsKey("slot" + n)) n++;
                callback(SelectUIStatus.SavedGameSelected, new SavedFile("slot" + n));
            }
            else if (Files.Count > 0)
                callback(SelectUIStatus.SavedGameSelected, Files.Values.OrderBy(f => f.written).Last());
            else
                callback(SelectUIStatus.UserClosedUI, null);
        }

        /// <summary>Opens the named saved game, making an empty one if there is none.</summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (string.IsNullOrEmpty(filename)) { callback(SavedGameRequestStatus.BadInputError, null); return; }
            if (!Files.TryGetValue(filename, out SavedFile file)) Files[filename] = file = new SavedFile(filename);
            callback(SavedGameRequestStatus.Success, file);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!(metadata?.Filename is string name && Files.TryGetValue(name, out SavedFile file)) || updatedBinaryData == null)
            {
                callback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            file.Data = (byte[])updatedBinaryData.Clone();
            if (updateForMetadata?.description != null) file.Description = updateForMetadata.description;
            if (updateForMetadata?.playedTime != null) file.TotalTimePlayed = updateForMetadata.playedTime.Value;
            file.written = ++writes;
            callback(SavedGameRequestStatus.Success, file);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            if (!(metadata?.Filename is string name && Files.TryGetValue(name, out SavedFile file)))
                completedCallback(SavedGameRequestStatus.BadInputError, null);
            else
                completedCallback(SavedGameRequestStatus.Success, (byte[])file.Data.Clone());
        }
    }
}
