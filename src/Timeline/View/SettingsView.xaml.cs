/*
 * Code-behind for the settings view; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Timeline.View
{
	public partial class SettingsView : UserControl
	{
		public SettingsView()
		{
			InitializeComponent();
		}
	}
}
