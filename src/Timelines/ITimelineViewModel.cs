using System;

namespace Timelines
{
    interface ITimelineViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IObservableList<ct.AppModel> Items { get; }
        ct.AppModel ForegroundAppModel { get; set; }
        TimeSpan TotalElapsedTime { get; set; }
        DateTime StartTime { get; set; }
        DateTime Now { get; set; }
    }
}
