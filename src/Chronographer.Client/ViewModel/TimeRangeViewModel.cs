/*
 * A view model for one time range, given by a start and a duration. Both setters only store their
 * values and raise no notification.
 */
using System;
using System.Windows;
using Timeline.ViewModel;
using Sessions;
using Shared;

namespace TimeRange
{
    class TimeRangeViewModel : ViewModelBase, ITimeRangeViewModel
    {
        private DateTime start;

        /// <summary>
        /// The end of the range is not stored. It is Start plus Duration.
        /// </summary>
        public DateTime Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        private TimeSpan duration;

        public TimeSpan Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
            }
        }

        public SessionSpan Model
        {
            get
            {
                return null;
            }
        }
    }
}
