/*
 * Fills the About window's fields from code once, at construction. It shows the assembly name, the
 * version from ClassUpdate.Version, a fixed creation date and the assembly file's creation time.
 * It also turns the EtatUpdate value into a coloured status message. Because everything is read
 * once, the status reflects the update state when the dialog opens, not later changes. Hyperlink
 * clicks are routed to the default browser.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;

namespace WpfApp1
{
    /// <summary>
    /// Logique d'interaction pour WindowApropos.xaml
    /// </summary>
    public partial class WindowApropos : Window
    {
        public WindowApropos()
        {
            InitializeComponent();
            TextBlockNom.Text = Assembly.GetExecutingAssembly().GetName().Name;

            TextBlockVersion.Inlines.Clear();
            TextBlockVersion.Inlines.Add(new Run("Version : ") { Foreground = Brushes.SteelBlue, FontWeight = FontWeights.Bold });
            // The string overload of Add wraps the text in a Run with default formatting.
            TextBlockVersion.Inlines.Add(ClassUpdate.Version);

            TextBlockDateCreation.Inlines.Clear();
            TextBlockDateCreation.Inlines.Add(new Run("Date de création : ") { FontWeight = FontWeights.Bold });
            TextBlockDateCreation.Inlines.Add(new Run("20 février 2026") { Foreground = Brushes.MediumVioletRed });

            // The file's creation time is what appears under the last-modification label.
            DateTime date = File.GetCreationTime(Assembly.GetExecutingAssembly().Location);
            TextBlockDateUpdate.Inlines.Clear();
            TextBlockDateUpdate.Inlines.Add(new Run("Date de la dernière modification : ") { FontWeight = FontWeights.Bold });
            // "d MMMM yyyy" writes the month name in the current culture.
            TextBlockDateUpdate.Inlines.Add(new Run(date.ToString("d MMMM yyyy")) { Foreground = Brushes.MediumVioletRed });

            TextBlockUpdate.Inlines.Clear();
            TextBlockUpdate.Inlines.Add(new Run("Etat de la mise à jour : ") { FontWeight = FontWeights.Bold });
            // If EtatUpdate holds none of -1, 0 or 1, the status stays empty and black.
            string s = "";
            Brush brush = Brushes.Black;
            if (ClassUpdate.EtatUpdate == -1)
            {
                s = "Echec de la vérification.";
                brush = Brushes.Red;
            }

            if (ClassUpdate.EtatUpdate == 0)
            {
                s = "A jour !";
                brush = Brushes.Green;
            }

            if (ClassUpdate.EtatUpdate == 1)
            {
                s = "Une jour mise à jour est disponible.";
                brush = Brushes.Orange;
            }
            TextBlockUpdate.Inlines.Add(new Run(s) { Foreground = brush, FontWeight = FontWeights.Bold });

            // Both widths are computed once from the window's Width, so they do not follow later
            // resizing.
            Separator1.Width = this.Width - 30;
            Separator2.Width = this.Width - 30;

            TextBlockInfos.Inlines.Clear();
            TextBlockInfos.Inlines.Add(new Run("Merci pour l'utilisation de mes logiciels !\n\n") { FontWeight = FontWeights.Bold });
            TextBlockInfos.Inlines.Add(new Run("Visitez mon site web. Vous trouverez d'autres programmes intéressants. "));
            TextBlockInfos.Inlines.Add(new Run("Vous pourrez aussi signaler un bug ou proposer des améliorations.\n\n"));
            TextBlockInfos.Inlines.Add(new Run("Obvadex ") { FontWeight = FontWeights.Bold });
            TextBlockInfos.Inlines.Add(new Run("♥") { Foreground = Brushes.Red, FontFamily = new FontFamily("Segoe UI Emoji"), FontWeight = FontWeights.Bold });
            TextBlockInfos.Inlines.Add(new Run(" 🌸") { Foreground = Brushes.HotPink, FontFamily = new FontFamily("Segoe UI Emoji"), FontWeight = FontWeights.Bold });
        }
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Ouvre le lien dans le navigateur par défaut
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            // Marking the event handled keeps WPF from trying to navigate inside the window
            // itself.
            e.Handled = true;
        }
    }
}
