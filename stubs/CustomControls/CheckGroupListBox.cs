// Stand-in for the vendor's CustomControls option list: a ListBox with a caption, one option
// selectable at a time.
using System.Windows;
using System.Windows.Controls;

namespace CustomControls
{
	public class CheckGroupListBox : ListBox
	{
		public static readonly DependencyProperty HeaderProperty =
			DependencyProperty.Register("Header", typeof(string), typeof(CheckGroupListBox));

		public string Header
		{
			get { return (string)GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}
	}
}
