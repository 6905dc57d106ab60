using System.Windows;
using System.Windows.Controls;

namespace TimeMachine.Views
{
	/// <summary>
	/// One channel panel. Its DataContext is a ChannelViewModel; ChannelBox is the border that
	/// auto-detection turns red on a short circuit.
	/// </summary>
	public partial class ChannelView : UserControl
	{
		/// <summary>
		/// A notification channel is the placeholder shown while no part is detected: it shows
		/// only its hint.
		/// </summary>
		public ChannelView(bool isNotificationChannel)
		{
			InitializeComponent();
			if (isNotificationChannel)
			{
				ChannelContent.Visibility = Visibility.Collapsed;
				NotificationText.Visibility = Visibility.Visible;
			}
		}
	}
}
