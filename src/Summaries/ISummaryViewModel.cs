/*
 * Change-notifying summary with a read-only list of per-app summary view models and a total
 * elapsed time.
 */
using System;
using Timeline.ViewModel;

namespace Summaries
{
    interface ISummaryViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyObservableList<IAppSummaryViewModel> Items { get; }

        TimeSpan TotalElapsedTime { get; }
    }
}
