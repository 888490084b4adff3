/*
 * A dock window that lists categories. Its constructor fills the list with two fixed entries,
 * "Working" at rate 80 and "Relaxing" at rate 20. The list is wrapped so that consumers see it as
 * read-only. Items has a private setter, so only this constructor can replace the list.
 */
using Timeline.ViewModel;
using DockWindows;
using Category;

namespace CategoryList
{
    class CategoryListViewModel : DockWindow, CategoryLists.ICategoryListViewModel
    {
        private IReadOnlyObservableList<ICategoryViewModel> items;

        public IReadOnlyObservableList<ICategoryViewModel> Items
        {
            get
            {
                return items;
            }
            private set
            {
                items = value;
            }
        }

        public CategoryListViewModel()
        {
            Title = "Categories";

            var items = new ObservableList<ICategoryViewModel>(
                new CategoryViewModel[]
                {
                    new CategoryViewModel()
                    {
                        Name = "Working",
                        Rate = 80
                    },
                    new CategoryViewModel()
                    {
                        Name = "Relaxing",
                        Rate = 20
                    }
                }
            );

            // The wrapper holds the same ObservableList, so only code that still holds the local
            // list could change the contents.
            Items = new ReadOnlyObservableList<ICategoryViewModel, ObservableList<ICategoryViewModel>>(items);
        }
    }
}
