/*
 * WPF user control code-behind whose constructor just loads its XAML.
 */
using System.Windows.Controls;

namespace TimeMachine.Views
{
    public partial class LogBinaryView : UserControl
    {
        public LogBinaryView()
        {
            InitializeComponent();
        }
    }
}
