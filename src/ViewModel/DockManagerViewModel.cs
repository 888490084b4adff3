/*
 * Passes the dock layout service's anchorable and document lists through to the view.
 */
using Docking;
using System.ComponentModel.Composition;

namespace Timeline.ViewModel
{
	[Export(typeof(IDockManagerViewModel))]
	class DockManagerViewModel : IDockManagerViewModel
	{
		private readonly IDockLayout _dockManagerService;

		/// <summary>
		/// Both getters read from the injected service on every access; nothing is cached here.
		/// </summary>
		public ObservableList<object> Anchorables { get { return _dockManagerService.Anchorables; } }
		public ObservableList<IDockWindowViewModel> Documents { get { return _dockManagerService.Documents; } }

		[ImportingConstructor]
		public DockManagerViewModel([Import] IDockLayout dockManagerService)
		{
			_dockManagerService = dockManagerService;
		}
	}
}
