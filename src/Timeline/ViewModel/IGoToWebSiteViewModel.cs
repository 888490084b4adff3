/*
 * Contract exposing one command that opens a web site.
 */
using System.Windows;
using System.Windows.Input;

namespace Timeline.ViewModel
{
	interface IGoToWebSiteViewModel
	{
		ICommand GoToWebSiteCommand { get; }
	}
}
