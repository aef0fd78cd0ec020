using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SonicsElixir
{
	public sealed partial class StopOptimizationDialog : Window
	{
		private bool _isClosing;

		public StopOptimizationDialog()
		{
			InitializeComponent();
		}

		private void OnDialogLoaded(object sender, RoutedEventArgs e)
		{
			// Play the entrance animation when the window is ready
			if (FindResource("OpenAnimation") is Storyboard openAnim)
			{
				openAnim.Begin(this);
			}

			// Start the continuous pulse animation effect
			if (FindResource("PulseAnimation") is Storyboard pulseAnim)
			{
				// Passing true makes the storyboard controllable, so it can be paused or stopped
				// later through this window.
				pulseAnim.Begin(this, true);
			}
		}

		private void StartCloseAnimation(Action onFinished)
		{
			// A second click or Escape while the dialog is already closing is ignored
			if (_isClosing)
			{
				return;
			}
			// The flag is set before the storyboard starts and is never cleared, so only the first
			// request ever runs onFinished.
			_isClosing = true;

			if (FindResource("CloseAnimation") is Storyboard closeAnim)
			{
				// Attach an anonymous event handler that fires when the animation finishes
				EventHandler handler = null!;
				// The lambda refers to its own variable, so that variable must already be
				// assigned, hence the null! above.
				handler = (s, e) =>
				{
					// Detaching here stops a later completion of the same storyboard resource from
					// running onFinished again.
					closeAnim.Completed -= handler; // Remove the event handler when done
					onFinished();
				};

				closeAnim.Completed += handler;
				closeAnim.Begin(this);
			}
			else
			{
				// If animation is unavailable, perform cleanup immediately
				onFinished();
			}
		}

		private void OnStopButtonClick(object sender, RoutedEventArgs e)
		{
			StartCloseAnimation(() =>
			{
				// True tells the ShowDialog caller to stop; false means continue.
				DialogResult = true;
				this.Close();
			});
		}

		private void OnContinueButtonClick(object sender, RoutedEventArgs e)
		{
			StartCloseAnimation(() =>
			{
				DialogResult = false;
				this.Close();
			});
		}

		private void OnDialogKeyDown(object sender, KeyEventArgs e)
		{
			// Pressing Escape anywhere will keep optimizations running (safe default)
			if (e.Key == Key.Escape)
			{
				// Going through the same close path means Escape is ignored while a close is
				// already under way.
				OnContinueButtonClick(sender, e);
			}
		}

		private void OnRootGridMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Clicking directly on the outer backdrop counts as a secondary 'Continue'
			if (e.Source == RootGrid)
			{
				OnContinueButtonClick(sender, e);
			}
		}
	}
}
