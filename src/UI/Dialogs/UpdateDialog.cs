/*
 * Builds a borderless, fixed-size window entirely in code to announce a new version and show its
 * release notes. The user's choice comes back through DialogResult: true for "Update Now", false
 * for "Close". The constructor reads the Version and ReleaseNotes of UpdateInfo. It nests an outer
 * rounded border around a three-row grid that holds a drag bar, the content and the buttons.
 * Brushes and the button style come from a nested static class, which creates them once and shares
 * them with every dialog instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace SonicsElixir
{
    /// <summary>
    /// Update dialog with golden blue aesthetic matching Sonic's Elixir brand
    /// </summary>
    public sealed class UpdateDialog : Window
    {
        /// <summary>
        /// updateInfo must not be null, since both of its fields are read during construction.
        /// </summary>
        public UpdateDialog(UpdateInfo updateInfo)
        {
            Title = "Update Available";
            Width = 450;
            Height = 320;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // WPF accepts AllowsTransparency only with WindowStyle.None, set above. With the
            // transparent background, only the rounded border and its shadow are drawn.
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            // CenterOwner centers on this owner. Application.Current must exist, or this line
            // throws.
            Owner = Application.Current.MainWindow;

            // Main container with border
            var mainBorder = new Border
            {
                CornerRadius = new CornerRadius(12),
                BorderThickness = new Thickness(2),
                BorderBrush = UpdateDialogResources.MainBorderBrush,
                Background = UpdateDialogResources.MainBackgroundBrush,
                Effect = new DropShadowEffect
                {
                    BlurRadius = 20,
                    ShadowDepth = 0,
                    Color = Colors.Black,
                    Opacity = 0.5
                }
            };

            var grid = new Grid();
            // Row heights, worked for a 320-high window: the 2 px border on each side leaves 316.
            // The header takes 40. The Auto button row takes 90: a 40 min-height button, 5 style
            // margin on each side and 20 panel margin on each side. That leaves 186 for the star
            // content row.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header bar
            var headerBorder = new Border
            {
                Background = Brushes.Transparent
            };
            headerBorder.MouseLeftButtonDown += (s, e) =>
            {
                // DragMove is valid only while the left button is held.
                if (e.LeftButton == MouseButtonState.Pressed)
                    DragMove();
            };
            // The row is attached now, but the element joins the grid only at the end of the
            // constructor.
            Grid.SetRow(headerBorder, 0);

            var titleText = new TextBlock
            {
                Text = "Update Available",
                Foreground = Brushes.White,
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(15, 0, 0, 0)
            };

            headerBorder.Child = titleText;

            // Content area
            var contentStackPanel = new StackPanel
            {
                Margin = new Thickness(20, 0, 20, 10),
                VerticalAlignment = VerticalAlignment.Center
            };

            Grid.SetRow(contentStackPanel, 1);

            // Version info
            var versionText = new TextBlock
            {
                Text = $"A new version is available: {updateInfo.Version}",
                FontSize = 20,
                FontWeight = FontWeights.SemiBold,
                Foreground = Brushes.White,
                TextWrapping = TextWrapping.Wrap,
                TextAlignment = TextAlignment.Center
            };

            contentStackPanel.Children.Add(versionText);

            // Release notes
            var notesLabel = new TextBlock
            {
                Text = "Release Notes:",
                FontSize = 14,
                Foreground = Brushes.LightGray,
                Margin = new Thickness(0, 15, 0, 5)
            };
            contentStackPanel.Children.Add(notesLabel);

            // MaxHeight 80 minus padding of 10 on each side leaves 60 for the notes. Longer text
            // scrolls inside.
            var notesBorder = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(30, 255, 255, 255)),
                CornerRadius = new CornerRadius(5),
                Padding = new Thickness(10),
                MaxHeight = 80
            };

            // The Auto scrollbar appears only when the release notes overflow the box.
            var notesScrollViewer = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = new TextBlock
                {
                    Text = updateInfo.ReleaseNotes,
                    Foreground = Brushes.White,
                    TextWrapping = TextWrapping.Wrap
                }
            };

            notesBorder.Child = notesScrollViewer;
            contentStackPanel.Children.Add(notesBorder);

            // Button area
            var buttonStackPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(20)
            };

            Grid.SetRow(buttonStackPanel, 2);

            var cancelButton = new Button
            {
                Content = "Close",
                Style = UpdateDialogResources.DialogButtonStyle
            };
            // Closing with false tells the caller not to update. Escape or a drag never set a
            // result.
            cancelButton.Click += (s, e) =>
            {
                DialogResult = false;
                Close();
            };

            // This local Margin overrides the style's Margin of 5, so only the close button gets 5
            // all round.
            var updateButton = new Button
            {
                Content = "Update Now",
                Style = UpdateDialogResources.DialogButtonStyle,
                Margin = new Thickness(10, 0, 0, 0)
            };
            updateButton.Click += (s, e) =>
            {
                DialogResult = true;
                Close();
            };

            // The order of these calls places Close to the left of Update Now in the right-aligned
            // row.
            buttonStackPanel.Children.Add(cancelButton);
            buttonStackPanel.Children.Add(updateButton);

            grid.Children.Add(headerBorder);
            grid.Children.Add(contentStackPanel);
            grid.Children.Add(buttonStackPanel);

            mainBorder.Child = grid;
            Content = mainBorder;
        }

        /// <summary>
        /// Static fields are initialized once, on first use, and reused by every dialog.
        /// </summary>
        private static class UpdateDialogResources
        {
            /// <summary>
            /// The gradient runs diagonally from the top-left corner to the bottom-right.
            /// </summary>
            public static readonly Brush MainBackgroundBrush = new LinearGradientBrush(
                Color.FromRgb(30, 40, 60), Color.FromRgb(15, 40, 75), new Point(0, 0), new Point(1, 1));

            /// <summary>
            /// ConvertFromString returns object, so the result is cast to Color. The FF prefix
            /// makes the color opaque.
            /// </summary>
            public static readonly Brush MainBorderBrush = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#FFFFD700"));

            public static readonly Style DialogButtonStyle = CreateDialogButtonStyle();

            private static Style CreateDialogButtonStyle()
            {
                // The style has no key, so it applies only where it is assigned explicitly, as in
                // the constructor.
                var style = new Style(typeof(Button));
                style.Setters.Add(new Setter(Button.ForegroundProperty, Brushes.White));
                style.Setters.Add(new Setter(Button.FontSizeProperty, 16.0));
                style.Setters.Add(new Setter(Button.FontWeightProperty, FontWeights.SemiBold));
                style.Setters.Add(new Setter(Button.CursorProperty, Cursors.Hand));
                style.Setters.Add(new Setter(Button.MarginProperty, new Thickness(5)));
                style.Setters.Add(new Setter(Button.MinWidthProperty, 120.0));
                style.Setters.Add(new Setter(Button.MinHeightProperty, 40.0));
                style.Setters.Add(new Setter(Button.PaddingProperty, new Thickness(10, 5, 10, 5)));

                // The template replaces the default button chrome, so the default hover and press
                // visuals are gone. The triggers below supply their own.
                var template = new ControlTemplate(typeof(Button));
                // The element is named "border" so the trigger setters can target it by
                // TargetName.
                var border = new FrameworkElementFactory(typeof(Border), "border");
                border.SetValue(Border.CornerRadiusProperty, new CornerRadius(12));
                border.SetValue(Border.BackgroundProperty, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF007FFF")));
                border.SetValue(Border.BorderBrushProperty, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFC400")));
                border.SetValue(Border.BorderThicknessProperty, new Thickness(3));

                var content = new FrameworkElementFactory(typeof(ContentPresenter));
                content.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                content.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                border.AppendChild(content);
                template.VisualTree = border;

                // The unqualified IsMouseOverProperty resolves through Window to the same
                // UIElement property the button uses.
                var hoverTrigger = new Trigger { Property = IsMouseOverProperty, Value = true };
                hoverTrigger.Setters.Add(new Setter(Border.BackgroundProperty, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF008FFF")), "border"));
                template.Triggers.Add(hoverTrigger);

                // This trigger is added after the hover trigger, so while a hovered button is
                // pressed, its background wins.
                var pressedTrigger = new Trigger { Property = Button.IsPressedProperty, Value = true };
                pressedTrigger.Setters.Add(new Setter(Border.BackgroundProperty, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF005F7F")), "border"));
                template.Triggers.Add(pressedTrigger);

                style.Setters.Add(new Setter(Control.TemplateProperty, template));

                return style;
            }
        }
    }
}
