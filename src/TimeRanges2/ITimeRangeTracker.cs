using System;

namespace TimeRanges2
{
    interface ITimeRangeTracker
    {
        bool IsEnabled { get; set; }

        event EventHandler<v.TimeRangeAddedArgs> TimeRangeAdded;

        event EventHandler<EventArgs<Sessions.SessionSpan>> TimeRangeUpdated;
    }
}
