/*
 * Change-notifying list of app view models, plus the one currently in the foreground.
 */
using Timeline.ViewModel;

namespace Foreground
{
    interface IForegroundAppList : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyObservableList<IAppViewModel> Items { get; }

        IAppViewModel ForegroundAppViewModel { get; }
    }
}
