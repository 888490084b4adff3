namespace CategoryLists
{
    interface ICategoryListViewModel2
    {
        System.Collections.Generic.IReadOnlyObservableList<Timeline.ViewModel.ICategoryViewModel> Items { get; }
    }
}
