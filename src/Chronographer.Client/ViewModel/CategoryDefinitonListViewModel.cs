using Timeline.ViewModel;
using DockWindows;

namespace CategoryDefinition
{
    class CategoryDefinitionListViewModel : DockWindow, ICategoryDefinitionListViewModel
    {
        private IObservableList<ICategoryDefinitionViewModel> items;
        public IObservableList<ICategoryDefinitionViewModel> Items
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
    }
}
