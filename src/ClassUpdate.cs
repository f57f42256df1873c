/*
 * Asks a remote page for the latest version of the program, matching it by ID, and compares the
 * answer with the running assembly's version. The result goes into the shared static EtatUpdate,
 * which the menu and About window read later. The reply must contain a [VERSION] marker. When the
 * versions differ, a Yes/No dialog is shown on the UI thread, and Yes opens the download page. Any
 * exception is swallowed and leaves EtatUpdate as it was.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

using System.Diagnostics;
using System.Windows;

public static class ClassUpdate
{
    private static readonly HttpClient client = new HttpClient();

    /// <summary>
    /// -1 means the check failed or has not finished, 0 means up to date, and 1 means another
    /// version exists; readers that run before the check completes see -1.
    /// </summary>
    public static int EtatUpdate = -1;
    /// <summary>
    /// This value is sent as the ID query parameter on the update, download and help URLs.
    /// </summary>
    public static int ID = 9;

    public static string Version
    {
        get
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "1.0.0.0";
        }
    }


    public static async Task CheckForUpdatesAsync()
    {
        try
        {
            client.Timeout = TimeSpan.FromSeconds(5);

            string url = "https://softwares.zaldaro.example/update.php?ID=" + ID.ToString();
            // ConfigureAwait(false) lets the rest of the method run off the UI thread, which is
            // why the dialog below goes through Dispatcher.Invoke.
            string response = await client.GetStringAsync(url).ConfigureAwait(false);

            string VersionServeur = response.Trim();


            if (VersionServeur.Contains("[VERSION]"))
            {
                VersionServeur = VersionServeur.Replace("[VERSION]", "").Trim().Replace("[/VERSION]", "").Trim();
                if (!string.IsNullOrEmpty(VersionServeur) && VersionServeur != Version)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        EtatUpdate = 1;

                        // Si une nouvelle version est disponible... 
                        if (MessageBox.Show($"Une nouvelle version est disponible !\n" +
                                            $"Version actuelle : {Version}\n" +
                                            $"Version disponible : {VersionServeur}\n" +
                                            "Voulez-vous la télécharger ?",
                                            "Mise à jour",
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Information) == MessageBoxResult.Yes)
                        {
                            // UseShellExecute lets the shell open the URL in the default browser.
                            Process.Start(new ProcessStartInfo
                            {
                                FileName = "https://softwares.zaldaro.example/software.php?ID=" + ID.ToString(),
                                UseShellExecute = true
                            });
                        }
                    });
                }
                else
                    EtatUpdate = 0;     //programme à jour
            }
            else
                EtatUpdate = -1;    //Problème de mise à jour
        }
        catch
        {
            // Aucun réseau, pas de problème
        }
    }
}
