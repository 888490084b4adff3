/*
 * Code-behind for the time ruler view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class TimeRulerView : UserControl
	{
		public TimeRulerView()
		{
			InitializeComponent();
		}
	}
}
