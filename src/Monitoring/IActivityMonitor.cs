/*
 * Change-notifying monitor with a Load step, a read-only observable list of application summaries,
 * and a total elapsed time.
 */
using System;

namespace Monitoring
{
    interface IActivityMonitor : System.ComponentModel.INotifyPropertyChanged
    {
        void Load();

        IReadOnlyObservableList<AppSummaries.ApplicationSummary> Items { get; }

        TimeSpan TotalElapsedTime { get; }
    }
}
