using System;

namespace Monitoring
{
    interface IActivityMonitor : System.ComponentModel.INotifyPropertyChanged
    {
        void Load();

        IReadOnlyObservableList<av.ApplicationSummary> Items { get; }

        TimeSpan TotalElapsedTime { get; }
    }
}
