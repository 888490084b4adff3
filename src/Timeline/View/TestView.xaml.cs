/*
 * Code-behind for the test view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class TestView : UserControl
	{
		public TestView()
		{
			InitializeComponent();
		}
	}
}
