/*
 * A dock window, exported through MEF, that lists the category definitions. It takes its items
 * from the imported definition source when it is built, and it starts closed.
 */
using System.ComponentModel.Composition;
using Timeline.ViewModel;
using DockWindows;

namespace CategoryDefinitions
{
    [Export(typeof(ICategoryDefinitionListViewModel))]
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

        [ImportingConstructor]
        public CategoryDefinitionListViewModel([Import] ICategoryDefinitionSource categoryDefinitionSource)
        {
            Title = "Category Definitions";
            IsClosed = true;
            // The list object is the source's own instance, so changes made through the source or
            // through this view show up in both.
            Items = categoryDefinitionSource.Items;
        }
    }
}
