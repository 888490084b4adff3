/*
 * Code-behind for the main app history view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class MainAppHistoryView : UserControl
	{
		public MainAppHistoryView()
		{
			InitializeComponent();
		}
	}
}
