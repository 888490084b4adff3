/*
 * Metro variant of the main view, with the same mouse-capture release for a CalendarItem.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Timeline.View
{
	/// <summary>
	/// Interaction logic for MainViewMetro.xaml
	/// </summary>
	public partial class MainViewMetro : UserControl
	{
		public MainViewMetro()
		{
			InitializeComponent();
		}

		protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseUp(e);
			// Base handling runs first; capture held by any other element is left alone.
			if (Mouse.Captured is CalendarItem)
			{
				Mouse.Capture(null);
			}
		}
	}
}
