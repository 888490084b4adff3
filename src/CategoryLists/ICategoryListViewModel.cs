/*
 * Exposes a read-only observable list of category view models.
 */
namespace CategoryLists
{
    interface ICategoryListViewModel
    {
        System.Collections.Generic.IReadOnlyObservableList<Timeline.ViewModel.ICategoryViewModel> Items { get; }
    }
}
