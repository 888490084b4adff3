/*
 * Holds one observation of an active window: the application and its file path, the window title,
 * how long it was active and when.
 */
using System;

namespace Tracking
{
    class ActiveWindowRecord
    {
        public string ApplicationName { get; set; }
        public string ApplicationFilePath { get; set; }
        public string WindowTitle { get; set; }
        public TimeSpan Duration { get; set; }
        public DateTime Date { get; set; }
    }
}
