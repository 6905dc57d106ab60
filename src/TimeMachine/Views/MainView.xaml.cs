using System.Windows.Controls;

namespace TimeMachine.Views
{
    /// <summary>
    /// The main window's content; its DataContext is the MainViewModel.
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
