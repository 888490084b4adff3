/*
 * Code-behind for the timeline tooltip view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class TimelineToolTipView : UserControl
	{
		public TimelineToolTipView()
		{
			InitializeComponent();
		}
	}
}
