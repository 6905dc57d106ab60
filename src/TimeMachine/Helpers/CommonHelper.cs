using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using CustomControls;
using LibraryCore;
using TimeMachine.ViewModels;
using TimeMachine.Views;
using TimeMachineHelper;
using USBEngine;

namespace TimeMachine.Helpers
{
	/// <summary>
	/// Helpers shared by the view models and workers. ConvertErrorCode (without telling the user),
	/// StringToByteArray and ConvertToBoolean touch no WPF type.
	/// </summary>
	public static class CommonHelper
	{
		/// <summary>
		/// Text for each result code the device returns. No text may hold a comma: it is written
		/// into Log.csv.
		/// </summary>
		private static readonly Dictionary<byte, string> ErrorCodeMessages = new Dictionary<byte, string>
		{
			{ 0x00, "Pass" },
			{ 0x01, "Operation failed" },
			{ 0x02, "No part in socket" },
			{ 0x03, "Part does not respond" },
			{ 0x1D, "Part is inserted incorrectly" },
			{ 0x1E, "Short circuit detected" },
			{ 0x1F, "Part is already programmed" }
		};

		/// <summary>
		/// Shows the message box on the UI thread and waits for it. True for OK or Yes.
		/// </summary>
		public static bool ShowMessageFromThread(string message, string caption, CustMessageBoxButton button, CustMessageBoxImage image)
		{
			bool result = false;
			Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				result = CustMessageBox.Show(message, caption, button, image) == true;
			}));
			return result;
		}

		public static bool ShowMessageFromThread(string message, string caption, CustMessageBoxImage image)
		{
			return ShowMessageFromThread(message, caption, CustMessageBoxButton.OK, image);
		}

		/// <summary>
		/// An application resource; null when there is none under that key.
		/// </summary>
		public static object GetResource(string key)
		{
			return Application.Current.Resources[key];
		}

		/// <summary>
		/// Shows the list of attached programmers as a dialog on the UI thread and returns when it
		/// is closed. The view model's Cancel closes it.
		/// </summary>
		public static void ShowDevicesListView()
		{
			Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				DevicesListView view = new DevicesListView();
				DevicesListViewModel viewModel = new DevicesListViewModel();
				view.SetBinding(DevicesListView.CancelProperty, new Binding { Source = viewModel, Path = new PropertyPath("Cancel"), Mode = BindingMode.TwoWay });
				view.DataContext = viewModel;
				CustWindow window = new CustWindow(new Header() { Title = "Devices", HeaderImageSrc = Constants.Logo }, new Footer(), view) { SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterScreen };
				window.ShowDialog();
			}));
		}

		public static IBehaviour CreateContent(string input, InvokeType type)
		{
			return new PartNumberBehaviour(input);
		}

		/// <summary>
		/// The string sent to the device to program the content. Every caller passes no modifier,
		/// so the content's program parameters are sent as they are.
		/// </summary>
		public static string ProgramStringModifier(string programParameters, string modifier, IBehaviour content)
		{
			return programParameters;
		}

		/// <summary>
		/// "Pass" for 0x00, a short text for every other code. With tellUser the text is also shown
		/// to the user.
		/// </summary>
		public static string ConvertErrorCode(byte code, bool tellUser)
		{
			string message;
			if (!ErrorCodeMessages.TryGetValue(code, out message))
			{
				message = "Unknown error";
			}
			if (tellUser)
			{
				TellErrorCode(message, code);
			}
			return message;
		}

		private static void TellErrorCode(string message, byte code)
		{
			ShowMessageFromThread(message + " (0x" + code.ToString("X2") + ")", "Operation result", CustMessageBoxImage.Error);
		}

		/// <summary>
		/// Hex text to bytes, two digits a byte: "1A" gives { 0x1A }.
		/// </summary>
		public static byte[] StringToByteArray(string hex)
		{
			return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
		}

		/// <summary>
		/// "1" and "true" (any case) are true; anything else is false.
		/// </summary>
		public static bool ConvertToBoolean(string value)
		{
			return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The shown view of the channel; throws when there is none.
		/// </summary>
		public static ChannelView GetViewByChannel(M_SiT_ProgrammerChannels channel)
		{
			return (Application.Current as App).MainViewModel.ChannelList.GetViewByChannel(channel, M_socket_board_type_t.M_SOCKET_INVALID);
		}
	}
}
