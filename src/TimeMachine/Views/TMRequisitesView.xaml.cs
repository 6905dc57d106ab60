using System.Windows.Controls;

namespace TimeMachine.Views
{
    /// <summary>
    /// Shows whether the software Time Machine II needs is installed; its DataContext is a
    /// TMRequisitesViewModel.
    /// </summary>
    public partial class TMRequisitesView : UserControl
    {
        public TMRequisitesView()
        {
            InitializeComponent();
        }
    }
}
