using System;

namespace v
{
    class TimeRangeAddedArgs : EventArgs
    {
    }
}
