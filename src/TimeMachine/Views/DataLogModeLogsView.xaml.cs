/*
 * Hosts the data-log view, binding it to the given view model or to a new default one when null,
 * and copies the part-number text into the model on every change. A converter strips or restores
 * the Channel_ prefix of channel names.
 */
using System;
using System.Windows.Controls;
using TimeMachine.Log;
using TimeMachine.ViewModels;

namespace TimeMachine.Views
{
	/// <summary>
	/// Interaction logic for DataLogModeLogsView.xaml
	/// </summary>
	public partial class DataLogModeLogsView : System.Windows.Controls.UserControl, ILogView
	{
		public string Header
		{
			get
			{
				return "Data Log";
			}
		}
		
		public DataLogModeLogsView(DataLogModeLogsViewModel viewModel)
		{
			InitializeComponent();
			this.DataContext = viewModel ?? new DataLogModeLogsViewModel();
		}

		private void PartNumberTextBoxChanged(object sender, TextChangedEventArgs e)
		{
			(this.DataContext as DataLogModeLogsViewModel).PartNumber = (sender as TextBox).Text;
		}
	}

	class ChannelStringToChannelNumber : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// For example, "Channel_3" becomes "3". Replace removes every occurrence, not only a
			// leading one, and a non-string value throws.
			return (value as string).Replace("Channel_", string.Empty);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return (value as string).Insert(0, "Channel_");
		}
	}
}
