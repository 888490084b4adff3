/*
 * Code-behind for the main app summary view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class MainAppSummaryView : UserControl
	{
		public MainAppSummaryView()
		{
			InitializeComponent();
		}
	}
}
