/*
 * Menu entry contract: read-only header, command and checkability, settable check state, nested
 * entries.
 */
using System;
using System.Windows.Input;

namespace Timeline.ViewModel
{
	interface IMenuItemViewModel
	{
		String Header { get; }
		ICommand Command { get; }
		Boolean IsCheckable { get; }
		Boolean IsChecked { get; set; }
		List<IMenuItemViewModel> Items { get; }
	}
}
