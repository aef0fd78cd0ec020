using System;
using System.Windows;

namespace SonicsElixir.Example
{
    /// <summary>Plays the host program's part: opens each dialog in turn over a plain main window and prints what it returned.</summary>
    internal static class Program
    {
        /// <summary>
        /// WPF requires the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var app = new Application();
            // The first window created becomes Application.Current.MainWindow, which UpdateDialog takes as its owner.
            var mainWindow = new Window { Title = "Sonic's Elixir", Width = 800, Height = 600 };
            // Dialogs open only once the main window has loaded, because a dialog's Owner must be
            // a window that has already been shown.
            mainWindow.Loaded += (s, e) =>
            {
                Console.WriteLine("LicenseDialog: " + new LicenseDialog { Owner = mainWindow }.ShowDialog());
                Console.WriteLine("PrivacyDialog: " + new PrivacyDialog { Owner = mainWindow }.ShowDialog());
                Console.WriteLine("StopOptimizationDialog: " + new StopOptimizationDialog { Owner = mainWindow }.ShowDialog());
                var update = new UpdateInfo("1.1.0", "Faster startup cleanup.\nFixed the registry scan progress bar.");
                Console.WriteLine("UpdateDialog: " + new UpdateDialog(update).ShowDialog());
                // Each ShowDialog blocks until its dialog closes, so this runs after all four, and
                // closing the last window ends Run.
                mainWindow.Close();
            };
            app.Run(mainWindow);
        }
    }
}
