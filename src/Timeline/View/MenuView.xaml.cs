/*
 * Code-behind for the menu view; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class MenuView : UserControl
	{
		public MenuView()
		{
			InitializeComponent();
		}
	}
}
