using System.Windows;
using System.Windows.Controls;

namespace TimeMachine.Views
{
    /// <summary>
    /// The Settings dialog; its DataContext is a SettingsViewModel, whose boxes take effect at once.
    /// </summary>
    public partial class SettingsView : UserControl
    {
        /// <summary>
        /// A non-empty value closes the window that holds this view.
        /// </summary>
        public static readonly DependencyProperty OKProperty = DependencyProperty.Register("OK", typeof(string), typeof(SettingsView), new PropertyMetadata(null, OKChanged));

        public string OK
        {
            get { return (string)GetValue(OKProperty); }
            set { SetValue(OKProperty, value); }
        }

        public SettingsView()
        {
            InitializeComponent();
        }

        private static void OKChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.NewValue as string))
            {
                Window.GetWindow(d).Close();
            }
        }
    }
}
