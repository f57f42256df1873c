/*
 * The main window starts the update check once it has loaded and builds the formatted instruction
 * text in code. Its menu handlers open web pages, open the About dialog or report the stored
 * update state. The Start button saves the chosen duration into the static Max and then opens a
 * repair window.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using WpfApp1;

namespace Stuck_Pixels
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// This holds the duration taken from the selected combo item; it stays 0 until Start is
        /// first clicked and is only set by that handler.
        /// </summary>
        public static int Max { get; private set; }

        public MainWindow()
        {
            InitializeComponent();

            // Quand la fenêtre s'affiche, vérifier les mises à jour
            this.Loaded += (s, e) =>
            {
                // The task is discarded rather than awaited, so loading continues;
                // CheckForUpdatesAsync catches its own exceptions inside its try block.
                _ = ClassUpdate.CheckForUpdatesAsync();
            };

            // Clearing drops any inlines defined in XAML, so the text comes only from the runs
            // added below.
            TextBlockInfos.Inlines.Clear();
            TextBlockInfos.Inlines.Add(new Run("Une fois démarré, sur l'écran noir, appuyez sur les touches de "));
            // Key names are added as separate red, bold runs so they stand out from the
            // surrounding sentence.
            TextBlockInfos.Inlines.Add(new Run("1") { Foreground = Brushes.Red, FontWeight = FontWeights.Bold });
            TextBlockInfos.Inlines.Add(new Run(" à "));
            TextBlockInfos.Inlines.Add(new Run("9") { Foreground = Brushes.Red, FontWeight = FontWeights.Bold });
            TextBlockInfos.Inlines.Add(new Run(" (pavé numérique ou les chiffres au-dessus des lettres) pour changer de couleur. "));
            TextBlockInfos.Inlines.Add(new Run("Vous pourrez ainsi localiser les pixels bloqués sur une couleur.\n\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 1 : Noir\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 2 : Blanc\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 3 : Gris\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 4 : Rouge\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 5 : Rouge clair\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 6 : Vert\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 7 : Vert clair\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 8 : Bleu\n"));
            TextBlockInfos.Inlines.Add(new Run("Touche 9 : Bleu clair\n\n"));
            TextBlockInfos.Inlines.Add(new Run("Appuyez sur « "));
            TextBlockInfos.Inlines.Add(new Run("0") { Foreground = Brushes.Red, FontWeight = FontWeights.Bold });
            TextBlockInfos.Inlines.Add(new Run(" » pour ouvrir le réparateur et déplacez la fenêtre avec des petits carrés de couleurs sur la zone des pixels bloqués. "));
            TextBlockInfos.Inlines.Add(new Run("Laissez-le travailler pendant le temps que vous avez choisi. "));
            // The object initializer styles only this run; the following runs get their own
            // styling.
            TextBlockInfos.Inlines.Add(new Run("Au bout de ce laps de temps, la fenêtre du réparateur se fermera automatiquement.\n\n")
            {
                Foreground = Brushes.BlueViolet,
                FontWeight = FontWeights.Bold
            });
            TextBlockInfos.Inlines.Add(new Run("Notez que vous pouvez changer la couleur du fond même quand le réparateur fonctionne.\n\n")
            {
                Foreground = Brushes.Red,
                FontWeight = FontWeights.Bold
            });
            TextBlockInfos.Inlines.Add(new Run("Appuyez sur « "));
            TextBlockInfos.Inlines.Add(new Run("Echap") { Foreground = Brushes.Red, FontWeight = FontWeights.Bold });
            TextBlockInfos.Inlines.Add(new Run(" » pour quitter."));

            // Selecting the first item means SelectedItem is not null when Start is clicked.
            ComboBoxTemps.SelectedIndex = 0;
        }

        private void MenuItemAide_Click(object sender, RoutedEventArgs e)
        {
            // The help page is picked by the same ID used for update checks.
            string url = "https://softwares.zaldaro.example/aide.php?ID=" + ClassUpdate.ID.ToString();
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

        private void MenuItemSiteWeb_Click(object sender, RoutedEventArgs e)
        {
            string url = "https://softwares.zaldaro.example";
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

        private void MenuItemUpdate_Click(object sender, RoutedEventArgs e)
        {
            // This shows the last stored result and starts no new check; while the startup check
            // is still pending, the -1 message appears.
            switch (ClassUpdate.EtatUpdate)
            {
                case -1:    //erreur
                    MessageBox.Show("Impossible de faire une vérification maintenant. Réessayez plus tard !", "Vérifier les mises à jour", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                case 0: //programmme à jour
                    MessageBox.Show("Ce programme est à jour.", "Vérifier les mises à jour", MessageBoxButton.OK, MessageBoxImage.Information);
                    break;

                case 1: // Si une nouvelle version est disponible... 
                    // Unlike the startup dialog, this one shows no version numbers; Yes opens the
                    // same download page.
                    if (MessageBox.Show($"Une jour mise à jour est disponible.",
                           "Vérifier les mises à jour",
                           MessageBoxButton.YesNo,
                           MessageBoxImage.Information) == MessageBoxResult.Yes)
                    {
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = "https://softwares.zaldaro.example/software.php?ID=" + ClassUpdate.ID.ToString(),
                            UseShellExecute = true
                        });
                    }
                    break;
            }
        }

        private void MenuItemApropos_Click(object sender, RoutedEventArgs e)
        {
            // Crée une instance de la fenêtre « À propos » et l'affiche en modal
            WindowApropos window = new WindowApropos
            {
                Owner = this
            };

            // Owner keeps the dialog above this window, and ShowDialog blocks here until the
            // dialog closes.
            window.ShowDialog();
        }

        /// <summary>
        /// The Tag of the selected ComboBoxItem is parsed with int.Parse, so a non-numeric Tag
        /// throws FormatException. Show is non-modal, so each click opens another WindowRepair.
        /// </summary>
        private void ButtonCommencer_Click(object sender, RoutedEventArgs e)
        {
            // Durée choisie, en secondes (Tag de l'élément sélectionné)
            Max = int.Parse((string)((ComboBoxItem)ComboBoxTemps.SelectedItem).Tag);
            WindowRepair windowRepair = new WindowRepair();
            windowRepair.Show();
        }
    }
}
