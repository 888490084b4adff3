/*
 * A dock window that holds the application list, the tracked start time and the total elapsed
 * time. The end of the span is never stored: it is the clock time at the moment of reading. Every
 * setter only stores its value and raises no change notification.
 */
using System;
using Timeline.ViewModel;
using DockWindows;

namespace AppList
{
    class AppListViewModel : DockWindow, IAppListViewModel
    {
        private IReadOnlyObservableList<IAppViewModel> items;

        public IReadOnlyObservableList<IAppViewModel> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }

        private DateTime startTime;

        public DateTime StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                startTime = value;
            }
        }

        /// <summary>
        /// This is computed again on each read, so two reads give different values, and a binding
        /// shows the time of its last refresh.
        /// </summary>
        public DateTime EndTime { get { return DateTime.Now; } }

        private TimeSpan totalTime;

        public TimeSpan TotalElapsedTime
        {
            get
            {
                return totalTime;
            }
            set
            {
                totalTime = value;
            }
        }
    }
}
