/*
 * Contract for a dockable window that reports property changes, with a title, a close command, and
 * closed and closable flags.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Timeline.ViewModel
{
	interface IDockWindowViewModel : System.ComponentModel.INotifyPropertyChanged
	{
		String Title { get; }
		ICommand CloseCommand { get; }
		Boolean IsClosed { get; set; }
		Boolean CanClose { get; set; }
	}
}
