/*
 * Extends the activity record with a window handle that notifies only on a real change, a parent
 * application and an optional identifier.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;

namespace Windows
{
    [DebuggerDisplay("{ToDebugString()}")]
    class WindowInfo : Activities.ActivityRecordBase
    {
        private IntPtr mHWnd;
        public IntPtr HWnd
        {
            get { return mHWnd; }
            set
            {
                if (mHWnd != value)
                {
                    mHWnd = value;
                    OnPropertyChanged("HWnd");
                }
            }
        }
        public Apps.AppModel Parent { get; set; }
        public long? Id { get; set; }
        public string ToDebugString()
        {
            // The debug text shows the name, the time as hours:minutes:seconds, the rate as a
            // percentage with two decimals, and the foreground flag.
            return String.Format("{0} {1:hh\\:mm\\:ss} {2:P2} {3}", Name, Time, Rate, IsForeground);
        }
    }
}
