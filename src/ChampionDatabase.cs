/*
 * Keeps each champion's roles, synergies and counters in a dictionary that is loaded from a JSON
 * file on construction and rewritten whole after every save. Each name loaded or saved is also
 * appended once to the static roster, which all instances share for the life of the process.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SimpleCoach
{
    /// <summary>
    /// Stored data of one champion: its roles, the champions it has synergies with and the ones it counters.
    /// </summary>
    public class ChampionData
    {
        public List<string> Roles;
        public List<string> Synergies;
        public List<string> Counters;
    }

    /// <summary>
    /// All stored champion data, kept in champions.json in the working directory.
    /// </summary>
    public class ChampionDatabase
    {
        /// <summary>
        /// A relative path, so it resolves against the process's current directory at each read and
        /// write.
        /// </summary>
        const string FileName = "champions.json";

        /// <summary>
        /// The game's roster, offered by every champion box; names saved outside it are added.
        /// </summary>
        public static List<string> allChampionNames = new List<string>
        {
            "Aatrox", "Ahri", "Akali", "Akshan", "Alistar", "Ambessa", "Amumu", "Anivia", "Annie", "Aphelios",
            "Ashe", "Aurelion Sol", "Aurora", "Azir", "Bard", "Bel'Veth", "Blitzcrank", "Brand", "Braum",
            "Briar", "Caitlyn", "Camille", "Cassiopeia", "Cho'Gath", "Corki", "Darius", "Diana", "Dr. Mundo",
            "Draven", "Ekko", "Elise", "Evelynn", "Ezreal", "Fiddlesticks", "Fiora", "Fizz", "Galio",
            "Gangplank", "Garen", "Gnar", "Gragas", "Graves", "Gwen", "Hecarim", "Heimerdinger", "Hwei",
            "Illaoi", "Irelia", "Ivern", "Janna", "Jarvan IV", "Jax", "Jayce", "Jhin", "Jinx", "K'Sante",
            "Kai'Sa", "Kalista", "Karma", "Karthus", "Kassadin", "Katarina", "Kayle", "Kayn", "Kennen",
            "Kha'Zix", "Kindred", "Kled", "Kog'Maw", "LeBlanc", "Lee Sin", "Leona", "Lillia", "Lissandra",
            "Lucian", "Lulu", "Lux", "Malphite", "Malzahar", "Maokai", "Master Yi", "Mel", "Milio",
            "Miss Fortune", "Mordekaiser", "Morgana", "Naafiri", "Nami", "Nasus", "Nautilus", "Neeko",
            "Nidalee", "Nilah", "Nocturne", "Nunu & Willump", "Olaf", "Orianna", "Ornn", "Pantheon", "Poppy",
            "Pyke", "Qiyana", "Quinn", "Rakan", "Rammus", "Rek'Sai", "Rell", "Renata Glasc", "Renekton",
            "Rengar", "Riven", "Rumble", "Ryze", "Samira", "Sejuani", "Senna", "Seraphine", "Sett", "Shaco",
            "Shen", "Shyvana", "Singed", "Sion", "Sivir", "Skarner", "Smolder", "Sona", "Soraka", "Swain",
            "Sylas", "Syndra", "Tahm Kench", "Taliyah", "Talon", "Taric", "Teemo", "Thresh", "Tristana",
            "Trundle", "Tryndamere", "Twisted Fate", "Twitch", "Udyr", "Urgot", "Varus", "Vayne", "Veigar",
            "Vel'Koz", "Vex", "Vi", "Viego", "Viktor", "Vladimir", "Volibear", "Warwick", "Wukong", "Xayah",
            "Xerath", "Xin Zhao", "Yasuo", "Yone", "Yorick", "Yunara", "Yuumi", "Zac", "Zed", "Zeri", "Ziggs",
            "Zilean", "Zoe", "Zyra"
        };

        /// <summary>
        /// Keyed with the default case-sensitive string comparer, so "ahri" and "Ahri" are separate
        /// entries; the empty dictionary is replaced when the file exists.
        /// </summary>
        public Dictionary<string, ChampionData> Champions = new Dictionary<string, ChampionData>();

        public ChampionDatabase()
        {
            // No file yet means an empty database, as on a first start.
            if (File.Exists(FileName))
            {
                // Every saved key then joins the roster, so champions saved under new names are
                // offered again after a restart.
                Champions = JsonConvert.DeserializeObject<Dictionary<string, ChampionData>>(File.ReadAllText(FileName));
                foreach (var name in Champions.Keys)
                    AddName(name);
            }
        }

        public void AddOrUpdateChampion(string name, ChampionData data)
        {
            // The indexer overwrites an existing entry instead of throwing as Add would, so saving
            // "Ahri" twice leaves one entry holding the last data.
            Champions[name] = data;
            AddName(name);
            // The whole dictionary is written after the change, so the file matches memory once
            // the write succeeds.
            File.WriteAllText(FileName, JsonConvert.SerializeObject(Champions, Formatting.Indented));
        }

        /// <summary>
        /// Contains keeps each name once but compares case-sensitively, and new names go at the end
        /// rather than in sorted order.
        /// </summary>
        static void AddName(string name)
        {
            if (!allChampionNames.Contains(name))
                allChampionNames.Add(name);
        }
    }
}
