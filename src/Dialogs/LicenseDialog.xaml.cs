/*
 * Borderless window that shows the license text, puts the running assembly's version in its
 * header, and reports the user's choice. The constructor builds the XAML layout before filling the
 * title. The OK button sets DialogResult true and the close button sets it false. Hyperlink clicks
 * open through the shell, and any failure is shown in a message box.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;

namespace SonicsElixir
{
    /// <summary>Modal license dialog showing the license text with clickable links.</summary>
    public sealed partial class LicenseDialog : Window
    {
        public LicenseDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates TitleTextBlock.
            LoadVersionInfo();
        }

        /// <summary>Sets the window header title using the runtime assembly version (x.y.z).</summary>
        private void LoadVersionInfo()
        {
            try
            {
                Version? asmVersion = Assembly.GetExecutingAssembly().GetName().Version;
                string semver = $"{asmVersion?.Major}.{asmVersion?.Minor}.{asmVersion?.Build}";
                TitleTextBlock.Text = "License - Sonic's Elixir v" + semver;
            }
            catch { TitleTextBlock.Text = "License - Sonic's Elixir"; }
        }

        // Button event handlers
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult can be set only while the window is shown with ShowDialog, and
            // ShowDialog returns this value.
            DialogResult = true;
            Close();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>Enables dragging the borderless window by its header bar.</summary>
        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down.
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Starting a URL needs UseShellExecute, so the OS hands it to its default handler.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Could not open the link. Error: " + ex.Message,
                    "Navigation Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Marks the event handled even after a failure, so the Hyperlink does not try its own
            // navigation.
            e.Handled = true;
        }
    }
}
