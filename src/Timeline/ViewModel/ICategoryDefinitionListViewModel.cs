/*
 * Dock window view model exposing an observable, editable list of category definitions.
 */
namespace Timeline.ViewModel
{
	interface ICategoryDefinitionListViewModel : IDockWindowViewModel
	{
		IObservableList<ICategoryDefinitionViewModel> Items { get; }
	}
}
