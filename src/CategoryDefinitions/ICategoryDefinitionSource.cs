/*
 * Lists category definition view models observably and persists them when SaveDefinitions is
 * called.
 */
using Timeline.ViewModel;

namespace CategoryDefinitions
{
    interface ICategoryDefinitionSource
    {
        IObservableList<ICategoryDefinitionViewModel> Items { get; }

        void SaveDefinitions();
    }
}
