/*
 * Code-behind for the time selection control; it only loads its markup.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Timeline.View
{
	public partial class TimeSelection : UserControl
	{
		public TimeSelection()
		{
			InitializeComponent();
		}
	}
}
