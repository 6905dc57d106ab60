/*
 * Only loads its XAML layout through InitializeComponent; it holds no logic.
 */
using System.Windows.Controls;

namespace TimeMachine.Views
{
    public partial class SupportedDevices : UserControl
    {
        public SupportedDevices()
        {
            InitializeComponent();
        }
    }
}
