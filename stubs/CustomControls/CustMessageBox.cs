// Stand-in for the vendor's CustomControls message box: hands on to WPF's MessageBox and returns
// the user's answer as the vendor's callers expect it (true for OK/Yes, false otherwise).
using System.Windows;

namespace CustomControls
{
	public enum CustMessageBoxButton
	{
		OK,
		OKCancel,
		YesNo
	}

	public enum CustMessageBoxImage
	{
		None,
		Error,
		Warning,
		Exclamation,
		Information,
		Question
	}

	public static class CustMessageBox
	{
		public static bool? Show(string message, string caption, CustMessageBoxImage image)
		{
			return Show(message, caption, CustMessageBoxButton.OK, image);
		}

		public static bool? Show(string message, string caption, CustMessageBoxButton button, CustMessageBoxImage image)
		{
			MessageBoxResult result = MessageBox.Show(message, caption, ToButton(button), ToImage(image));
			return result == MessageBoxResult.OK || result == MessageBoxResult.Yes;
		}

		private static MessageBoxButton ToButton(CustMessageBoxButton button)
		{
			switch (button)
			{
				case CustMessageBoxButton.OKCancel: return MessageBoxButton.OKCancel;
				case CustMessageBoxButton.YesNo: return MessageBoxButton.YesNo;
				default: return MessageBoxButton.OK;
			}
		}

		private static MessageBoxImage ToImage(CustMessageBoxImage image)
		{
			switch (image)
			{
				case CustMessageBoxImage.Error: return MessageBoxImage.Error;
				case CustMessageBoxImage.Warning: return MessageBoxImage.Warning;
				case CustMessageBoxImage.Exclamation: return MessageBoxImage.Exclamation;
				case CustMessageBoxImage.Information: return MessageBoxImage.Information;
				case CustMessageBoxImage.Question: return MessageBoxImage.Question;
				default: return MessageBoxImage.None;
			}
		}
	}
}
