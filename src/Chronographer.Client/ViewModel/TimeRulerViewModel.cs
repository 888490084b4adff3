/*
 * Holds the bounds of the time ruler in three plain pairs: From and To as full date-times,
 * FromTime and ToTime as times, and FromDate and ToDate as dates. Each property has its own field
 * and only stores its value. Setting From does not update FromDate or FromTime, so callers must
 * keep the pairs in step themselves. No setter raises a change notification.
 */
using System;
using System.Linq;
using Timeline.ViewModel;

namespace TimeRuler2
{
    class TimeRulerViewModel : ITimeRulerViewModel
    {
        private DateTime from;

        public DateTime From
        {
            get
            {
                return from;
            }
            set
            {
                from = value;
            }
        }

        private DateTime to;

        public DateTime To
        {
            get
            {
                return to;
            }
            set
            {
                to = value;
            }
        }

        private TimeSpan fromTime;

        public TimeSpan FromTime
        {
            get
            {
                return fromTime;
            }
            set
            {
                fromTime = value;
            }
        }

        private TimeSpan toTime;

        public TimeSpan ToTime
        {
            get
            {
                return toTime;
            }
            set
            {
                toTime = value;
            }
        }

        private DateTime fromDate;

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                fromDate = value;
            }
        }

        private DateTime toDate;

        public DateTime ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                toDate = value;
            }
        }
    }
}
