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

		/// <summary>
		/// Shows the Header above the items.
		/// </summary>
		public CheckGroupListBox()
		{
			FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
			FrameworkElementFactory header = new FrameworkElementFactory(typeof(TextBlock));
			header.SetValue(TextBlock.TextProperty, new TemplateBindingExtension(HeaderProperty));
			header.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
			panel.AppendChild(header);
			panel.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
			Template = new ControlTemplate(typeof(CheckGroupListBox)) { VisualTree = panel };
		}
	}
}
