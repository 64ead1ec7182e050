/*
 * Checks that a save survives a reload, and that saving again replaces the entry while adding the
 * new name to the roster only once. xUnit builds a new instance for each test, so the constructor
 * points the current directory at a fresh temporary folder, and Dispose restores the directory and
 * deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace SimpleCoach.Tests
{
    /// <summary>
    /// Each test runs in a new empty folder, where the database keeps its champions.json.
    /// </summary>
    public class ChampionDatabaseTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the directory
        /// before it is changed.
        /// </summary>
        readonly string previousDirectory = Environment.CurrentDirectory;
        readonly string folder = Directory.CreateTempSubdirectory("simplecoach").FullName;

        public ChampionDatabaseTests()
        {
            // This setting is process-wide, so it sends the database's relative file path into
            // this folder.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(folder, true);
        }

        static ChampionData Data(string role, string synergy, string counter)
        {
            return new ChampionData
            {
                Roles = new List<string> { role },
                Synergies = new List<string> { synergy },
                Counters = new List<string> { counter }
            };
        }

        [Fact]
        public void SavedChampionIsReadBackByANewDatabase()
        {
            var database = new ChampionDatabase();
            // A fresh folder has no file, so the database starts empty.
            Assert.Empty(database.Champions);

            database.AddOrUpdateChampion("Ahri", Data("Mid", "Amumu", "Zed"));

            // A second instance reads the file, which shows the data was written and not only kept
            // in memory.
            var loaded = new ChampionDatabase().Champions["Ahri"];
            Assert.Equal(new[] { "Mid" }, loaded.Roles);
            Assert.Equal(new[] { "Amumu" }, loaded.Synergies);
            Assert.Equal(new[] { "Zed" }, loaded.Counters);
        }

        [Fact]
        public void SavingAgainReplacesTheEntryAndANewNameJoinsTheRosterOnce()
        {
            var database = new ChampionDatabase();
            database.AddOrUpdateChampion("Neuer Champion", Data("Top", "Ahri", "Garen"));
            database.AddOrUpdateChampion("Neuer Champion", Data("Jungle", "Lux", "Darius"));

            var loaded = new ChampionDatabase().Champions;
            // A single key after two saves shows that the second save replaced the first entry.
            Assert.Single(loaded);
            Assert.Equal(new[] { "Lux" }, loaded["Neuer Champion"].Synergies);
            Assert.Single(ChampionDatabase.allChampionNames, name => name == "Neuer Champion");

            // After a restart the roster holds only the game's names until the file is read.
            ChampionDatabase.allChampionNames.Remove("Neuer Champion");
            // Only the constructor's loop over the file's keys can bring the removed name back.
            new ChampionDatabase();
            Assert.Single(ChampionDatabase.allChampionNames, name => name == "Neuer Champion");
        }
    }
}
