/*
 * Holds one application's or window's usage: name, total time, rate, whether it is in the
 * foreground, and the time ranges it covered. Each setter stores the value and raises a change
 * notification only when the new value differs, so bindings refresh on real changes alone.
 */
using System;
using Sessions;

namespace Activities
{
    /// <summary>
    /// An application's or window's use: name, time, rate and its time ranges.
    /// </summary>
    class ActivityRecordBase : BasePropertyChanged
    {
        private string mName;
        private TimeSpan mTime;
        private double mRate;
        private bool mIsForeground;
        public string Name
        {
            get { return mName; }
            set { if (mName != value) { mName = value; OnPropertyChanged("Name"); } }
        }
        public TimeSpan Time
        {
            get { return mTime; }
            set { if (mTime != value) { mTime = value; OnPropertyChanged("Time"); } }
        }
        public double Rate
        {
            get { return mRate; }
            set { if (mRate != value) { mRate = value; OnPropertyChanged("Rate"); } }
        }
        public bool IsForeground
        {
            get { return mIsForeground; }
            set { if (mIsForeground != value) { mIsForeground = value; OnPropertyChanged("IsForeground"); } }
        }
        /// <summary>
        /// The list instance is fixed for the record's life; observers follow changes to its
        /// contents, not to the property.
        /// </summary>
        public ObservableList<SessionSpan> TimeRanges { get; } = new ObservableList<SessionSpan>();
    }
}
