using System;

namespace TimeRanges2
{
    interface ITimeRangeTracker
    {
        bool IsEnabled { get; set; }

        event EventHandler<TimeRanges.TimeRangeAddedArgs> TimeRangeAdded;

        event EventHandler<EventArgs<Sessions.SessionSpan>> TimeRangeUpdated;
    }
}
