// Stand-in for the vendor's CustomControls library: a plain WPF window with a header, the hosted
// content and a footer.
using System.Windows;
using System.Windows.Controls;

namespace CustomControls
{
	public class CustWindow : Window
	{
		public CustWindow(Header header, Footer footer, object content)
		{
			var panel = new DockPanel();
			DockPanel.SetDock(header, Dock.Top);
			DockPanel.SetDock(footer, Dock.Bottom);
			panel.Children.Add(header);
			panel.Children.Add(footer);
			panel.Children.Add(new ContentControl { Content = content });
			Content = panel;
			Title = header.Title;
			ContentCustom = content;
		}

		/// <summary>
		/// The view the window was created around.
		/// </summary>
		public object ContentCustom { get; private set; }

		public WindowStyle WindowStyleCustom
		{
			get { return WindowStyle; }
			set { WindowStyle = value; }
		}
	}

	public class Header : DockPanel
	{
		private readonly TextBlock _title = new TextBlock { Margin = new Thickness(6), FontWeight = FontWeights.Bold };
		private readonly Image _image = new Image { Height = 24, Margin = new Thickness(6) };

		public Header()
		{
			Children.Add(_image);
			Children.Add(_title);
		}

		public string Title
		{
			get { return _title.Text; }
			set { _title.Text = value; }
		}

		public string HeaderImageSrc
		{
			get { return _image.Source == null ? null : _image.Source.ToString(); }
			set { _image.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(value)); }
		}
	}

	public class Footer : Border
	{
		public Footer()
		{
			Height = 8;
		}
	}
}
