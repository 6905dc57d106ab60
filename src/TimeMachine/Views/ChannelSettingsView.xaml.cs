using System.Windows;
using System.Windows.Controls;

namespace TimeMachine.Views
{
	/// <summary>
	/// The channel settings, bound to a SettingsModel. OK and Cancel are bound to the model's OK and
	/// Cancel; a value of "OK" or "Cancel" closes the window.
	/// </summary>
	public partial class ChannelSettingsView : UserControl
	{
		public static readonly DependencyProperty OKProperty =
			DependencyProperty.Register("OK", typeof(string), typeof(ChannelSettingsView), new PropertyMetadata(null, CloseOnValue));

		public static readonly DependencyProperty CancelProperty =
			DependencyProperty.Register("Cancel", typeof(string), typeof(ChannelSettingsView), new PropertyMetadata(null, CloseOnValue));

		public string OK
		{
			get { return (string)GetValue(OKProperty); }
			set { SetValue(OKProperty, value); }
		}

		public string Cancel
		{
			get { return (string)GetValue(CancelProperty); }
			set { SetValue(CancelProperty, value); }
		}

		public ChannelSettingsView()
		{
			InitializeComponent();
			Unloaded += ReleaseResources;
		}

		private static void CloseOnValue(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.NewValue as string))
			{
				Window window = Window.GetWindow(d);
				if (window != null)
				{
					window.Close();
				}
			}
		}

		/// <summary>
		/// The controls in the model's Resources outlive this view. Letting go of them when the
		/// window closes lets the next settings window show them again.
		/// </summary>
		private void ReleaseResources(object sender, RoutedEventArgs e)
		{
			FrequencyText.ClearValue(ContentControl.ContentProperty);
			Frequency.ClearValue(ContentControl.ContentProperty);
			FixedFrequency.ClearValue(ContentControl.ContentProperty);
			DriveStrengthText.ClearValue(ContentControl.ContentProperty);
			DriveStrength.ClearValue(ContentControl.ContentProperty);
			LocalResources.ClearValue(ItemsControl.ItemsSourceProperty);
		}
	}
}
