/*
 * Holds today's timeline state for binding: the observable list of application models, the one in
 * the foreground, the total elapsed time, the start time and the current time. Each setter
 * notifies only on an actual change. No value here is derived from another, so whoever sets them
 * must keep them consistent.
 */
using System;
using System.ComponentModel.Composition;
using Apps;

namespace Timelines
{
    /// <summary>
    /// Today's applications and the time they were used.
    /// </summary>
    [Export(typeof(ITimelineViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class TimelineViewModel : BasePropertyChanged, ITimelineViewModel
    {
        private AppModel inForegroundAppModel;
        private TimeSpan inTotalElapsedTime;
        private DateTime inStartTime;
        private DateTime inNow;

        /// <summary>
        /// The list instance never changes; bindings track its contents through the list's own
        /// change events.
        /// </summary>
        public IObservableList<AppModel> Items { get; } = new ObservableList<AppModel>();

        public AppModel ForegroundAppModel
        {
            get { return inForegroundAppModel; }
            set { if (inForegroundAppModel != value) { inForegroundAppModel = value; OnPropertyChanged(nameof(ForegroundAppModel)); } }
        }

        public TimeSpan TotalElapsedTime
        {
            get { return inTotalElapsedTime; }
            set { if (inTotalElapsedTime != value) { inTotalElapsedTime = value; OnPropertyChanged(nameof(TotalElapsedTime)); } }
        }

        public DateTime StartTime
        {
            get { return inStartTime; }
            set { if (inStartTime != value) { inStartTime = value; OnPropertyChanged(nameof(StartTime)); } }
        }

        public DateTime Now
        {
            get { return inNow; }
            set { if (inNow != value) { inNow = value; OnPropertyChanged(nameof(Now)); } }
        }
    }
}
