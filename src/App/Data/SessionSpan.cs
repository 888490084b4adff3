/*
 * Represents a span of time from a fixed start with a changeable duration, and raises change
 * notification only when the duration actually changes. A span has at most one parent, either an
 * application group or a window, and both kinds share a single field. Because of that, each typed
 * getter returns null when the parent is of the other kind. Once a parent is set, assigning a
 * different one of either kind, null included, throws, while assigning the same one again does
 * nothing.
 */
using System.Diagnostics;
using System;
using Windows;

namespace Sessions
{
    [DebuggerDisplay("{ToDebugString()}")]
    class SessionSpan : BasePropertyChanged
    {
        private readonly DateTime mStart;
        private TimeSpan mDuration;
        public DateTime Start
        {
            get { return mStart; }
        }
        public TimeSpan Duration
        {
            get { return mDuration; }
            set { if (mDuration != value) { mDuration = value; OnPropertyChanged("Duration"); } }
        }
        private object m_Parent;
        public object Parent
        {
            get { return m_Parent; }
            private set { m_Parent = value; }
        }
        public Apps.AppModel GetParentGroup()
        {
            return Parent as Apps.AppModel;
        }
        public void SetParentGroup(Apps.AppModel value)
        {
            if( Parent != value )
            {
                if( Parent != null )
                {
                    throw new InvalidOperationException();
                }
                Parent = value;
            }
        }
        public WindowInfo GetParentWindow()
        {
            return Parent as WindowInfo;
        }
        public void SetParentWindow(WindowInfo value)
        {
            if (Parent != value)
            {
                if (Parent != null)
                {
                    throw new InvalidOperationException();
                }
                Parent = value;
            }
        }
        public long? Id { get; set; }
        public SessionSpan(DateTime start)
        {
            this.mStart = start;
        }
        public string ToDebugString()
        {
            // The debug text is the start in the sortable "u" pattern followed by the duration as
            // hours, minutes and seconds.
            return String.Format("{0:u} {1:hh\\:mm\\:ss}", Start, Duration);
        }
    }
}
