/*
 * Maps a connection status string to the pack URI of a USB image for a WPF binding. It works one
 * way only, since ConvertBack throws NotSupportedException.
 */
namespace TimeMachine.Converters
{
    using System;
    using System.Windows.Data;

    public class TMConnectionStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is string)
            {
                switch (value as string)
                {
                    case "Connected":
                        return "pack://application:,,,/TimeMachine;component/Resources/Images/usb_connected.png";
                    case "Disconnected":
                        return "pack://application:,,,/TimeMachine;component/Resources/Images/usb_disconnected.png";
                }
            }

            // Null, non-string values and any other text fall back to the disconnected image. This
            // includes text that differs only in case, because the switch matches exactly.
            return "pack://application:,,,/TimeMachine;component/Resources/Images/usb_disconnected.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
