/*
 * Offers a lazily created command that opens a fixed web address through Process.Start.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace Timeline.ViewModel
{
	[Export(typeof(IGoToWebSiteViewModel))]
	class GoToWebSiteViewModel : IGoToWebSiteViewModel
	{
		private ICommand _goToWebSiteCommand;

		public ICommand GoToWebSiteCommand { get { if (_goToWebSiteCommand == null) _goToWebSiteCommand = new RelayCommand(obj => OpenWebSite()); return _goToWebSiteCommand; } }

		[ImportingConstructor]
		public GoToWebSiteViewModel()
		{
		}

		public void OpenWebSite()
		{
			// Any exception from starting the process is swallowed, so a failed launch does
			// nothing visible.
			try { Process.Start("http://chronographer.codeplex.com/CodeAvailability"); } catch { }
		}
	}
}
