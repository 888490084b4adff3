/*
 * Code-behind for the update view; it only loads its markup.
 */
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class UpdateView : UserControl
	{
		public UpdateView()
		{
			InitializeComponent();
		}
	}
}
