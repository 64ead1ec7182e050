/*
 * Collects teammate and enemy champion names from combo boxes, scores other champions by how their
 * stored synergy and counter lists relate to those names, and shows the ranking as labels in
 * ResultStack. It also loads and saves a champion's roles, synergies and counters through the
 * ChampionDatabase instance. Mates and Enemies are shared state: the key-up handlers add to them
 * while the user types, the suggest button rebuilds them from every input box, and
 * RefreshSugestions reads both to build its result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SimpleCoach
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        ChampionDatabase database;
        public MainWindow()
        {
            InitializeComponent();
            database = new ChampionDatabase();
        }
        /// <summary>
        /// Filled either by auto-completion in the key-up handlers or by GenerateSuggestions_Click;
        /// a name is added once on key-up, but the button adds it again if two boxes hold the same
        /// text.
        /// </summary>
        List<string> Mates = new List<string>();
        List<string> Enemies = new List<string>();

        private void ChampionInput_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox).ItemsSource = ChampionDatabase.allChampionNames;
        }

        /// <summary>
        /// Filters the static name list case-insensitively by substring, so typing "ah" keeps every
        /// name containing "ah" in any case. When exactly one name remains, the box text is
        /// completed to it, the name is added to Mates once, and suggestions are recomputed at
        /// once.
        /// </summary>
        private void ChampionInputMateKeyUp(object sender, KeyEventArgs e)
        {
            var cbb = sender as ComboBox;
            var typedText = cbb.Text.ToLower();
            var filtered = ChampionDatabase.allChampionNames.Where(name => name.ToLower().Contains(typedText)).ToList();
            cbb.ItemsSource = filtered;
            cbb.IsDropDownOpen = true;
            if (filtered.Count == 1)
            {
                cbb.Text = filtered[0];
                if (!Mates.Contains(filtered[0]))
                    Mates.Add(filtered[0]);
                RefreshSugestions();
            }
        }

        /// <summary>
        /// Same filtering and completion as the teammate handler, but a unique match goes into
        /// Enemies.
        /// </summary>
        private void ChampionInputEnemyKeyUp(object sender, KeyEventArgs e)
        {
            var cbb = sender as ComboBox;
            var typedText = cbb.Text.ToLower();
            var filtered = ChampionDatabase.allChampionNames.Where(name => name.ToLower().Contains(typedText)).ToList();
            cbb.ItemsSource = filtered;
            cbb.IsDropDownOpen = true;
            if (filtered.Count == 1)
            {
                cbb.Text = filtered[0];
                if (!Enemies.Contains(filtered[0]))
                    Enemies.Add(filtered[0]);
                RefreshSugestions();
            }
        }

        /// <summary>
        /// Clears both lists and rebuilds them from the four teammate and five enemy boxes; text of
        /// zero or one character counts as empty and is skipped.
        /// </summary>
        private void GenerateSuggestions_Click(object sender, RoutedEventArgs e)
        {

            Mates.Clear();
            Enemies.Clear();

            if (ChampionInputMate1.Text.Length > 1)
            {
                Mates.Add(ChampionInputMate1.Text);
            }
            if (ChampionInputMate2.Text.Length > 1)
            {
                Mates.Add(ChampionInputMate2.Text);
            }
            if (ChampionInputMate3.Text.Length > 1)
            {
                Mates.Add(ChampionInputMate3.Text);
            }
            if (ChampionInputMate4.Text.Length > 1)
            {
                Mates.Add(ChampionInputMate4.Text);
            }


            if (ChampionInputEnemy1.Text.Length > 1)
            {
                Enemies.Add(ChampionInputEnemy1.Text);
            }
            if (ChampionInputEnemy2.Text.Length > 1)
            {
                Enemies.Add(ChampionInputEnemy2.Text);
            }
            if (ChampionInputEnemy3.Text.Length > 1)
            {
                Enemies.Add(ChampionInputEnemy3.Text);
            }
            if (ChampionInputEnemy4.Text.Length > 1)
            {
                Enemies.Add(ChampionInputEnemy4.Text);
            }
            if (ChampionInputEnemy5.Text.Length > 1)
            {
                Enemies.Add(ChampionInputEnemy5.Text);
            }

            RefreshSugestions();

        }

        List<Sugestion> sugestions = new List<Sugestion>();

        private void RefreshSugestions()
        { 
            sugestions = new List<Sugestion>();
            // The first child of ResultStack is kept and only the labels after it are removed, so
            // earlier results never pile up.
            if (ResultStack.Children.Count > 1)
                ResultStack.Children.RemoveRange(1, ResultStack.Children.Count-1);

            foreach(var mate in Mates)
            {
                // First pass: every champion whose own synergy list names this teammate gains one
                // point and a reason.
                foreach(var key in database.Champions.Where(champ => champ.Value.Synergies.Contains(mate)).Select(c => c.Key)) 
                {
                    var alreadyIn = sugestions.Where(sug => sug.Name == key).FirstOrDefault();
                    if (alreadyIn == null)
                    {
                        alreadyIn = new Sugestion();
                        alreadyIn.Name = key;
                        sugestions.Add(alreadyIn);
                    }
                    alreadyIn.Reasons.Add("Synergy with " + mate);
                    alreadyIn.Score += 1;
                }

                // Second pass: champions named in the teammate's own synergy list also gain a
                // point, unless the same reason was already recorded. So if A lists M and M lists
                // A, A scores 1 for M, not 2. A name not in the database yields a default pair
                // whose Value is null and is skipped.
                var data = database.Champions.Where(champ => champ.Key == mate).FirstOrDefault();
                if (data.Value != null)
                {
                    foreach (var key in data.Value.Synergies)
                    {
                        var alreadyIn = sugestions.Where(sug => sug.Name == key).FirstOrDefault();
                        if (alreadyIn == null)
                        {
                            alreadyIn = new Sugestion();
                            alreadyIn.Name = key;
                            sugestions.Add(alreadyIn);
                        }

                        if (alreadyIn.Reasons.Contains("Synergy with " + mate) == false)
                        {
                            alreadyIn.Reasons.Add("Synergy with " + mate);
                            alreadyIn.Score += 1;
                        }

                    }
                }
            }

            foreach (var enemy in Enemies)
            {
                // Each champion whose counter list names this enemy gains one point per listed
                // enemy; a champion that counters two enemies and has synergy with one teammate
                // ends at 3.
                foreach (var key in database.Champions.Where(champ => champ.Value.Counters.Contains(enemy)).Select(c => c.Key))
                {
                    var alreadyIn = sugestions.Where(sug => sug.Name == key).FirstOrDefault();
                    if (alreadyIn == null)
                    {
                        alreadyIn = new Sugestion();
                        alreadyIn.Name = key;
                        sugestions.Add(alreadyIn);
                    }
                    alreadyIn.Reasons.Add("Counters " + enemy);
                    alreadyIn.Score += 1;
                }
            }


            // Highest score first; champions already entered as a teammate or enemy are not shown.
            // Each label reads "Name (Score)" and its tooltip lists the reasons one per line.
            foreach(var sug in sugestions.OrderByDescending(s => s.Score))
            {
                if(Enemies.Contains(sug.Name) == false && Mates.Contains(sug.Name) == false)
                    ResultStack.Children.Add(new Label
                    {
                        Content = string.Format("{0} ({1})", sug.Name, sug.Score),
                        ToolTip = string.Join("\n", sug.Reasons),
                        Margin = new Thickness(5)
                        });
            }
        }

        /// <summary>
        /// Fills the synergy and counter boxes from the selected champion's entry; for a name with
        /// no entry it shows a message and clears both boxes, so saving then creates a new entry.
        /// </summary>
        private void LoadData(object sender, SelectionChangedEventArgs e)
        {
            var cbb = sender as ComboBox;
            var cbi = cbb.SelectedItem.ToString();
            var hit = database.Champions.Where(champ => champ.Key == cbi).FirstOrDefault();
            if(hit.Value == null)
            {
                MessageBox.Show("Wird neu angelegt", "Keine Daten");
                SynergiesTB.Text = "";
                CountersTB.Text = "";
                return;
            }
            SynergiesTB.Text = string.Join(", ", hit.Value.Synergies);
            CountersTB.Text = string.Join(", ", hit.Value.Counters);
        }

        private void SaveChampion_Click(object sender, RoutedEventArgs e)
        {
            // NewName wins when it holds more than one character; otherwise the name comes from
            // ChampionInputTB.
            var name = NewName.Text.Length > 1 ? NewName.Text : ChampionInputTB.Text;
            var roles = new List<string>();
            // Roles are the string contents of the checked check boxes in RolesStack; other
            // children are ignored.
            foreach (var cb in RolesStack.Children)
            {
                if (cb is CheckBox)
                    if ((cb as CheckBox).IsChecked == true)
                    {
                        roles.Add((cb as CheckBox).Content as string);
                    }
            }
            var syns = new List<string>();
            // Entries are comma separated and trimmed, for example "A, B" gives "A" and "B"; empty
            // entries are skipped, so an empty field gives an empty list.
            foreach (var item in SynergiesTB.Text.Split(','))
            {
                if (item.Trim().Length > 0)
                    syns.Add(item.Trim());
            }
            // Parsed like the synergies above.
            var counters = new List<string>();
            foreach (var item in CountersTB.Text.Split(','))
            {
                if (item.Trim().Length > 0)
                    counters.Add(item.Trim());
            }
            // The entry for this name is replaced by a new ChampionData built from the three
            // lists.
            database.AddOrUpdateChampion(name, new ChampionData()
            {
                Roles = roles,
                Counters = counters,
                Synergies = syns
            });
            MessageBox.Show("Daten von " + name + " erfolgreich gespeichert", "Gespeichert");
        }
    }

    /// <summary>
    /// One candidate champion; each point added to Score comes with one entry in Reasons, so the
    /// two always stay equal in count.
    /// </summary>
    public class Sugestion
    {
        public string Name;
        public List<string> Reasons = new List<string>();
        public int Score;
    }
}
