using System.Windows;
using System.Windows.Controls;
using TimeMachine.ViewModels;

namespace TimeMachine.Views
{
	/// <summary>
	/// The logs viewer: one tab per ILogView, built from the ViewLogsContainerViewModel set as DataContext.
	/// </summary>
	public partial class ViewLogsContainerView : UserControl
	{
		/// <summary>
		/// A non-empty value closes the window that holds this view.
		/// </summary>
		public static readonly DependencyProperty CancelProperty = DependencyProperty.Register("Cancel", typeof(string), typeof(ViewLogsContainerView), new PropertyMetadata(null, CancelChanged));

		public string Cancel
		{
			get
			{
				return (string)GetValue(CancelProperty);
			}
			set
			{
				SetValue(CancelProperty, value);
			}
		}

		public ViewLogsContainerView()
		{
			InitializeComponent();
		}

		private static void CancelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.NewValue as string))
			{
				Window.GetWindow(d).Close();
			}
		}

		private void ViewModelChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			ViewLogsContainerViewModel viewModel = (ViewLogsContainerViewModel)e.NewValue;
			foreach (ILogView logView in new ILogView[] { new ViewLogsView(viewModel.ViewLogsViewModel), new DataLogModeLogsView(viewModel.DataLogModeLogsViewModel) })
			{
				tabs.Items.Add(new TabItem { Header = logView.Header, Content = logView });
			}
		}
	}
}
