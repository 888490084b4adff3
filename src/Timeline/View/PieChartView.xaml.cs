/*
 * Code-behind for the pie chart view; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class PieChartView : UserControl
	{
		public PieChartView()
		{
			InitializeComponent();
		}
	}
}
