/*
 * Converts a device state to a programmer display name and back: the boot and normal states map to
 * two names, and ConvertBack uses the converter parameter to choose between the Tia2 and Tia3
 * states.
 */
using System;
using System.Windows.Data;
using USBEngine;
using USBEngine.Enums;

namespace TimeMachineHelper
{
	public class StateToProgrammerNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var state = (M_DeviceState)value;
			switch (state)
			{
				case M_DeviceState.Tia2Boot:
				case M_DeviceState.Tia3Boot:
					return "Time Machine";
				case M_DeviceState.Tia2:
				case M_DeviceState.Tia3:
					return "Time Machine II";
				// Any unlisted state is shown as the first-generation name.
				default: return "Time Machine";
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var val = value as string;
			switch (val)
			{
				// A null parameter picks the Tia2 states, and any non-null parameter picks the
				// Tia3 ones.
				case "Time Machine": return parameter == null ? M_DeviceState.Tia2Boot : M_DeviceState.Tia3Boot;
				case "Time Machine II": return parameter == null ? M_DeviceState.Tia2 : M_DeviceState.Tia3;
			}
			// Any other name is no known state, so the source is left as it is.
			return Binding.DoNothing;
		}
	}
}
