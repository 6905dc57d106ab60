using System.Windows.Controls;
using TimeMachine.ViewModels;

namespace TimeMachine.Views
{
	/// <summary>
	/// Interaction logic for ViewLogsView.xaml: the program and verify logs read from Log.csv.
	/// </summary>
	public partial class ViewLogsView : UserControl, ILogView
	{
		/// <summary>
		/// Fixed caption exposed through ILogView.
		/// </summary>
		public string Header
		{
			get
			{
				return "Logs";
			}
		}

		public ViewLogsView(ViewLogsViewModel viewModel)
		{
			InitializeComponent();
			this.DataContext = viewModel;
		}
	}
}
