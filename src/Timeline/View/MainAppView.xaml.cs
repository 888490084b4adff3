/*
 * Code-behind for the main app view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class MainAppView : UserControl
	{
		public MainAppView()
		{
			InitializeComponent();
		}
	}
}
