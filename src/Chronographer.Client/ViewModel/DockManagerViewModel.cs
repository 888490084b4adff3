/*
 * Holds the documents and anchorables shown by the dock manager. The constructor puts a new app
 * list and a new category list into Documents. Anchorables is never assigned here, so it reads
 * null. Both setters are private, so outside code can only change the contents of these lists.
 */
using CsvHelper.Configuration;
using Timeline.ViewModel;
using AppList;
using CategoryList;

namespace Docking
{
    class DockManagerViewModel : IDockManagerViewModel
    {
        private ObservableList<object> anchorables;
        public ObservableList<object> Anchorables
        {
            get
            {
                return anchorables;
            }
            private set
            {
                anchorables = value;
            }
        }

        private ObservableList<IDockWindowViewModel> documents;
        public ObservableList<IDockWindowViewModel> Documents
        {
            get
            {
                return documents;
            }
            private set
            {
                documents = value;
            }
        }

        public DockManagerViewModel()
        {
            // The list is built in the order given, so the app list comes first and the category
            // list second.
            Documents = new ObservableList<IDockWindowViewModel>(new IDockWindowViewModel[] 
            {
                new AppListViewModel(),
                new CategoryListViewModel()
            });
        }
    }
}
