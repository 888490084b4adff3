using System;
using System.Windows;
using Timeline.Model;
using Timeline.ViewModel;
using Usage;

namespace WindowSummary
{
    /// <summary>
    /// Summary on a <see cref="TimeRateRecord"/>
    /// </summary>
    class WindowSummaryViewModel : IWindowSummaryViewModel
    {
        private string inName;
        private TimeSpan inTime;
        private double inRate;

        /// <summary>
        /// Shared by all instances; maps TimeRateRecord properties onto this view model.
        /// </summary>
        private static readonly PropertyUpdater<TimeRateRecord, WindowSummaryViewModel> propertymap = new PropertyUpdater<TimeRateRecord, WindowSummaryViewModel>();

        /// <summary>
        /// Name of the underlying record
        /// </summary>
        public string Name
        {
            get { return inName; }
            private set { inName = value; }
        }

        /// <summary>
        /// Total time of the underlying record
        /// </summary>
        public TimeSpan Time
        {
            get { return inTime; }
            private set { inTime = value; }
        }

        /// <summary>
        /// relative amount of time of the underlying record
        /// </summary>
        public double Rate
        {
            get { return inRate; }
            private set { inRate = value; }
        }

        public WindowSummaryViewModel(TimeRateRecord model)
        {
            // A one-time snapshot: there is no subscription to the record, and the private setters
            // raise no notification, so later record changes are not reflected.
            propertymap.UpdateProperties(model, this);
        }
    }
}
