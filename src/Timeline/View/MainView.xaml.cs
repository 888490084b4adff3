/*
 * Main view code-behind that, on any mouse-button release, takes mouse capture away from a
 * CalendarItem so other controls receive mouse input again.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Timeline.View
{
	public partial class MainView : UserControl
	{
		public MainView()
		{
			InitializeComponent();
		}

		protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseUp(e);
			if (Mouse.Captured is CalendarItem)
			{
				Mouse.Capture(null);
			}
		}
	}
}
