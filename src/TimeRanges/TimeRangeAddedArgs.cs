/*
 * Event data that carries no values beyond those of EventArgs.
 */
using System;

namespace TimeRanges
{
    class TimeRangeAddedArgs : EventArgs
    {
    }
}
