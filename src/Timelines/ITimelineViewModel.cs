/*
 * Change-notifying timeline state: an observable list of app models plus a settable foreground
 * app, elapsed total, start time and current time.
 */
using System;

namespace Timelines
{
    interface ITimelineViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IObservableList<Apps.AppModel> Items { get; }
        Apps.AppModel ForegroundAppModel { get; set; }
        TimeSpan TotalElapsedTime { get; set; }
        DateTime StartTime { get; set; }
        DateTime Now { get; set; }
    }
}
