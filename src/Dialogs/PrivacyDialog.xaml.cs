using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;

namespace SonicsElixir
{
    /// <summary>Modal privacy dialog with clickable links.</summary>
    public sealed partial class PrivacyDialog : Window
    {
        public PrivacyDialog()
        {
            InitializeComponent();
            LoadVersionInfo();
        }

        /// <summary>Sets the window header title using the runtime assembly version (x.y.z).</summary>
        private void LoadVersionInfo()
        {
            try
            {
                Version? asmVersion = Assembly.GetExecutingAssembly().GetName().Version;
                string semver = $"{asmVersion?.Major}.{asmVersion?.Minor}.{asmVersion?.Build}";
                TitleTextBlock.Text = "Privacy Policy - Sonic's Elixir v" + semver;
            }
            catch { TitleTextBlock.Text = "Privacy Policy - Sonic's Elixir"; }
        }

        // Button event handlers
        private void OkButton_Click(object sender, RoutedEventArgs e) => Close();
        /// <summary>
        /// Neither button sets DialogResult, so ShowDialog returns false whichever button closes
        /// the dialog.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e) => Close();

        /// <summary>Enables dragging the borderless window by its header bar.</summary>
        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is still down, so
            // check first.
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // UseShellExecute must be true so the URI opens in the default browser instead of
                // being started as an executable.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Could not open the link. Error: " + ex.Message,
                    "Navigation Error", MessageBoxButton.OK, MessageBoxImage.Error);

            }
            e.Handled = true; // prevents the Hyperlink from propagating the click to the parent (prevents double-firing)
        }
    }
}
