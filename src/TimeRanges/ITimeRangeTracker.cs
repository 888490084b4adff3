/*
 * Switchable tracker that raises events when a time range is added and when a session span is
 * updated.
 */
using System;

namespace TimeRanges
{
    interface ITimeRangeTracker
    {
        bool IsEnabled { get; set; }

        event EventHandler<TimeRangeAddedArgs> TimeRangeAdded;

        event EventHandler<EventArgs<Sessions.SessionSpan>> TimeRangeUpdated;
    }
}
