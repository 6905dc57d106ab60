/*
 * Hosts the devices list and lets its view model close the surrounding window: binding any
 * non-empty string to Cancel runs CancelChanged, which finds the window holding this control and
 * closes it.
 */
using System.Windows;
using System.Windows.Controls;

namespace TimeMachine.Views
{
    public partial class DevicesListView : UserControl
    {
        /// <summary>
        /// A non-empty value closes the window that holds this view.
        /// </summary>
        public static readonly DependencyProperty CancelProperty =
            DependencyProperty.Register("Cancel", typeof(string), typeof(DevicesListView), new PropertyMetadata(null, CancelChanged));

        public string Cancel
        {
            get { return (string)GetValue(CancelProperty); }
            set { SetValue(CancelProperty, value); }
        }

        public DevicesListView()
        {
            InitializeComponent();
        }

        private static void CancelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null or empty value leaves the window open, and WPF runs this callback only when
            // the value changes, so setting the same string twice closes the window once.
            if (!string.IsNullOrEmpty(e.NewValue as string))
            {
                Window.GetWindow(d).Close();
            }
        }
    }
}
